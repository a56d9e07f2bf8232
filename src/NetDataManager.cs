/*
 * Holds the client's request and response shapes and the singleton that drives the login and
 * profile flow over NetTools coroutines. Init fills the shared httpHeaderDic with product,
 * channel, version and JSON content type; a successful login adds userId and Authorization to it,
 * and every later request sends whatever the dictionary holds when its coroutine runs. Login
 * success switches the state machine to Game, whose entry calls GetUserConfig; RespondUserStatus
 * then sets level progress and cost rules and swaps the splash for the main panel. A failed login
 * shows a retry panel that calls LoginRequset again.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

#region 登录信息模块
public class LoginRequest
{
    /// <summary>
    ///     1, "产品ID"
    /// </summary>
    public int product_id;
    /// <summary>
    ///     1, "给客户端分配的uid"
    /// </summary>
    public int uid;
    /// <summary>
    ///     "", "渠道openid"
    /// </summary>
    public string openid;
    /// <summary>
    ///     0, "oaid"
    /// </summary>
    public string oaid;
    /// <summary>
    ///     0, "昵称"
    /// </summary>
    public string nickname;
    /// <summary>
    ///     "", "头像"
    /// </summary>
    public string headimgurl;

    public override string ToString()
    {
        return
            $"product_id :{product_id} \\n uid:{uid} \\n openid : {openid} \\n oaid:{oaid} \\n nickname:{nickname} \\n headimgurl:{headimgurl} ";
    }
}

public class LoginResponse
{
    /// <summary>
    ///     1, "UID"
    /// </summary>
    public int uid;
    /// <summary>
    ///     0, "关卡信息"
    /// </summary>
    public int stage_num;
    /// <summary>
    ///     1, "等级"
    /// </summary>
    public int level;
    /// <summary>
    ///     "", "渠道"
    /// </summary>
    public string source;
    /// <summary>
    ///     0, "金币"
    /// </summary>
    public int golden;
    /// <summary>
    ///     "", "头像"
    /// </summary>
    public string avatar;
    /// <summary>
    ///     false, "是否绑定微信 true 已绑定 false未绑定"
    /// </summary>
    public bool bound;
    /// <summary>
    ///     "", "结果"
    /// </summary>
    public string access_token;
}

#endregion

#region  用户信息模块
public class UserInfo
{
}

public class PlayerInfo
{
    //用于记录玩家是否需要扣除体力
    public int openStage;
}

public class AppConfig
{
    /// <summary>
    /// Sent as header values by Init; versions is read from Application.version when NetDataManager
    /// constructs this object.
    /// </summary>
    public string productId = "10005";
    public string channel = "toutiao";
    public string versions = Application.version;
}

#endregion

#region static

//静态数据传输包
public class GameConfigRequset
{
    //配置表名
    public string table_name;
}

//回答时间间隔配置表
public class CAnswerConfig
{
    //AnswerConfig: List<ConfigUnit> ; //内部结构如下↓↓↓↓↓↓↓↓↓
    public List<ConfigUnit> AnswerConfig;

    /// <summary>
    /// One entry of the answer-interval table; LitJson fills these public fields by name from the
    /// data field of the config reply.
    /// </summary>
    public class ConfigUnit
    {
        public string iword;
        public int answer_id;
        public int answer;
        public int idiom_id;
        public int iright;
    }
}

public class CLevelUnlockConfig
{
    //"level_id": 1,
    //    "level": 0,
    //    "type": "免费金币",
    //    "desc": "开启你的有趣之旅，锻炼大脑",
    //    "icon": "png"
    public List<ConfigUnit> LevelUnlockConfig;

    /// <summary>
    /// One entry of the level-unlock table, mapped from the server JSON by field name.
    /// </summary>
    public class ConfigUnit
    {
        public int level_id;
        public int level;
        public string type;
        public string desc;
        public string icon;
    }
}

#endregion

#region get power

public class QuirePowerResponse
{
    /// <summary>
    ///     4540, "距离上次获得体力的时间　单位：秒"
    /// </summary>
    public int next_live_time;
    /// <summary>
    ///     0, "体力数值"
    /// </summary>
    public int lives;
    /// <summary>
    ///     false, "是否免费领取"
    /// </summary>
    public bool whether_free;
    /// <summary>
    ///     0, "观看视频的次数"
    /// </summary>
    public int frequency;
}

#endregion

#region 获取关卡配置

/// <summary>
/// Filled by LitJson from the data field of the stage-rule reply; idiom_arr and hide_arr arrive as
/// plain strings.
/// </summary>
public class StageInfo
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

#endregion

#region //!-加载体力

public class GetFreePowerRequest
{
    /// <summary>
    ///     1, "１没有获得　２获得体力奖励　３视频获得体力"
    /// </summary>
    public int type;
}

public class GetFreePowerResponse
{
    /// <summary>
    ///     4541, "距离下次时获取到免费体力的倒计时时间（秒）"
    /// </summary>
    public int next_live_time;
    /// <summary>
    ///     1, "体力数"
    /// </summary>
    public int lives;
    /// <summary>
    ///     2, "领取体力接受类型"
    /// </summary>
    public int type;
    /// <summary>
    ///     true, "是否成功"
    /// </summary>
    public bool result;
}

#endregion

public class NetDataManager : SingletonTemplate<NetDataManager>
{
    /// <summary>
    /// Filled field by field by Splash after the SDK login and posted as it stands by LoginRequset.
    /// </summary>
    public LoginRequest loginRequest = new LoginRequest();
    /// <summary>
    /// Sent as request headers by every NetTools call; Dictionary.Add throws on a repeated key, so
    /// Init must run only once per instance.
    /// </summary>
    public Dictionary<string, string> httpHeaderDic = new Dictionary<string, string>();
    private readonly AppConfig appConfig = new AppConfig();
    /// <summary>
    /// Set by RespondUserStatus; OnQuirePowerResponse writes into it, so the profile must arrive
    /// before the power reply.
    /// </summary>
    public UserData user;
    public LoginResponse loginInfo;
    public QuirePowerResponse powerInfo;

    public override void Init()
    {
        base.Init();

        httpHeaderDic.Add("productId", appConfig.productId);
        httpHeaderDic.Add("channel", appConfig.channel);
        httpHeaderDic.Add("versions", appConfig.versions);
        httpHeaderDic.Add("Content-Type", "application/json");
    }

    public void GetUserConfig()
    {
        // The Ex variant unwraps the status/data envelope; RespondUserStatus runs only when status
        // is 200.
        CoroutineMgr.Instance.StartCoroutine(EWorkType.Net,
            NetTools.HttpGetConnectEx<UserData>("/new_phrase/game_idiom/user_profile", RespondUserStatus));
    }

    public void LoginRequset()
    {
        var request = loginRequest;
        Debug.Log("登录信息：" + request.ToString());
        // OnLoginFail runs for transport errors and empty bodies; a non-200 status is instead
        // broadcast on EventManager.OnNetProtocolError.
        CoroutineMgr.Instance.StartCoroutine(EWorkType.Net, NetTools.HttpPostConnectEx<LoginRequest, LoginResponse>(
            "/new_phrase/wechat_user", request, OnLoginResponse, OnLoginFail));
    }
    
    public void GetPower()
    {
        CoroutineMgr.Instance.StartCoroutine(EWorkType.Net, NetTools.HttpGetConnectEx<QuirePowerResponse>(
            "/new_phrase/live_power",  OnQuirePowerResponse));
    }

   private void OnQuirePowerResponse(QuirePowerResponse response)
   {
       // Copies lives and the countdown to the next free life into the cached profile, which must
       // already be set.
       powerInfo = response;
       user.power_live = response.lives;
       user.time_end = response.next_live_time;
   }

    private void RespondUserStatus(UserData user)
    {
        Debug.Log(" 获取人物配置成功 ");
        // The parameter shadows the user field, so the profile is stored through the singleton
        // instance.
        SingletonTemplate<NetDataManager>.Instance.user = user;
        Single<GameManager>.Instance.CurrentLevel = user.stage_num;
        // Example: stage_num 5 with state true unlocks level 5 and charges no stamina; with state
        // false, UnLockLevel becomes 4 and isCostPhysical is true.
        if (user.state)
        {
            Single<GameManager>.Instance.UnLockLevel = Single<GameManager>.Instance.CurrentLevel;
        }
        else
        {
            Single<GameManager>.Instance.UnLockLevel = Single<GameManager>.Instance.CurrentLevel - 1;
        }

        //体力花费管理
        SingletonTemplate<DataManager>.Instance.isCostPhysical = !user.state;

        // 打开游戏界面
        Single<PanelMgr>.Instance.ShowPanel(new MainPanel());
        // Removed after MainPanel is shown, so the main panel is up before the splash goes.
        Single<PanelMgr>.Instance.RemovePanel<UISplashPanel>();
    }


    void OnLoginResponse(LoginResponse response)
    {
        //打开主界面面板
        UITools.OpenUIFlapScreen(" 登录成功！");
        SingletonTemplate<NetDataManager>.Instance.loginInfo = response;
        Debug.Log("response.uid:" + response.uid);
        // The branch tests only userId and relies on Authorization being added together with it,
        // so a repeated login overwrites both instead of throwing on Add.
        if (SingletonTemplate<NetDataManager>.Instance.httpHeaderDic.ContainsKey("userId"))
        {
            SingletonTemplate<NetDataManager>.Instance.httpHeaderDic["userId"] = response.uid.ToString();
            SingletonTemplate<NetDataManager>.Instance.httpHeaderDic["Authorization"] = response.access_token;
        }
        else
        {
            SingletonTemplate<NetDataManager>.Instance.httpHeaderDic.Add("userId", response.uid.ToString());
            SingletonTemplate<NetDataManager>.Instance.httpHeaderDic.Add("Authorization", response.access_token);
        }

        // Switching to Game runs its OnEnter, which requests the user profile with the new headers
        // in place.
        SingletonTemplate<StateMachine>.Instance.ChangeState<Game>();
    }


    void OnLoginFail(string str)
    {
        //登录失败
        UITools.OpenUIFlapScreen(" 登录失败！error ：" + str);
        // The retry callback reposts the same loginRequest, so a failed login can be retried any
        // number of times.
        Single<PanelMgr>.Instance
            .ShowPanel<UINetConnectFailPanel>(new UINetConnectFailPanelParam(() => { LoginRequset(); }));
    }


    #region 配置获取

    public void GetGameConfig()
    {
        // Both tables use the same endpoint and differ only in table_name; the two coroutines run
        // independently, so their replies can arrive in either order.
        var request = new GameConfigRequset();
        request.table_name = "AnswerConfig"; //回答时间配置
        CoroutineMgr.Instance.StartCoroutine(EWorkType.Net, NetTools
            .HttpPostConnectEx<GameConfigRequset, CAnswerConfig>("/api/backend/game_config_messages/gain_rules",
                request, OnGameConfigResponse));

        var request2 = new GameConfigRequset();
        request2.table_name = "LevelUnlockConfig"; //关卡开启奖励配置
        CoroutineMgr.Instance.StartCoroutine(EWorkType.Net, NetTools
            .HttpPostConnectEx<GameConfigRequset, CLevelUnlockConfig>("/api/backend/game_config_messages/gain_rules",
                request2, OnLevelUnlockConfigResponse));
    }

    public void GetStageInfo(System.Action<StageInfo> callback)
    {
        // Passes the caller's callback straight through; it runs only on a 200 status.
        CoroutineMgr.Instance.StartCoroutine(EWorkType.Net,
            NetTools.HttpGetConnectEx<StageInfo>("/new_phrase/game_idiom/new_stage_rule", callback));
    }

    #endregion

    #region 获取体力

    public void GetFreePower(int type, System.Action<GetFreePowerResponse> callback)
    {
        // Posts to the same path GetPower reads with GET; the caller receives the updated lives
        // and countdown.
        var request = new GetFreePowerRequest();
        // 刷新类型，1没有获得　２获得体力奖励　３视频获得体力
        request.type = type;
        CoroutineMgr.Instance.StartCoroutine(EWorkType.Net, NetTools
            .HttpPostConnectEx<GetFreePowerRequest, GetFreePowerResponse>(
                "/new_phrase/live_power", request, callback));
    }

    #endregion

    public void OnGameConfigResponse(CAnswerConfig configResponse)
    {
        Debug.Log("configResponse :" + configResponse.AnswerConfig);
    }

    public void OnLevelUnlockConfigResponse(CLevelUnlockConfig levelUnlockConfig)
    {
        Debug.Log("levelUnlockConfig :" + levelUnlockConfig.LevelUnlockConfig);
    }

    public void NetTest()
    {
         
    }
}
