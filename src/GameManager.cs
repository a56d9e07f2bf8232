/*
 * Holds the player's session state (id, currency, level counters, building levels and stamina
 * timer) and a name-keyed table of instantiated prefabs. Init subscribes RespondUserStatus to
 * UserData events so that incoming user data overwrites these fields. Each reward and progress
 * method serializes one small post class with JsonUtility and starts NetTools.HttpPostConnect as a
 * coroutine on this object. The caller's callback is handed through to receive the typed reply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using UnityEngine;


/// <summary>
/// 整个游戏的方法都放在这里
/// </summary>
public class GameManager : Single<GameManager>
{

    /// <summary>
    /// 用户UID
    /// </summary>
    public int UID;
    /// <summary>
    /// 用户金币数
    /// </summary>
    public int gold_ingot;
    /// <summary>
    /// 当前关卡
    /// </summary>
    public int CurrentLevel = 0;

    /// <summary>
    /// 当前开启的等级
    /// </summary>
    public int UnLockLevel = 0;

    [SerializeField]
    public int PhysicalCount = 0;

    /// <summary>
    /// These post classes exist to be serialized. JsonUtility writes their public fields as JSON
    /// keys, so renaming a field changes the key that is sent.
    /// </summary>
    public class LevelDataPost
    {
        public int CurrentLevel;
    }
    public class VideoStatePost
    {
        public string state;
        public string ecpm;
    }

    public class TreasureStatePost
    {
        public int state;
        public int ecpm;
        public int stage_num;
    }
    public class GamePassDataPost
    {
        public int stage_num;
        public string state;
    }

    public class ExhaustionPost
    {
        public int uid;
        public int product_id;
    }
    public class MoneyTreePost
    {
        public string state;
        public int ecpm;
    }
    Dictionary<string, GameObject> Game_Dic = new Dictionary<string, GameObject>();
    /// <summary>
    /// 加载加载方法
    /// </summary>
    /// <param name="path"></param>
    /// <param name="name"></param>
    public void LoadGame(string path, string name)
    {

        // A name already present is ignored even if path differs, so each name maps to at most one
        // live instance. If path loads nothing, Instantiate throws before anything is stored.
        if (!Game_Dic.ContainsKey(name))
        {

            GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>(path));
            Game_Dic.Add(name, obj);

        }
    }

    /// <summary>
    /// 移除该物体
    /// </summary>
    /// <param name="name"></param>
    public void RemoveGame(string name)
    {
        // Unknown names do nothing. Destroy takes effect at the end of the frame, but the entry is
        // removed at once.
        if (Game_Dic.ContainsKey(name))
        {
            GameObject.Destroy(Game_Dic[name]);
            Game_Dic.Remove(name);
        }
    }

    public GameState gameState;

    /// <summary>
    /// 是否计算扣除体力值
    /// </summary>
    /// <returns></returns>
    public bool IsCostPhysical()
    {
        // The test is strictly greater: CurrentLevel 4 with UnLockLevel 4 returns false, and 5
        // with 4 returns true.
        if (CurrentLevel > UnLockLevel)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 章节之后的金币数量
    /// </summary>
    public int MoneyCount;



    [SerializeField]
    public int HouseLevel = 1;
    [SerializeField]
    public int TreeLevel = 1;
    [SerializeField]
    public int OfficeLevel = 1;

    [SerializeField]
    public int VehicleLevel = 1;

    /// <summary>
    /// 体力值计算消耗时间
    /// </summary>
    [SerializeField]
    public int CostSeconds = 0;

    /// <summary>
    /// 是否通关状态
    /// </summary>
    /// <returns></returns>
    public bool IsClearAllLevel()
    {
        // Only levels strictly above 5490 count as cleared; 5490 itself returns false.
        if (CurrentLevel > 5490)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    [SerializeField]
    public int CanGetRedPacketCount = 0;

    /// <summary>
    /// 响应用户数据
    /// </summary>
    /// <param name="user">用户数据</param>
    private void RespondUserStatus(UserData user)
    {
        UID = user.Uid;
        gold_ingot = user.gold_ingot;
        CurrentLevel = user.stage_num;
        // A time_end of -1 falls back to 1200 seconds; any other value is copied as it is.
        if (user.time_end == -1)
        {
            CostSeconds = 1200;
        }
        else
        {
            CostSeconds = user.time_end;
        }

    }

    /// <summary>
    /// 在普通关卡完成时获得额外奖励，分享
    /// </summary>
    /// <param name="action"></param>
    public void GeneralVideoAward(Action<VideoAward> action, string _state, string _ecpm)
    {
        string str = JsonUtility.ToJson(new VideoStatePost { state = _state, ecpm = _ecpm });
        StartCoroutine(NetTools.HttpPostConnect<VideoAward>("/new_phrase/game_idiom/currency_video", str, action));
    }

    public override void Init()
    {
        base.Init();
        // Nothing else in this class calls RespondUserStatus, so without this registration the
        // user fields are never filled from UserData.
        EventManager.RegSprotoEvent<UserData>(RespondUserStatus);
    }

    public override void UnInit()
    {
        base.UnInit();
    }

    /// <summary>
    /// 开宝箱
    /// </summary>
    /// <param name="action"></param>
    /// <param name="state">类型</param>
    /// <param name="ecpm">收益系数</param>
    public void TreasureChest(Action<TreasureAward> action, int state, int ecpm, int stage_num)
    {
        string str = JsonUtility.ToJson(new TreasureStatePost { state = state, ecpm = ecpm, stage_num = stage_num });
        StartCoroutine(NetTools.HttpPostConnect<TreasureAward>("/new_phrase/game_idiom/treasure_chest_video", str, action));
    }
    public void SeeVideoGetRedPacke(Action<VideoAward> action, string state, string ecpm)
    {
        // Same body and endpoint as GeneralVideoAward; the two methods differ only in name.
        string str = JsonUtility.ToJson(new VideoStatePost { state = state, ecpm = ecpm });
        StartCoroutine(NetTools.HttpPostConnect<VideoAward>("/new_phrase/game_idiom/currency_video", str, action));
    }
    /// <summary>
    /// 给关卡通过的Post请求
    /// </summary>
    public void GamePassPostServer(Action<GamePass> action, int _stage_num, string _state = "correct")
    {
        // When the caller omits the state, "correct" is sent.
        string str = JsonUtility.ToJson(new GamePassDataPost { stage_num = _stage_num, state = _state });
        StartCoroutine(NetTools.HttpPostConnect<GamePass>("/new_phrase/game_idiom", str, action));
    }

    public void MoneyTreePostServer(Action<MoneyTree> action, string _state, int _ecpm)
    {
        string str = JsonUtility.ToJson(new MoneyTreePost { state = _state, ecpm = _ecpm });
        StartCoroutine(NetTools.HttpPostConnect<MoneyTree>("/new_phrase/equipment_state/cash_cow", str, action));
    }
}
