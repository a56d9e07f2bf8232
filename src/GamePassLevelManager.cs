/*
 * Loads two bundled JSON text assets into in-memory tables for side levels and officer titles.
 * Init runs ReadILevelFromJson and then ReadOfficerFromJson. Both parse into the nested Root,
 * which carries both lists, and each reader uses only the list its own asset fills. Results land
 * in gamePassLevelData_List and LevelToOffice_Dic, which are only appended to and never cleared.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class GamePassLevelManager : Single<GamePassLevelManager>
{

    /// <summary>
    /// 副关卡数据列表
    /// </summary>
    public List<GamePassLevelData> gamePassLevelData_List = new List<GamePassLevelData>();

    /// <summary>
    /// 可以通关列表
    /// </summary>
    public List<GamePassLevelData> CanLevelUp_List = new List<GamePassLevelData>();

    /// <summary>
    /// 关卡官职字典
    /// </summary>
    public Dictionary<int, string> LevelToOffice_Dic = new Dictionary<int, string>();

    /// <summary>
    /// Shape of one side-level entry as LitJson maps it; level is kept as a string here and
    /// converted to an int in ReadILevelFromJson.
    /// </summary>
    public class GamePassLevelJson
    {
        public int level_id { get; set; }
        public string type { get; set; }
        public string level { get; set; }
        public string desc { get; set; }
        public string icon { get; set; }
    }

    public class OfficerJson
    {
        public int officer_id { get; set; }
        public string type { get; set; }
        public string icon { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// This nested Root hides the top-level Root inside this class, so JsonMapper here maps
    /// GamePassData and OfficerData rather than TestData.
    /// </summary>
    public class Root
    {
        public List<GamePassLevelJson> GamePassData;
        public List<OfficerJson> OfficerData;
    }

    public override void Init()
    {
        base.Init();
        ReadILevelFromJson();
        ReadOfficerFromJson();
    }


    #region 解析Json

    /// <summary>
    /// 解析副关卡Json
    /// </summary>
    public void ReadILevelFromJson()
    {
        JsonReader jsonReader;
        jsonReader = new JsonReader(Resources.Load<TextAsset>("IdomsLevel_Data/GamePassData/GamePassJson").ToString());

        // Lets LitJson turn a JSON integer into a string field, so level may be written in the
        // asset either as a number or as text.
        JsonMapper.RegisterImporter<int, string>(delegate (int input)
        {
            return input.ToString();
        });
        Root root = JsonMapper.ToObject<Root>(jsonReader);

        for (int i = 0; i < root.GamePassData.Count; i++)
        {
            GamePassLevelData gamePassLevelData = new GamePassLevelData();
            gamePassLevelData.LevelID = root.GamePassData[i].level_id;
            // A blank level becomes 0; any other text goes through int.Parse, so "3" gives 3 and
            // non-numeric text throws FormatException.
            if (root.GamePassData[i].level != string.Empty)
            {
                gamePassLevelData.ItemLevel = int.Parse(root.GamePassData[i].level);
            }
            else
            {
                gamePassLevelData.ItemLevel = 0;
            }
            gamePassLevelData.Desc = root.GamePassData[i].desc;
            gamePassLevelData.Type = root.GamePassData[i].type;
            gamePassLevelData_List.Add(gamePassLevelData);
        }

    }

    /// <summary>
    /// 解析官职Json
    /// </summary>
    public void ReadOfficerFromJson()
    {
        JsonReader jsonReader;
        jsonReader = new JsonReader(Resources.Load<TextAsset>("IdomsLevel_Data/GamePassData/OfficerJson").ToString());

        JsonMapper.RegisterImporter<int, string>(delegate (int input)
        {
            return input.ToString();
        });
        Root root = JsonMapper.ToObject<Root>(jsonReader);

        for (int i = 0; i < root.OfficerData.Count; i++)
        {
            // officer_id values must be unique, because Dictionary.Add throws ArgumentException on
            // a repeated key.
            LevelToOffice_Dic.Add(root.OfficerData[i].officer_id, root.OfficerData[i].name);
        }
    }




    #endregion

}
