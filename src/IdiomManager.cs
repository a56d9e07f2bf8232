/*
 * Builds the board data for one idiom level. ChooseLevel runs five steps in a fixed order. It
 * parses idiom IDs and cell arrays from the level text, then looks up each ID's word, source and
 * explanation in the idiom JSON. Next it pairs these by index into dictionaries, and last it maps
 * each single cell to its blank value and to its character. Each step reads lists that the
 * previous step filled and clears its own outputs first, so after ChooseLevel the fields describe
 * only that level. GetIdiomInfomationArray wraps ChooseLevel and returns word, source and
 * explanation triples.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Events;

public class IdiomManager : Single<IdiomManager>
{
    /// <summary>
    /// 成语ID列表
    /// </summary>
    public List<int> IdiomIDList = new List<int>();
    /// <summary>
    /// 格子列表
    /// </summary>
    public List<int[]> GridsList = new List<int[]>();
    /// <summary>
    /// 空白格子列表
    /// </summary>
    public List<int[]> SelectedGridsList = new List<int[]>();
    /// <summary>
    /// 成语解释列表
    /// </summary>
    public List<string> explList = new List<string>();
    /// <summary>
    /// 成语释义列表
    /// </summary>
    public List<string> SourceList = new List<string>();
    /// <summary>
    /// 成语词
    /// </summary>
    public List<string> IdiomList = new List<string>();
    /// <summary>
    /// 成语Char列表
    /// </summary>
    public List<char> IdiomStr = new List<char>();
    /// <summary>
    /// 成语ID对应的成语字典
    /// </summary>
    public Dictionary<int, string> IdiomIDToIdiom_Dic = new Dictionary<int, string>();
    /// <summary>
    /// 格子列表对应的成语字典
    /// </summary>
    public Dictionary<int[], string> GridListToIdiom_Dic = new Dictionary<int[], string>();
    /// <summary>
    /// 格子对应的字词字典
    /// </summary>
    public Dictionary<int, char> GridToWord_Dic = new Dictionary<int, char>();
    /// <summary>
    /// Filled only by GetIdiomInfomationArray; each entry is {word, source, explanation}.
    /// </summary>
    public List<string[]> IdiomInfomationList = new List<string[]>();

    //格子列表对应字典
    public Dictionary<int[], int[]> GridToEmpty_Dic = new Dictionary<int[], int[]>();
    //单个格子对应空白格子字典
    public Dictionary<int, int> OneGridToOneEmpty_Dic = new Dictionary<int, int>();

    public override void Init()
    {
        base.Init();
    }



    public void ChooseLevel(int _Level)
    {
        ReadIdiomInfomation(_Level);
        ReadIdiomStrFromTxt(IdiomIDList);
        InitAllDic();
        GridToEmpty();
        GridToWord();
    }

    #region 数据分析
    /// <summary>
    /// 元素分割成语
    /// </summary>
    public void IdiomSplit(string idiom)
    {
        // Clearing first lets GridToWord reuse IdiomStr for each idiom in turn.
        IdiomStr.Clear();
        string test = idiom;
        foreach (Char c in test)
        {
            IdiomStr.Add(c);
        }
    }

    /// <summary>
    /// 读取成语信息
    /// </summary>
    public void ReadIdiomInfomation(int _Level)
    {
        IdiomIDList.Clear();
        GridsList.Clear();
        SelectedGridsList.Clear();
        string path = string.Format("IdomsLevel_Data/Data/level_{0}", _Level.ToString());
        TextAsset text = Resources.Load(path) as TextAsset;
        // A missing asset leaves the three lists empty, so the later steps of ChooseLevel produce
        // empty dictionaries.
        if (text == null)
        {
            Debug.Log(string.Format("Levelpath:{0} is no found! ", path));

            return;
        }
        // Splitting on ':' leaves each key name at the end of one piece and its value at the start
        // of the next, as in the pieces ..."idiomId" and 12,"grids". The value is therefore read
        // from sum[j + 1].
        string[] sum = text.text.Split(':');
        for (int j = 0; j < sum.Length; j++)
        {
            if (sum[j].Contains(@"idiomId"))
            {
                // Keeps the text before the first comma, so the piece 12,"grids" gives 12.
                string temp = sum[j + 1].Split(',')[0];
                IdiomIDList.Add(int.Parse(temp));
            }
            // Contains is case-sensitive, so a piece ending in selectedGrids does not match grids,
            // and each array is read by only one branch.
            if (sum[j].Contains(@"grids"))
            {
                // Takes the text between the first '[' and the next ']' and parses exactly its
                // first four numbers, so [3,4,5,6] gives {3,4,5,6}. Fewer than four values throws
                // IndexOutOfRangeException.
                string[] temp = sum[j + 1].Split('[')[1].Split(']')[0].Split(',');
                int[] Grids = new int[] { int.Parse(temp[0]), int.Parse(temp[1]), int.Parse(temp[2]), int.Parse(temp[3]) };
                GridsList.Add(Grids);

            }
            if (sum[j].Contains(@"selectedGrids"))
            {
                string[] temp = sum[j + 1].Split('[')[1].Split(']')[0].Split(',');
                int[] Grids = new int[] { int.Parse(temp[0]), int.Parse(temp[1]), int.Parse(temp[2]), int.Parse(temp[3]) };
                SelectedGridsList.Add(Grids);
            }
        }
    }
    /// <summary>
    /// 读取成语解释，释义
    /// </summary>
    public void ReadIdiomStrFromTxt(List<int> IdiomIDList)
    {

        IdiomList.Clear();
        SourceList.Clear();
        explList.Clear();
        JsonReader jsonReader;
        // The idiom JSON is loaded and parsed again on every call.
        jsonReader = new JsonReader(Resources.Load<TextAsset>("IdomsLevel_Data/IdiomData/IdiomJson").ToString());

        JsonMapper.RegisterImporter<int, string>(delegate (int input)
        {
            return input.ToString();
        });
        Root root = JsonMapper.ToObject<Root>(jsonReader);
        // Matches are appended in IdiomIDList order. The later steps pair the lists by index, so
        // each ID needs exactly one entry in TestData.
        for (int i = 0; i < IdiomIDList.Count; i++)
        {
            for (int j = 0; j < root.TestData.Count; j++)
            {
                if (IdiomIDList[i] == root.TestData[j].idiom_id)
                {

                    IdiomList.Add(root.TestData[j].word);
                    SourceList.Add(root.TestData[j].source);
                    explList.Add(root.TestData[j].expl);
                }
            }
        }
    }

    /// <summary>
    /// 解析链接
    /// </summary>
    public void InitAllDic()
    {
        GridListToIdiom_Dic.Clear();
        IdiomIDToIdiom_Dic.Clear();
        GridToEmpty_Dic.Clear();
        // The lists are paired by index i, so IdiomList and SelectedGridsList must be at least as
        // long as IdiomIDList.
        for (int i = 0; i < IdiomIDList.Count; i++)
        {
            if (!IdiomIDToIdiom_Dic.ContainsKey(IdiomIDList[i]))
            {
                IdiomIDToIdiom_Dic.Add(IdiomIDList[i], IdiomList[i]);
            }
            // int[] keys compare by reference, so ContainsKey skips only the same array instance,
            // and two grids with equal numbers still become separate keys.
            if (!GridListToIdiom_Dic.ContainsKey(GridsList[i]))
            {
                GridListToIdiom_Dic.Add(GridsList[i], IdiomList[i]);
            }
            if (!GridToEmpty_Dic.ContainsKey(GridsList[i]))
            {
                GridToEmpty_Dic.Add(GridsList[i], SelectedGridsList[i]);
            }
        }
    }


    /// <summary>
    /// 格子对应空白格子
    /// </summary>
    public void GridToEmpty()
    {
        OneGridToOneEmpty_Dic.Clear();
        foreach (var Grid in GridToEmpty_Dic)
        {
            // Cell Key[j] pairs with Value[j], so grid {3,4,5,6} with blank array {0,1,0,0} gives
            // 3→0, 4→1, 5→0 and 6→0. A cell shared by two idioms keeps the first value it was
            // given.
            for (int j = 0; j < Grid.Key.Length; j++)
            {
                if (!OneGridToOneEmpty_Dic.ContainsKey(Grid.Key[j]))
                {
                    OneGridToOneEmpty_Dic.Add(Grid.Key[j], Grid.Value[j]);
                }
            }
        }
    }

    /// <summary>
    /// 格子编号配对字
    /// </summary>
    public void GridToWord()
    {
        GridToWord_Dic.Clear();
        foreach (KeyValuePair<int[], string> item in GridListToIdiom_Dic)
        {
            IdiomSplit(item.Value);
            // Cell i of a grid gets character i of its idiom, so each idiom needs at least as many
            // characters as its grid has cells. Where two idioms cross, the shared cell keeps the
            // character from the first idiom seen.
            for (int i = 0; i < item.Key.Length; i++)
            {
                if (!GridToWord_Dic.ContainsKey(item.Key[i]))
                {
                    GridToWord_Dic.Add(item.Key[i], IdiomStr[i]);
                }
            }
        }

    }
    #endregion
    /// <summary>
    /// 获取成语数组信息
    /// </summary>
    public List<string[]> GetIdiomInfomationArray(int _level)
    {
        IdiomInfomationList.Clear();
        // ChooseLevel refills the lists before the loop reads them, so the loop sees only this
        // level.
        ChooseLevel(_level);
        for (int i = 0; i < IdiomIDList.Count; i++)
        {
            string[] temp = new string[3];
            temp[0] = IdiomList[i];
            temp[1] = SourceList[i];
            temp[2] = explList[i];
            IdiomInfomationList.Add(temp);
        }
        // The same list instance is returned on every call, so a later call rewrites contents that
        // a caller already holds.
        return IdiomInfomationList;
    }


}
