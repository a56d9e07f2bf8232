/*
 * Masks a rectangle around game as soon as it starts. It uses the parent canvas and the
 * GuideController on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskTest : MonoBehaviour
{
    private GuideController guideController;
    private Canvas canvas;
    public GameObject game;

    void Start()
    {

        canvas = transform.GetComponentInParent<Canvas>();
        guideController = transform.GetComponent<GuideController>();
        guideController.Guide(canvas, game.GetComponent<RectTransform>(),GuideType.Rect,10,1);
    }

    // Update is called once per frame
    void Update()
    {

       
    }
}
