/*
 * Runs a puzzle of four-character idioms on a fixed 9 by 9 grid of Word cells, with a row of
 * letter tiles below it. Level data comes from IdiomManager. RefreshGrid walks the grid in linear
 * index order (index = i * 9 + j) to show given characters, blank the cells to fill and spawn one
 * tile per blank. InitData groups cells four at a time into idioms keyed by their index arrays.
 * Each frame GetInput raycasts clicks or taps to select a blank, pull back a placed tile or drop a
 * tile into the selected blank. InsertWord then runs the idiom check, whose flags decide where
 * selection moves and whether the level is passed.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class IdiomGame : MonoBehaviour
{
    /// <summary>
    /// 棋盘二维数组大小
    /// </summary>
    private Word[,] words = new Word[9, 9];

    /// <summary>
    /// 排序后的成语
    /// </summary>
    private List<Word> BottomList = new List<Word>();

    /// <summary>
    /// 成语数据的列数集合和成语数据
    /// </summary>
    private Dictionary<int[], Word[]> GridToWordArray = new Dictionary<int[], Word[]>();

    /// <summary>
    /// 棋盘中的所有成语
    /// </summary>
    private List<Word[]> IdiomWordsList = new List<Word[]>();

    /// <summary>
    /// Collects the cells of the idiom being assembled in InitData; count holds how many it has so
    /// far.
    /// </summary>
    private Word[] wordTemp = new Word[4];

    /// <summary>
    /// 成功成语集合
    /// </summary>
    private List<Word[]> suceessList = new List<Word[]>();

    //可选择的空格子
    private List<Word> EmptyWordList = new List<Word>();

    /// <summary>
    /// 所有空格子的列表
    /// </summary>
    private List<Word> EmptyWordList_Total = new List<Word>();

    /// <summary>
    /// Prefab cloned for every grid cell and for every bottom tile.
    /// </summary>
    public Word word;

    //第一个词语
    public Transform StartPositon;
    //词语的最低位置
    public Transform BottomPosition;

    public IdiomEffect idiomEffect = new IdiomEffect();

    public int Level = 1;

    /// <summary>
    /// Fill position in wordTemp. It is kept between InitData calls and goes back to 0 only when
    /// four cells have been collected.
    /// </summary>
    private int count;

    /// <summary>
    /// Linear grid index shared by RefreshGrid and the EmptyWordGrid and WordGird calls it makes;
    /// those read this field instead of their i and j arguments.
    /// </summary>
    private int index;

    /// <summary>
    /// Set by IsCompleteIdiom once every idiom is in suceessList, and cleared by NextLevel.
    /// </summary>
    public bool PassGame = false;

    public bool TheIdiomIsTrue = false;

    /// <summary>
    /// Set true by ClearAll and by a wrong placement, and false after a right one.
    /// </summary>
    public bool InsertIdiomIsError = false;


    /// <summary>
    /// Reset at the start of every IsCompleteIdiom call and read by InsertWord right afterwards to
    /// decide where selection goes.
    /// </summary>
    public bool TheIdiomIsError = false;


    private Camera m_Camera;

    /// <summary>
    /// Unless one is set, looks up SceneCamera by name on every read, so a scene without that
    /// object throws on the first input.
    /// </summary>
    public Camera camera
    {
        get => m_Camera != null ? m_Camera : GameObject.Find("SceneCamera").GetComponent<Camera>();
        set => m_Camera = value;
    }


    private void Awake()
    {
        // Once all levels are cleared nothing is built. ChooseLevel must come before RefreshGrid
        // and InitData because they read the level tables from IdiomManager, and InitMap must come
        // before both because they write into words.
        if (!Single<GameManager>.GetInstance().IsClearAllLevel())
        {
            ClearAll();
            ChooseLevel(Single<GameManager>.GetInstance().CurrentLevel);
            InitMap();
            RefreshGrid();
            InitData();
        }
    }

    /// <summary>
    /// 初始化所有数据
    /// </summary>
    private void NextLevel()
    {
        this.PassGame = false;
        this.Level = Single<GameManager>.GetInstance().CurrentLevel;
        if (!Single<GameManager>.GetInstance().IsClearAllLevel())
        {
            // The 81 cells made by InitMap are reused, so InitMap is not called again; ClearAll
            // resets them first.
            ClearAll();
            ChooseLevel(this.Level);
            RefreshGrid();
            InitData();
        }
    }

    /// <summary>
    /// 清理之前的数据
    /// </summary>
    public void ClearAll()
    {
        InsertIdiomIsError = true;
        // Only cells that belong to an idiom are reset by InitWord. Other cells keep their state
        // until RefreshGrid clears their sprite.
        foreach (var item in GridToWordArray)
        {
            for (int i = 0; i < item.Value.Length; i++)
            {
                item.Value[i].InitWord();
            }
        }
        BottomList.Clear();
        EmptyWordList.Clear();
        EmptyWordList_Total.Clear();
        IdiomWordsList.Clear();
        GridToWordArray.Clear();
        suceessList.Clear();
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop. The first child of the tile parent is kept, and every other child, including the
        // tiles InitBottomWord created, is destroyed.
        for (int i = 0; i < BottomPosition.parent.transform.childCount; i++)
        {
            if (i != 0)
            {
                Destroy(BottomPosition.parent.GetChild(i).gameObject);
            }
        }
    }

    //选取章节
    public void ChooseLevel(int _Level)
    {
        Single<IdiomManager>.GetInstance().ChooseLevel(_Level);
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps a disabled board from reshuffling
        // or loading the next level.
        EventManager.OnCallUpsetWord.AddEventListener(UpSet);
        EventManager.OnNextLevel.AddEventListener(NextLevel);
    }

    private void OnDisable()
    {
        EventManager.OnCallUpsetWord.RemoveListener(UpSet);
        EventManager.OnNextLevel.RemoveListener(NextLevel);
    }

    // Update is called once per frame
    void Update()
    {
        GetInput();
    }

    /// <summary>
    /// 初始化地图
    /// </summary>
    public void InitMap()
    {
        for (int i = 0; i < 9; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                Word _word = Instantiate(word);
                words[i, j] = _word;
                _word.transform.SetParent(StartPositon.parent);
                // Column i maps to x and row j to y, one unit apart, so words[2,3] sits at
                // StartPositon plus (2, 3).
                _word.gameObject.transform.position = new Vector3(StartPositon.position.x + i * 1f, StartPositon.position.y + j * 1f, StartPositon.position.z);//获取位置
            }
        }
    }

    /// <summary>
    /// 将Grid行列转化为word属性
    /// </summary>
    private void InitData()
    {
        foreach (var item in Single<IdiomManager>.GetInstance().GridsList)
        {
            for (int i = 0; i < item.Length; i++)
            {
                // The scan uses the same order as RefreshGrid, so index equals m * 9 + n; grid
                // index 21 resolves to words[2,3].
                index = 0;
                for (int m = 0; m < words.GetLength(0); m++)
                {
                    for (int n = 0; n < words.GetLength(1); n++)
                    {
                        if (index == item[i])
                        {
                            wordTemp[count] = words[m, n];
                            count++;
                            // Cells are grouped in fours whatever the length of each GridsList
                            // entry, so the pairing below lines up only when every entry holds
                            // exactly four indices.
                            if (count == wordTemp.Length)
                            {
                                count = 0;
                                IdiomWordsList.Add(wordTemp);
                                wordTemp = new Word[4];
                            }
                        }
                        index++;
                    }
                }
            }
        }

        for (int i = 0; i < IdiomWordsList.Count; i++)
        {
            // Int arrays are compared by reference when used as dictionary keys, so two entries
            // with equal contents remain separate idioms.
            GridToWordArray.Add(Single<IdiomManager>.GetInstance().GridsList[i], IdiomWordsList[i]);
        }
    }

    /// <summary>
    /// 成语是否正确
    /// </summary>
    private void IsIdiomSuceess(int _GridIndex, string EmptyWordString, int _trueIndex, string wordString)
    {
        foreach (var item in GridToWordArray)
        {
            for (int i = 0; i < item.Key.Length; i++)
            {
                // IsCompleteIdiom checks all idioms itself and is called once for each key that
                // holds the cell. A cell shared by two idioms therefore runs the full check twice,
                // and the suceessList guard keeps an idiom from being counted again. If no key
                // holds the cell, nothing runs and the flags keep their previous values.
                if (item.Key[i] == _GridIndex)
                {
                    IsCompleteIdiom(_GridIndex, EmptyWordString, _trueIndex, wordString);
                }
            }
        }
    }


    /// <summary>
    /// 成语是否完整
    /// </summary>
    public void IsCompleteIdiom(int _GridIndex, string EmptyWordString, int _trueIndex, string wordString)
    {
        // _GridIndex is the filled cell's grid index and EmptyWordString the character it needs;
        // _trueIndex and wordString come from the tile placed there.
        TheIdiomIsTrue = false;
        TheIdiomIsError = false;
        foreach (var item in GridToWordArray)
        {
            bool isContainGrid = false;
            for (int i = 0; i < item.Value.Length; i++)
            {
                // The loop is bounded by the value array's length, relying on the key and value
                // arrays both having four entries.
                if (item.Key[i] == _GridIndex)
                {
                    isContainGrid = true;
                }
            }
            // Accepts the tile when its source index matches the cell or its text matches the
            // required character, so duplicate characters can go in either slot; only the cell it
            // was placed in is then marked correct.
            if (_GridIndex == _trueIndex || EmptyWordString == wordString)
            {
                // The acceptance test does not depend on item, so every idiom reaches this loop;
                // the TrueIndex test below limits the work to the cell that was just filled.
                for (int i = 0; i < item.Key.Length; i++)
                {
                    if (item.Value[i].CanClickGrid)
                    {
                        if (item.Value[i].TrueIndex == _GridIndex)
                        {
                            if (!item.Value[i].IsEmpty)
                            {
                                // Counting the idiom's still-empty blanks shows whether the idiom
                                // is full, and an error is raised only for a full idiom.
                                int EmptyWord_Count = 0;
                                for (int v = 0; v < item.Value.Length; v++)
                                {
                                    if (item.Value[v].CanClickGrid && item.Value[v].IsEmpty)
                                    {
                                        EmptyWord_Count++;
                                    }
                                }
                                item.Value[i].IsTrue = true;
                                int j = 0;
                                for (int m = 0; m < item.Key.Length; m++)
                                {
                                    if (item.Value[m].CanClickGrid)
                                    {
                                        if (!item.Value[m].IsTrue)
                                        {
                                            j++;
                                        }
                                        // A full idiom with some cell not IsTrue holds a wrong
                                        // character. For example, two blanks with one right and
                                        // one wrong give j = 1 and EmptyWord_Count = 0, so
                                        // TheIdiomIsError becomes true.
                                        if (j != 0 && EmptyWord_Count == 0)
                                        {
                                            foreach (var v in item.Value)
                                            {
                                                if (v.CanClickGrid && !v.IsSuceess)
                                                {
                                                    TheIdiomIsError = true;
                                                }
                                            }
                                        }
                                    }
                                }

                                // j == 0 means every blank in the idiom is right, and all four
                                // cells, given ones included, get the success look.
                                if (j == 0)
                                {
                                    for (int J = 0; J < item.Key.Length; J++)
                                    {
                                        ShowTrueIdiomEffect(item.Value[J]);
                                        item.Value[J].IsSuceess = true;
                                        TheIdiomIsTrue = true;
                                    }
                                    if (!suceessList.Contains(item.Value))
                                    {
                                        suceessList.Add(item.Value);
                                        // The broadcast carries the total idiom count so listeners
                                        // can show progress; the pass event follows when the last
                                        // idiom joins suceessList.
                                        EventManager.OnSendCompleteWord.BroadcastMessage(IdiomWordsList.Count, true);//完成一个成语，刷新红包进度
                                        if (suceessList.Count == IdiomWordsList.Count)
                                        {
                                            PassGame = true;
                                            EventManager.OnGamePass.BroadcastMessage();
                                        }
                                    }

                                }
                                InsertIdiomIsError = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // A wrong tile is flagged as an error only once its idiom has no empty blank left;
                // while a blank is still open, the tile just stays in the cell.
                InsertIdiomIsError = true;
                if (isContainGrid == true)
                {
                    int EmptyWord_Count = 0;
                    for (int v = 0; v < item.Value.Length; v++)
                    {
                        if (item.Value[v].CanClickGrid && item.Value[v].IsEmpty)
                        {
                            EmptyWord_Count++;
                        }
                    }
                    for (int v = 0; v < item.Value.Length; v++)
                    {
                        if (item.Value[v].CanClickGrid && !item.Value[v].IsSuceess && EmptyWord_Count == 0)
                        {
                            foreach (var r in item.Value)
                            {
                                if (r.CanClickGrid && !r.IsSuceess)
                                {
                                    TheIdiomIsError = true;
                                }
                            }
                        }
                    }
                }

            }

        }

    }

    public void ShowTrueIdiomEffect(Word _word)
    {
        // White text goes with TrueSprite; TakeAllCanClickWord turns it back to black.
        idiomEffect.TrueBigIdiom(_word);
        _word.Word_SpriteRender.sprite = _word.TrueSprite;
        _word.Word_TMP.color = Color.white;
    }

    /// <summary>
    ///  刷新Grid
    /// </summary>
    public void RefreshGrid()
    {
        index = 0;
        for (int i = 0; i < 9; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                // In OneGridToOneEmpty_Dic, 1 makes a blank with a matching tile and 0 shows the
                // character; any other value only marks the cell as an idiom cell. Indices missing
                // from the table lose their sprite and stay hidden.
                if (Single<IdiomManager>.GetInstance().OneGridToOneEmpty_Dic.ContainsKey(index))
                {
                    if (Single<IdiomManager>.GetInstance().OneGridToOneEmpty_Dic[index] == 1)
                    {
                        EmptyWordGrid(i, j);
                    }
                    else if (Single<IdiomManager>.GetInstance().OneGridToOneEmpty_Dic[index] == 0)
                    {
                        WordGird(i, j);
                    }
                    words[i, j].IsIdiomGrid = true;
                    words[i, j].TrueIndex = index;//给结果索引赋值

                }
                else
                {
                    words[i, j].Word_SpriteRender.sprite = null;
                }
                index++;

            }
        }

        // UpSet both resets the fill state and lays the new tiles out in the bottom row.
        UpSet();

    }

    /// <summary>
    /// 需要填写的空白格子
    /// </summary>
    /// <param name="_i"></param>
    /// <param name="_j"></param>
    public void EmptyWordGrid(int _i, int _j)
    {
        // Reads the index field, not _i and _j, so it is only correct while RefreshGrid has index
        // pointing at this cell.
        words[_i, _j].NeedString = Single<IdiomManager>.GetInstance().GridToWord_Dic[index].ToString();
        words[_i, _j].Word_TMP.text = " ";
        words[_i, _j].CanClickGrid = true;
        words[_i, _j].Word_SpriteRender.sprite = words[_i, _j].BaseSprite;
        //初始化底部词语
        InitBottomWord(Single<IdiomManager>.GetInstance().GridToWord_Dic[index].ToString(), index);
        words[_i, _j].IsEmpty = true;
        EmptyWordList.Add(words[_i, _j]);
        EmptyWordList_Total.Add(words[_i, _j]);
        // This runs for every blank, so the selection always ends on the first blank in scan
        // order.
        EmptyWordList[0].Word_SpriteRender.color = Color.red;
        EmptyWordList[0].IsSelecting = true;
    }

    /// <summary>
    /// 展开格子
    /// </summary>
    /// <param name="_i"></param>
    /// <param name="_j"></param>
    public void WordGird(int _i, int _j)
    {
        words[_i, _j].Word_SpriteRender.sprite = words[_i, _j].BaseSprite;
        words[_i, _j].Word_TMP.text = Single<IdiomManager>.GetInstance().GridToWord_Dic[index].ToString();
    }

    /// <summary>
    /// 底部词语
    /// </summary>
    public void InitBottomWord(string wordName, int trueIndex)
    {
        Word _word = Instantiate(word);
        _word.transform.SetParent(BottomPosition.parent);
        // The tile's TrueIndex is the grid index of the blank it was made for, which
        // IsCompleteIdiom compares with the cell's index. Its position is set later by UpSet.
        _word.TrueIndex = trueIndex;
        _word.IsBottomWord = true;
        _word.Word_TMP.text = wordName;
        BottomList.Add(_word);
    }

    /// <summary>
    /// 收回所有物体
    /// </summary>
    public void TakeAllCanClickWord()
    {
        EmptyWordList.Clear();
        //把所有词语归为底色
        foreach (var item in GridToWordArray)
        {
            for (int i = 0; i < item.Key.Length; i++)
            {
                // Every idiom cell, given ones included, loses its success look here.
                item.Value[i].Word_SpriteRender.sprite = item.Value[i].BaseSprite;
                item.Value[i].IsSuceess = false;
                item.Value[i].Word_TMP.color = Color.black;
            }
        }
        foreach (var item in EmptyWordList_Total)
        {
            // EmptyWordList is rebuilt from EmptyWordList_Total, so all blanks become fillable
            // again in their original order.
            item.Word_TMP.text = " ";
            item.IsEmpty = true;
            item.IsTrue = false;
            item.IsSelecting = false;
            item.Word_SpriteRender.color = Color.white;
            EmptyWordList.Add(item);
        }
        // With no blanks, the tiles are not reactivated.
        if (EmptyWordList.Count > 0)
        {

            EmptyWordList[0].IsSelecting = true;
            EmptyWordList[0].Word_SpriteRender.color = Color.red;
            foreach (var item in BottomList)
            {
                item.gameObject.SetActive(true);
                item.IsBottomWord = true;
            }
        }
    }

    /// <summary>
    /// 重置排序底部单词
    /// </summary>
    public void UpSet()
    {
        suceessList.Clear();
        TakeAllCanClickWord();
        // Level 1 keeps the tiles in creation order and every other level shuffles them. The test
        // reads GameManager.CurrentLevel, not the Level field.
        if (Single<GameManager>.GetInstance().CurrentLevel != 1)
        {
            // Rejection sampling draws a slot until it finds one not yet used. There are as many
            // slots as tiles, so each tile gets a distinct x offset; three tiles land at x+0, x+1
            // and x+2 in random order.
            int index = Random.Range(0, BottomList.Count);
            List<int> indexList = new List<int>();
            for (int i = 0; i < BottomList.Count; i++)
            {
                while (indexList.Contains(index))
                {
                    index = Random.Range(0, BottomList.Count);
                }
                indexList.Add(index);
                BottomList[i].transform.position = new Vector3(BottomPosition.position.x + index * 1f, BottomPosition.position.y, BottomPosition.position.z);//获取位置
            }
        }
        else
        {
            for (int i = 0; i < BottomList.Count; i++)
            {
                BottomList[i].transform.position = new Vector3(BottomPosition.position.x + i * 1f, BottomPosition.position.y, BottomPosition.position.z);//获取位置
            }
        }
    }



    /// <summary>
    /// 输入
    /// </summary>
    public void GetInput()
    {
        // Clicks over UI are ignored, for the mouse and for the first touch alike.
        if (EventSystem.current.IsPointerOverGameObject() || (Input.touchCount > 0 && EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)))  //如果点击的是UI物体则不发射射线
        {
            return;
        }

        // The touch branch below runs only in frames without a left mouse press, so no frame is
        // handled twice; its steps mirror this branch.
        if (Input.GetMouseButtonDown(0))  //获取鼠标点击
        {
            RaycastHit hit;
            // Physics.Raycast hits only 3D colliders, so a Word needs one to be clickable.
            if (Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.collider.GetComponent<Word>() != null)
                {
                    Word wordTemp = hit.collider.GetComponent<Word>();
                    // An unselected blank becomes selected. A filled blank that is not part of a
                    // finished idiom is emptied and its tile returned.
                    if (!wordTemp.IsSelecting && wordTemp.IsEmpty)
                    {
                        ChangeSelectWord(wordTemp);
                    }
                    else if (!wordTemp.IsSuceess && !wordTemp.IsEmpty && !wordTemp.IsBottomWord && wordTemp.CanClickGrid)//判断点击的词语是否是底部词语
                    {
                        TakeWord(wordTemp);
                    }

                    // A bottom tile goes into whichever entry of EmptyWordList is selected; if
                    // none is selected, the click does nothing.
                    if (wordTemp.IsBottomWord)//判断点击的是不是选中位置 
                    {

                        for (int i = 0; i < EmptyWordList.Count; i++)//判断装填那一个选中词语;
                        {
                            if (EmptyWordList[i].IsSelecting)
                            {
                                InsertWord(i, wordTemp);

                                IsGameSuceess();
                                return;
                            }
                        }

                    }
                }

            }
        }
        else
        {
            if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) //当用户只有一个手指
            {
                RaycastHit hit;
                if (Physics.Raycast(camera.ScreenPointToRay(Input.GetTouch(0).position), out hit))

                {
                    if (hit.collider.GetComponent<Word>() != null)
                    {
                        Word wordTemp = hit.collider.GetComponent<Word>();
                        if (!wordTemp.IsSelecting && wordTemp.IsEmpty)
                        {
                            ChangeSelectWord(wordTemp);
                        }
                        else if (!wordTemp.IsSuceess && !wordTemp.IsEmpty && !wordTemp.IsBottomWord && wordTemp.CanClickGrid)//判断点击的词语是否是底部词语
                        {
                            TakeWord(wordTemp);
                        }

                        if (wordTemp.IsBottomWord)//判断点击的是不是选中位置 
                        {
                            for (int i = 0; i < EmptyWordList.Count; i++)//判断装填那一个选中词语;
                            {
                                if (EmptyWordList[i].IsSelecting)
                                {
                                    InsertWord(i, wordTemp);


                                    IsGameSuceess();
                                    return;
                                }
                            }
                        }

                    }
                }
            }
        }

    }

    /// <summary>
    /// 收回方块
    /// </summary>
    /// <param name="wordTemp"></param>
    public void TakeWord(Word wordTemp)
    {

        foreach (var item in BottomList)
        {
            // Tiles are matched by text, so with duplicate characters any hidden tile with that
            // text comes back, not necessarily the one that was placed.
            if (wordTemp.Word_TMP.text == item.Word_TMP.text && !item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(true);
                break;
            }
        }
        foreach (var item in EmptyWordList_Total)
        {

            // Unfinished blanks lose any white text left from an earlier success look.
            if (!item.IsSuceess)
            {
                item.Word_TMP.color = Color.black;
            }
        }
        // The cell rejoins the fillable list (once: a wrong cell may still be in it) and becomes
        // the only selected cell.
        if (!EmptyWordList.Contains(wordTemp))
        {
            EmptyWordList.Add(wordTemp);
        }
        wordTemp.Word_SpriteRender.sprite = wordTemp.BaseSprite;
        wordTemp.Word_TMP.text = " ";
        wordTemp.IsEmpty = true;
        wordTemp.IsTrue = false;
        foreach (var item in EmptyWordList)
        {
            item.IsSelecting = false;
            item.Word_SpriteRender.color = Color.white;
        }
        wordTemp.IsSelecting = true;
        wordTemp.Word_SpriteRender.color = Color.red;

    }
    /// <summary>
    /// 填写方块
    /// </summary>
    /// <param name="wordTemp"></param>
    public void InsertWord(int i, Word wordTemp)
    {
        // The previous text is kept so that a tile displaced by this placement can be brought back
        // below.
        string _tempString = EmptyWordList[i].Word_TMP.text;
        Word _tempEmpty = EmptyWordList[i];
        EmptyWordList[i].IsSelecting = false;
        EmptyWordList[i].Word_SpriteRender.color = Color.white;

        EmptyWordList[i].Word_TMP.text = wordTemp.Word_TMP.text;

        EmptyWordList[i].IsEmpty = false;
        // A tile may replace a right one; the check below marks the cell right again if so.
        EmptyWordList[i].IsTrue = false;
        // Each placed character shows NoTrueSprite until its whole idiom completes and
        // ShowTrueIdiomEffect swaps in TrueSprite.
        EmptyWordList[i].Word_SpriteRender.sprite = EmptyWordList[i].NoTrueSprite;

        IsIdiomSuceess(EmptyWordList[i].TrueIndex, EmptyWordList[i].NeedString, wordTemp.TrueIndex, wordTemp.Word_TMP.text.ToString());

        if (!EmptyWordList[i].IsEmpty)
        {
            foreach (var item in BottomList)
            {
                // Brings back the first hidden tile whose text equals the cell's previous text.
                if (item.Word_TMP.text == _tempString && !item.gameObject.activeSelf)//刷新之前显示的词语
                {
                    item.gameObject.SetActive(true);
                    break;
                }
            }
        }
        // When no full idiom holds a wrong character, the cell leaves the fillable list, the tile
        // hides, and selection moves to the first remaining cell that is not part of a finished
        // idiom.
        if (!TheIdiomIsError)
        {

            EmptyWordList.RemoveAt(i);
            wordTemp.gameObject.SetActive(false);

            if (EmptyWordList.Count > 0)
            {
                for (int j = 0; j < EmptyWordList.Count; j++)
                {
                    if (!EmptyWordList[j].IsSuceess)
                    {
                        EmptyWordList[j].Word_SpriteRender.color = Color.red;
                        EmptyWordList[j].IsSelecting = true;
                        return;
                    }
                }
            }
        }
        else
        {

            if (TheIdiomIsError)
            {
                wordTemp.gameObject.SetActive(false);
                // A cell already in a finished idiom leaves the list. Otherwise it stays selected
                // in red with the error effect, so the next tile clicked replaces the wrong
                // character.
                if (_tempEmpty.IsSuceess == true)
                {
                    EmptyWordList.RemoveAt(i);
                    if (EmptyWordList.Count > 0)
                    {
                        for (int j = 0; j < EmptyWordList.Count; j++)
                        {
                            if (!EmptyWordList[j].IsSuceess)
                            {
                                EmptyWordList[j].Word_SpriteRender.color = Color.red;
                                EmptyWordList[j].IsSelecting = true;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    if (EmptyWordList.Count > 0)
                    {
                        for (int j = 0; j < EmptyWordList.Count; j++)
                        {
                            if (_tempEmpty == EmptyWordList[j])
                            {
                                EmptyWordList[j].Word_SpriteRender.color = Color.red;
                                idiomEffect.ErrorIdiom(EmptyWordList[j]);
                                EmptyWordList[j].IsSelecting = true;
                                return;
                            }
                        }

                    }

                }
            }
        }
    }

    /// <summary>
    /// 改变选中的词语
    /// </summary>
    /// <param name="wordTemp"></param>
    public void ChangeSelectWord(Word wordTemp)
    {
        // Clearing every entry first keeps at most one cell in EmptyWordList selected.
        foreach (var item in EmptyWordList)
        {
            item.IsSelecting = false;
            item.Word_SpriteRender.color = Color.white;
        }
        wordTemp.IsSelecting = true;
        wordTemp.Word_SpriteRender.color = Color.red;

    }

    /// <summary>
    /// 判断棋局是否胜利
    /// </summary>
    public bool IsGameSuceess()
    {
        int i = 0;
        // Counts blanks marked IsTrue: five blanks with four right returns false. With no blanks
        // at all, 0 equals 0 and the result is true.
        for (int j = 0; j < EmptyWordList_Total.Count; j++)
        {
            if (EmptyWordList_Total[j].IsTrue)
            {
                i++;
            }
        }
        if (i == EmptyWordList_Total.Count)
        {
            //正确
            return true;
        }
        else
        {
            return false;
        }

    }
}
