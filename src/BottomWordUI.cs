/*
 * Holds one bottom word tile's text, background image and its empty and bottom-word flags.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class BottomWordUI : MonoBehaviour
{
    public Text words_text;
    public Image BG_img;
    public bool isEmpty;//是否为空
    /// <summary>
    /// 是底部的字
    /// </summary>
    public bool isBottomWord;
}
