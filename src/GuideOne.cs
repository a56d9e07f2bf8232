/*
 * Masks a rectangle around the button found by path when the step starts. The Level value changes
 * the behaviour: level one also places the Three/Image pointer on the button. Level three moves to
 * nextGma only after the button is clicked twice. Next hides this step, shows the following one
 * and draws the grandparent on top.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideOne : MonoBehaviour
{
    private GuideController guideController;
    private Canvas canvas;
    public string path = "Canvas/MainPanel/StartGame/StartGame_Button";
    
    private GameObject game;
    public GameObject nextGma;


    public Level level;


    void Start()
    {
        game = GameObject.Find(path);
      

        if (level == Level.one)
        {

           

            transform.Find("Three/Image").gameObject.transform.position= game.transform.position;
        }
        

        canvas = transform.GetComponentInParent<Canvas>();
        guideController = transform.GetComponent<GuideController>();
        guideController.Guide(canvas, game.GetComponent<RectTransform>(), GuideType.Rect, 10, 1);


        if (level == Level.three) {


            // The listener captures this counter, so it keeps counting across clicks; only the
            // second click matches, and later clicks do nothing.
            int one = 0;

            game.GetComponent<Button>().onClick.AddListener(()=> {
                one++;
                if (one == 2)
                {
                    gameObject.SetActive(false);
                    nextGma.SetActive(true);
                }
            
            });
        }
    }

    void Next()
    {
        gameObject.SetActive(false);
        nextGma.SetActive(true);
        transform.parent.parent.SetAsLastSibling();

    }
}
