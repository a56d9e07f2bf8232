/*
 * Holds a get button, a close button and a video image, assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIExhaustionPanelCtrl : UIControl
{
    //获取体力按钮
    public UnityEngine.UI.Button btnGet;
    //关闭按钮
    public UnityEngine.UI.Button btnClose;

    public Image imgVideo;
}
