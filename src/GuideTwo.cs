/*
 * Picks a highlight target by Level and masks around it with GuideController. Level one uses the
 * second child of the game scene's BottomGrid. Level two does nothing. Level three draws a
 * circular mask around game instead of a rectangle.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideTwo : MonoBehaviour
{
    private GuideController guideController;
    private Canvas canvas;
    public GameObject game;
   
    public Level level;

    private string btnName;

    // Start is called before the first frame update
    void Start()
    {
      
     
        if (level == Level.one)
        {
            GameObject gamebtn = GameObject.Find("Game/GameScene(Clone)/BottomGrid").transform.GetChild(1).gameObject;
            btnName = gamebtn.name;
            print(gamebtn);

           
            // The world object is turned into screen pixels with the main camera so the UI marker
            // game can sit over it.
            Vector3 sc =   Camera.main.WorldToScreenPoint(gamebtn.transform.position);
            game.transform.position = sc;
            canvas = transform.GetComponentInParent<Canvas>();
            guideController = transform.GetComponent<GuideController>();
            guideController.Guide(canvas, game.GetComponent<RectTransform>(), GuideType.Rect, 10, 1);

           
        }
        else if (level == Level.two)
        {
            
        }
        else if (level == Level.three)
        {
            canvas = transform.GetComponentInParent<Canvas>();
            guideController = transform.GetComponent<GuideController>();
            guideController.Guide(canvas, game.GetComponent<RectTransform>(), GuideType.Circle, 10, 1);

        }


    }

   
}
