/*
 * Runs one step of the tutorial on the success screen. It looks up the money image and button by
 * scene path. Clicking the button hides this step and shows nextGme. The highlight and money UI
 * are placed 16 units to the right of the image, and then GuideController masks around the
 * highlight's rectangle.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideEnd : MonoBehaviour
{
    private GuideController guideController;
    private Canvas canvas;
    public GameObject game;
    public GameObject nextGme;
    public GameObject MmoneyUI;

    string path = "Canvas/GameSuceessPanel/MoneyUI/Money_image";

    string pathBtn = "Canvas/GameSuceessPanel/MoneyUI/Money_Button";

    void Start()
    {
        GameObject gameOb =GameObject.Find(path);
        GameObject.Find(pathBtn).GetComponent<Button>().onClick.AddListener(()=> {

            gameObject.SetActive(false);
            nextGme.gameObject.SetActive(true);

        });

        game.transform.position = gameOb.transform.position + new Vector3(16, 0, 0);
        MmoneyUI.transform.position = gameOb.transform.position + new Vector3(16, 0, 0);

        canvas = transform.GetComponentInParent<Canvas>();
        guideController = transform.GetComponent<GuideController>();
        print(game);
        guideController.Guide(canvas, game.GetComponent<RectTransform>(), GuideType.Rect, 10, 1);




    }

    
}
