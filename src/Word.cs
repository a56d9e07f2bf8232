/*
 * Holds one grid cell or bottom tile: its text, its sprites and the state flags that IdiomGame
 * reads and writes for selection, filling and success checks. InitWord returns every flag and
 * visual to its default, and the null sprite hides the cell, so ClearAll can reuse it for the next
 * level. TheWordStrng reads and writes Word_TMP.text directly.
 */
using UnityEngine;
using TMPro;

public class Word : MonoBehaviour
{
    //显示出来的词语
    public TextMeshPro Word_TMP;

    public SpriteRenderer Word_SpriteRender;

    private Collider col;

    public Sprite BaseSprite;
    public Sprite NoTrueSprite;
    public Sprite TrueSprite;
    //该词语是否空白
    public bool IsEmpty = false;
    //是否是底部词语
    public bool IsBottomWord = false;
    //是否选中
    public bool IsSelecting = false;
    //是否为正确词语
    public bool IsTrue = false;
    //是否输入错误
    public bool IsError = false;
    //词语真实的正确位置;
    public int TrueIndex;

    /// <summary>
    /// The character a blank needs; EmptyWordGrid sets it, and it is compared with the placed
    /// tile's text.
    /// </summary>
    public string NeedString;

    //格子能否点击
    public bool CanClickGrid = false;
    /// <summary>
    /// 是否需要填写的格子
    /// </summary>
    public bool IsIdiomGrid = false;

    public bool IsSuceess = false;

    public string TheWordStrng { get => Word_TMP.text; set => Word_TMP.text = value; }



    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        col = GetComponent<Collider>();
    }

    public void InitWord()
    {
        IsEmpty = false;

        //是否是底部词语
        IsBottomWord = false;
        //是否选中
        IsSelecting = false;
        //是否为正确词语
        IsTrue = false;
        //是否输入错误
        IsError = false;
        //词语真实的正确位置;
        TrueIndex = 0;


        //格子能否点击
        CanClickGrid = false;
        //是否需要填写的格子
        IsIdiomGrid = false;

        IsSuceess = false;
        Word_SpriteRender.sprite = null;
        Word_TMP.text = " ";
        Word_TMP.color = Color.black;
    }

    /// <summary>
    /// 碰撞触发
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("hit");
        // A trigger only marks an empty cell as selected; it changes no colour and leaves other
        // cells' IsSelecting untouched.
        if (IsEmpty == true)
        {
            Debug.Log("IsEmpty");
            IsSelecting = true;
        }

    }


}
