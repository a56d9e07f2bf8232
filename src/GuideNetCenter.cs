/*
 * Defines the serializable request and response shapes for the servant, industry, task, energy and
 * offline-reward features, plus the NetConst path constants and the GuideNetCenter component that
 * talks to the server. Awake fills dataDic with a path for each GuideDataType. Each public method
 * builds a request body with JsonUtility where needed, starts a coroutine from
 * NetTools.HttpGetConnect or HttpPostConnect, and hands the parsed response object to the caller's
 * callback. Several methods reuse one request object held in a field and overwrite its value on
 * each call. Methods that read dataDic need Awake to have run first, because the indexer throws
 * KeyNotFoundException for a missing key.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// Reply to the servant position upload; PostGuidePos copies data.new_level_reward into
/// EnergySystem.redBagCount.
/// </summary>
[Serializable]
public class IMseesge
{
    public string message;
    public int status;
    public GetServantRebBag data;
}
[Serializable]
public class GetServantRebBag
{
    public int new_level_reward;
}
[Serializable]
public class GuideList
{
    public string message;
    public int status;
    /// <summary>
    /// data starts as an empty GuideListData instance rather than null.
    /// </summary>
    public GuideListData data = new GuideListData();
}
[Serializable]
public class GuideListData
{
    public int[] list; //我拥有的
    public int servant_level; //当前家丁等级
    public double servant_amount; //每秒送爱心数量   爱心/秒
    public int servant_max_level; //当前解锁最大等级
}
/// <summary>
/// 家丁数组
/// </summary>
[Serializable]
public class PostGuideList
{
    public int[] list;
}

/// <summary>
/// 商店数据
/// </summary>
[Serializable]
public class GuideShop
{
    /// <summary>
    /// GetShopData passes this whole array to its caller; each entry gives one level's price,
    /// whether it is bought and the level needed to unlock it.
    /// </summary>
    public ShopData[] data;
    public string message;
    public int status;
}
[Serializable]
public class ShopData
{
    /// <summary>
    /// 等级
    /// </summary>
    public int servant_level;
    /// <summary>
    /// 价格
    /// </summary>
    public double servant_price;
    public bool if_purchase;//是否已解锁
    public int unlock_level;// 解锁条件
}


/// <summary>
/// 升级家丁奖励
/// </summary>
[Serializable]
public class GuideUpGrade
{
    public string message;
    public int status;
    /// <summary>
    /// data holds reward and user_reward; GetUpGuideRewardPos and PostTask both use this same reply
    /// type.
    /// </summary>
    public UpGradeData data;
}
[Serializable]
public class UpGradeData
{
    public int reward;//家丁升级后的奖励

    public string user_reward;//点击领取奖励
}


/// <summary>
/// 免费升级
/// </summary>
[Serializable]
public class FreeUpGrade
{
    public string message;
    public int status;
    public FreeUpGradeData data;
}
[Serializable]
public class FreeUpGradeData
{
    public bool if_free_upgrade;
    public int spend;
}


/// <summary>
/// 行业数据
/// </summary>
[Serializable]
public class GetIndusty
{
    public string message;
    public int status;
    public IndustyData[] data;
}
[Serializable]
public class IndustyData
{
    public int industry_id;
    public string industry_name;
    public string industry_icon;
    /// <summary>
    /// 领取的奖励
    /// </summary>
    public string industry_bg;
 
    public int production;
    public int recieve_status; // 1领取 0可领取 -1 未解锁
}

/// <summary>
/// 任务数据
/// </summary>
[Serializable]
public class GetTask
{
    public string message;
    public int status;
    public TaskData[] data;
}
[Serializable]
public class TaskData
{
    public int task_id;
    public int servant_level;
    public int recieve_status; //1 已领取 0 可领取 -1  任务不可领取
}

[Serializable]
public class PostTaskData
{
    public int task_id;
}


/// <summary>
/// 爱心加速产生
/// </summary>
[Serializable]
public class GetUpSpeed
{
    public string message;
    public int status;


    /// <summary>
    /// A single integer payload; GetUpSpeed is the reply type for both PostUpSpeed and
    /// GetUpSpeedCount.
    /// </summary>
    public int data;
}
[Serializable]
public class PostUpSpeed
{
    public int userId;
    public int productId;
}

/// <summary>
/// 产生爱心
/// </summary>
[Serializable]
public class GetEnergy
{
    public string message;
    public int status;
    public EnergyData data;
}
[Serializable]
public class EnergyData
{
    public string source;
    public string per_second; //每秒钟,不是每秒要累加数值的，需要本地计算
}


[Serializable]
public class BuyServant
{
    public string message;
    public int status;
    public BuyData data;
}
[Serializable]
public class BuyData
{
    public int servant_level;
    public double servant_price;
    public bool success;
}


[Serializable]
public class SellServant
{
    public string message;
    public int status;
    /// <summary>
    /// SellGuide's reply, where data is a bare number rather than an object.
    /// </summary>
    public double data;
}

/// <summary>
/// 公用post
/// </summary>
[Serializable]
public class PostCommon
{
    public string message;
    public int status;
}


[Serializable]
public class PostTime
{
    /// <summary>
    /// Unix time in seconds, filled from DateTime.UtcNow by PostTime.
    /// </summary>
    public int logout_time;
}
[Serializable]
public class GetDoubleTime
{
    public double source;
    public double per_second;
}



public class NetConst
{
    public const string WECHAT_USER = "/new_phrase/wechat_user";//用户资料
    public const string USER_PROFILE = "/new_phrase/game_idiom/user_profile";//获取/修改游戏用户信息
    /// <summary>
    /// Relative path; FREE_VITALITY below uses this same path.
    /// </summary>
    public const string POWER_PROFILE = "/new_phrase/live_power";//获取用户体力
    public const string GAME_CONFIG = "/api/backend/game_config_messages/gain_rules";//游戏配置
    public const string GET_STAGE_INFO = "/new_phrase/game_idiom/new_stage_rule";//获取关卡数据
    public const string PERCENTAGE_REWARD = "/new_phrase/game_idiom/percentage_reward";//领取现金比例
    public const string FREE_VITALITY = "/new_phrase/live_power"; //免费领取体力
    public const string GAME_PASS = "/new_phrase/game_idiom";//游戏过关
    public const string CURRENCY_VIDEO = "/new_phrase/game_idiom/currency_video";//每日三餐
    public const string CASH_COW = "/new_phrase/equipment_state/cash_cow";//用户摇钱信息
    public const string TREASURE_CHEST_VIDEO = "/new_phrase/game_idiom/treasure_chest_video";//宝箱随机金币
    public const string Test = "/elimination/withdraw_list";//提现记录
}

[Serializable]
public class PhysicalResponse
{
    public string message;
    public int status;
    public PhysicalData data;
}
[Serializable]
public class PhysicalData
{
    public int lives; //用户体力
    public int next_live_time; //下次增加体力的时间：秒数
}

public class LevelStage
{
    public int id;
    public int stage_num;
    public int hide_num;
    public int block_num;
    public int word_num;
    public string idiom_arr;
    public string hide_arr;
    public string created_at;
    public string updated_at;
}
public class LevelData
{
    public LevelStage stage;
    public string reward;
}
public class LevelServer
{
    public string message;
    public LevelData data;
}

[Serializable]
public class UserData
{
    public int Uid;
    public int stage_num;
    public int gold_ingot;
    public int power_live;
    public int time_end;
    public bool state;
}
[Serializable]
public class User
{
    public UserData data;
    public string message;
    public int status;
}

public class RedPacket
{
    public string data;
    public string message;
    /// <summary>
    /// status is a string here, unlike the int status of the other reply types.
    /// </summary>
    public string status;
}

public class VideoAward
{
    public int data;
    public string message;
    public int status;
}

public class TreasureAward
{
    public int data;
    public string message;
    public int status;
}
public class GamePass
{ //游戏过关返回值
    public GamePassData data;
    public string message;
    public int status;
}
public class GamePassData
{
    public string state;//通关状态 parssLevel 成功 fail失败
    public int power;//剩余体力
}

//首页摇钱数
public class MoneyTree
{
    public string message;
    public MoneyTreeData data;
    public int status;
}
public class MoneyTreeData
{
    public int time;
    public int gold_ingot;
    public string state;
}
//关卡升级数据
public class LevelUpEquipment
{
    public string message;
    public LevelUpEquipmentData data;
    public int status;
}
public class LevelUpEquipmentData
{
    public int stage_num; //当前关卡
    public int level_id;//当前装备id
    public int surplus_stage_num;//距离关卡
    public string type;//当前装备名称
    public bool reward;//是否有奖励
    public int percentage;//奖励比例
    public int stage_num_up;//升级关卡
    public string type_up;//升级下个装备名称
}


/// <summary>
/// Each method returns right after starting its coroutine, so results reach the caller only through
/// the callback.
/// </summary>
public class GuideNetCenter : Single<GuideNetCenter>
{
    /// <summary>
    /// Maps each GuideDataType to a relative path and is filled once in Awake. Several keys share a
    /// path: guideList and GetGuide both map to /new_phrase/servant, and GetGuidePos reaches it
    /// with GET while PostGuidePos uses POST.
    /// </summary>
    public Dictionary<GuideDataType, string> dataDic = new Dictionary<GuideDataType, string>();

    public enum GuideDataType
    {
        guideList,
        GetGuide,
        GuideUpGrade,//普通升级
        Shop,//商店
        GuideUpReward,//升级后邻获取奖励
        FreeUpReward,//升级后免费的奖励
        IndustList,//行业数据
        GetIndust,//行业数据请求
        UpgrardReward,//领取任务奖励
        GetRewardPost,//领取的具体
        Heart,//升级爱心数据
        Task,//任务数据
        Upspeed,//请求爱心加速
        RequestUpspeedCount,//请求爱心加速次数
        Energy,
    }

    /// <summary>
    /// 家丁数据
    /// </summary>
    [Serializable]
    public class ServantList
    {
        /// <summary>
        /// JsonUtility cannot serialize a bare array as the top-level value, so the position array
        /// is sent wrapped in this object as {"location":[...]}.
        /// </summary>
        public int[] location;
    }


    /// <summary>
    /// Dictionary.Add throws ArgumentException for a key that is already present, so this table
    /// must be filled only once per instance.
    /// </summary>
    private void Awake()
    {
        //家丁
        dataDic.Add(GuideDataType.guideList, "/new_phrase/servant");//家丁列表
        dataDic.Add(GuideDataType.GetGuide, "/new_phrase/servant");//拉取已有家丁
        dataDic.Add(GuideDataType.GuideUpGrade, "/new_phrase/servant/servant_upgrade");
        dataDic.Add(GuideDataType.Shop, "/new_phrase/servant_store_records");//家丁商店
        dataDic.Add(GuideDataType.GuideUpReward, "/new_phrase/servant/receive_servant_upgrade"); //奖励
        dataDic.Add(GuideDataType.FreeUpReward, "/new_phrase/servant/receive_free_upgrade");//看广告领取奖励

        // IndustList and GetIndust share /new_phrase/servant_industry, and UpgrardReward,
        // GetRewardPost and Task share /new_phrase/servant_task.
        dataDic.Add(GuideDataType.IndustList, "/new_phrase/servant_industry");
        dataDic.Add(GuideDataType.GetIndust, "/new_phrase/servant_industry");
        dataDic.Add(GuideDataType.UpgrardReward, "/new_phrase/servant_task");
        dataDic.Add(GuideDataType.GetRewardPost, "/new_phrase/servant_task");

        dataDic.Add(GuideDataType.Heart, "/new_phrase/servant_source");

        dataDic.Add(GuideDataType.Task, "/new_phrase/servant_task");

        dataDic.Add(GuideDataType.Upspeed, "/new_phrase/small_game/accelerate_produce_source");

        dataDic.Add(GuideDataType.RequestUpspeedCount, "/new_phrase/small_game/remaining_opportunity");

        dataDic.Add(GuideDataType.Energy, "/new_phrase/small_game/love_energy_display");





    }





    /// <summary>
    /// Reused request wrapper; each PostGuidePos call overwrites location before serializing.
    /// </summary>
    ServantList servantList = new ServantList();


    /// <summary>
    /// 发送数组
    /// </summary>
    /// <param name="guideArray"></param>
    public void PostGuidePos(int[] guideArray, Action<int> acc = null)
    {

        // The caller's array is stored by reference, not copied.
        servantList.location = guideArray;

        string Testdata = JsonUtility.ToJson(servantList);
        Debug.Log(Testdata);
        string url = dataDic[GuideDataType.GetGuide];
        Debug.Log("上传的家丁位置数组：" + Testdata);
        // The POST body is the wrapped array, so {1,0,2} becomes {"location":[1,0,2]}. On success
        // the reward count updates EnergySystem.redBagCount and is also passed to acc. On failure
        // the delegate only logs, and acc is not called.
        StartCoroutine(NetTools.HttpPostConnect<IMseesge>(url, Testdata, (msg) =>
        {
            Single<EnergySystem>.Instance.redBagCount = msg.data.new_level_reward;
            Debug.Log(Single<EnergySystem>.Instance.redBagCount);
            acc?.Invoke(msg.data.new_level_reward);

        }, (str) =>
        {
            Debug.Log("上传家丁数组失败");
        })
        );
    }


    /// <summary>
    /// GET on the same path that PostGuidePos posts to; the parsed GuideList is passed through
    /// unchanged.
    /// </summary>
    public void GetGuidePos(Action<GuideList> callback)
    {
        string dataType = dataDic[GuideDataType.guideList];
        StartCoroutine(NetTools.HttpGetConnect<GuideList>(dataType, (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }

    /// <summary>
    /// 商店数据
    /// </summary>
    public void GetShopData(Action<GuideShop> callback)
    {
        string dataType = dataDic[GuideDataType.Shop];
        Debug.Log("获取家丁商店数据");

        StartCoroutine(NetTools.HttpGetConnect<GuideShop>(dataType, (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }




    /// <summary>
    /// 获取家丁升级后的奖励
    /// </summary>
    public void GetUpGuideRewardPos(bool isAdScuccess, Action<GuideUpGrade> callback)
    {
        // Plain GET; the parsed GuideUpGrade, including data.reward and data.user_reward, goes
        // straight to the callback.
        string url = dataDic[GuideDataType.GuideUpReward];
        StartCoroutine(NetTools.HttpGetConnect<GuideUpGrade>(url, (msg) =>
        {
            callback?.Invoke(msg);
        }));

    }
    /// <summary>
    /// 家丁升级
    /// </summary>
    public void GetFreeUp(Action<FreeUpGrade> callback)
    {
        string url = dataDic[GuideDataType.FreeUpReward];
        Debug.Log("免费升级");
        // The request goes to the inline path /new_phrase/servant/servant_upgrade, which is the
        // path stored under GuideUpGrade, and the reply is read as FreeUpGrade.
        StartCoroutine(NetTools.HttpGetConnect<FreeUpGrade>("/new_phrase/servant/servant_upgrade", (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }

    /// <summary>
    /// 行业数据
    /// </summary>
    public void GetIndusty(Action<GetIndusty> callback)
    {
        string url = dataDic[GuideDataType.IndustList];
        StartCoroutine(NetTools.HttpGetConnect<GetIndusty>(url, (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }
    public void PostIndusty(int level, Action<GetIndusty> callback)
    {
        string url = dataDic[GuideDataType.GuideUpReward];
        // industry_id carries the level argument, so level 2 is serialized as {"industry_id":2}.
        PostIndID IndID = new PostIndID();
        IndID.industry_id = level;
        string dataT = JsonUtility.ToJson(IndID);
        Debug.Log(dataT);

        // POST to the industry path that GetIndusty reads with GET; the reply is parsed into the
        // same GetIndusty array shape.
        StartCoroutine(NetTools.HttpPostConnect<GetIndusty>("/new_phrase/servant_industry", dataT, (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }
    /// <summary>
    /// 请求任务
    /// </summary>
    public void GetTask(Action<GetTask> callback)
    {
        string url = dataDic[GuideDataType.Task];
        StartCoroutine(NetTools.HttpGetConnect<GetTask>(url, (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }
    /// <summary>
    /// 领取任务奖励
    /// </summary>
    /// <param name="callback"></param>
    public void PostTask(PostTaskData postTaskData, Action<GuideUpGrade> callback)
    {

        // Task reads and reward claims share /new_phrase/servant_task: GetTask sends GET, and this
        // method sends POST with {"task_id":n}.
        string url = dataDic[GuideDataType.Task];
        string dataT = JsonUtility.ToJson(postTaskData);
        Debug.Log("点击任务ID发送：" + dataT);
        StartCoroutine(NetTools.HttpPostConnect<GuideUpGrade>(url, dataT, (msg) =>
        {

            callback?.Invoke(msg);
        }));
    }



    /// <summary>
    /// 爱心加速产生
    /// </summary>
    /// <param name="callback"></param>
    public void PostUpSpeed(PostUpSpeed PostData, Action<GetUpSpeed> callback)
    {
        string url = dataDic[GuideDataType.Upspeed];
        string dataT = JsonUtility.ToJson(PostData);
        Debug.Log(dataT);
        StartCoroutine(NetTools.HttpGetConnect<GetUpSpeed>("/new_phrase/small_game/accelerate_produce_source", (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }
    /// <summary>
    /// 请求今日爱心加速次数
    /// </summary>
    /// <param name="PostData"></param>
    /// <param name="callback"></param>
    public void GetUpSpeedCount(PostUpSpeed PostData, Action<GetUpSpeed> callback)
    {
        string url = dataDic[GuideDataType.RequestUpspeedCount];
        string dataT = JsonUtility.ToJson(PostData);
        Debug.Log(dataT);
        StartCoroutine(NetTools.HttpGetConnect<GetUpSpeed>("/new_phrase/small_game/remaining_opportunity", (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }

    /// <summary>
    /// 产生爱心
    /// </summary>
    /// <param name="callback"></param>
    public void GetEnergy(Action<GetEnergy> callback)
    {
        string url = dataDic[GuideDataType.Energy];
        Debug.Log("当前url：+" + url);
        StartCoroutine(NetTools.HttpGetConnect<GetEnergy>(url, (msg) =>
        {
            callback?.Invoke(msg);
        }));
    }

    [Serializable]
    public class PostIndID
    {
        public int industry_id;
    }

    //买家丁数据
    [Serializable]
    public class BuyGuideT
    {
        public int level;
    }
    /// <summary>
    /// Reused request object; BuyGuide overwrites level on each call.
    /// </summary>
    BuyGuideT buyGuideT = new BuyGuideT();
    /// <summary>
    /// 买一个家丁
    /// </summary>
    public void BuyGuide(int userID, Action<BuyServant> callback)
    {
        // The userID argument is sent as the level field, which gives a body such as {"level":3}.
        buyGuideT.level = userID;
        string testT = JsonUtility.ToJson(buyGuideT);
        Debug.Log(testT);
        // callback runs only on success; the failure delegate only writes a log line.
        StartCoroutine(NetTools.HttpPostConnect<BuyServant>("/new_phrase/servant_store_records", testT, (msg) =>
        {
            callback?.Invoke(msg);
        }, (str) =>
        {
            Debug.Log("买家丁失败");
        }));

    }

    /// <summary>
    /// 卖数据
    /// </summary>
    [Serializable]
    public class SellSer
    {
        public int position;
    }
    /// <summary>
    /// Shared request object; SellGuide overwrites position on each call.
    /// </summary>
    SellSer sellSer = new SellSer();
    /// <summary>
    /// 卖家丁
    /// </summary>
    /// <param name="position">卖家丁的位置</param>
    /// <param name="callback">成功返回值</param>
    /// <param name="Failcallback">失败返回值</param>
    public void SellGuide(int position, Action<SellServant> callback, Action<string> Failcallback)
    {

        sellSer.position = position;
        string messT = JsonUtility.ToJson(sellSer);
        // The caller's Failcallback is passed straight through, so the caller receives the failure
        // string itself.
        StartCoroutine(NetTools.HttpPostConnect<SellServant>("/new_phrase/small_game/human_trafficking", messT, (msg) =>
        {
            callback?.Invoke(msg);
        }, Failcallback));

    }



    //以下为离线奖励

    private PostTime postTime = new PostTime();
    /// <summary>
    /// 上传时间
    /// </summary>
    public void PostTime(Action<PostTime> callback, Action<string> Failcallback)
    {
        System.DateTime dtNow = System.DateTime.UtcNow;
        // A DateTimeOffset built from a UTC DateTime has offset zero, so ToUnixTimeSeconds gives
        // seconds since the Unix epoch.
        long a = new DateTimeOffset(dtNow).ToUnixTimeSeconds();
        // The cast to int holds values up to int.MaxValue, which is 2,147,483,647 seconds.
        postTime.logout_time = (int)a;
        string messT = JsonUtility.ToJson(postTime);
        Debug.Log("TIme:" + messT);
        // Posts {"logout_time":n} and parses the reply back into PostTime.
        StartCoroutine(NetTools.HttpPostConnect<PostTime>("/api/v1/wechat_user/change_info", messT, (msg) =>
        {
            callback?.Invoke(msg);
        }, Failcallback));
    }
    [Serializable]
    public class GetTimeRe
    {
        /// <summary>
        /// Offline-reward reply that is read at the top level, with no message, status or data
        /// wrapper.
        /// </summary>
        public double
        source;
        public bool if_double;
    }
    public class GetTimeReDoub
    {
        public double
        source;
        public bool if_double;
    }

    /// <summary>
    /// 获取离线奖励
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="Failcallback"></param>
    public void GetTimeReward(Action<GetTimeRe> callback, Action Failcallback)
    {
        // The failure string is dropped, and Failcallback is called with no arguments.
        StartCoroutine(NetTools.HttpGetConnect<GetTimeRe>("/new_phrase/servant/gain_logout_source", (msg) =>
        {
            callback?.Invoke(msg);
        }, str => Failcallback?.Invoke()));
    }

    //登出获得双倍奖励
    public void PostTimeRewardDouble(Action<GetTimeRe> callback, Action Failcallback)
    {
        // Sent as GET on the double-reward path; the reply type and the failure handling are the
        // same as in GetTimeReward.
        StartCoroutine(NetTools.HttpGetConnect<GetTimeRe>("/new_phrase/servant/gain_double_source", (msg) =>
        {
            callback?.Invoke(msg);
        }, str => Failcallback?.Invoke()));
    }


}
