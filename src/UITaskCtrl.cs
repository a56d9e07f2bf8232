/*
 * Holds a parent transform, a prefab and a close button, assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITaskCtrl : UIControl
{
    public Transform parent;
    public GameObject prefab;
    public UnityEngine.UI.Button closeBtn;//关闭按钮
}
