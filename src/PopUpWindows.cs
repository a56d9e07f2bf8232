/*
 * Tween helper for a popup image: it snaps the image to low alpha and scaleRate, fades it in over
 * one second while growing to scaleRateback over timepanel, then settles at 0.7 over
 * timepanelback.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PopUpWindows
{
    private float startAl = 0.1f;
    private float endAlfa = 1;

    public float durationTime = 0.4f;

    [Header("弹跳面板")]
    public GameObject cashPanel;

    private GameObject activePanel;

    Image image;

    public Vector3 scaleRate;
    public Vector3 scaleRateback = new Vector3(1,1,0);

    public float timepanel = 0.3f;
    public float timepanelback = 0.1f;

    //构造函数
    public PopUpWindows(GameObject _panel)
    {
        activePanel = _panel;
        cashPanel = _panel;
    }

    public void PopUp(Image _image)
    {
        // A null image skips every tween, and gg runs only from the OnComplete of a started tween.
        image = _image;
        image?.DOFade(startAl, 0);
        image?.DOFade(endAlfa, 1);
        image?.transform.DOScale(scaleRate, 0);

        image?.transform.DOScale(scaleRateback,timepanel).SetEase(Ease.InOutSine).OnComplete(() =>
         {
             gg();
         });
    }

    private void gg()
    {
        image.transform.DOScale(0.7f, timepanelback);
    }
}
