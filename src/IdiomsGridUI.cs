/*
 * Idiom grid cell holding its text, background and state flags. A click only tints the background
 * red, and only when the cell is empty; the other flags are just stored here.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
public class IdiomsGridUI : MonoBehaviour
{
    public TextMeshProUGUI words_text;
    public Image BG_img;
    public bool isBottomWord;
    public bool isEmpty;//是否为空

    public bool isTrue;
    public bool isSelecting;
    public bool isError;


    private void Awake()
    {
    }
    public void Init()
    {
    }
    public void BeClick()
    {
        //  ---------------------成语栏操作--------------------
        if (isEmpty)
        {
            BG_img.color = Color.red;//测试代码
        }
    }
}
