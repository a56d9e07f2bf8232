// Stand-in for the risk-control / sign-in / ad SDK's entry class com.example.HGRiskControlSystemCenter.
// Every call is kept in Calls and printed; it succeeds at once and answers through the game's proxy
// by the callback's method name.
// One tourist account per run; it reports real_name_authenticated once authentication succeeded.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Android
{
    [JavaClass("com.example.HGRiskControlSystemCenter")]
    public class HGRiskControlSystemCenter
    {
        public const string AccountId = "10001";
        public static bool RealNameAuthenticated;
        public static readonly List<(string Method, object[] Args)> Calls = new List<(string, object[])>();
        public static readonly List<(string Name, JSONObject Properties)> Tracked = new List<(string, JSONObject)>();
        public static (string Id, string Token) LastCancel;

        static readonly HGRiskControlSystemCenter instance = new HGRiskControlSystemCenter();
        static readonly Dictionary<string, AndroidJavaProxy> adCallBacks = new Dictionary<string, AndroidJavaProxy>();

        public static HGRiskControlSystemCenter getInstance() => instance;

        static void Log(string method, params object[] args)
        {
            lock (Calls) Calls.Add((method, args));
            Debug.Log($"SDK {method}({string.Join(", ", args)})");
        }

        static void Answer(AndroidJavaProxy callBack, string method, params object[] args) => callBack?.Invoke(method, args);

        static JSONObject Account(string productId) => new JSONObject().put("data", JsonConvert.SerializeObject(new
        {
            id = AccountId, access_token = "token-" + AccountId,
            main_product_id = productId, main_product_name = "product " + productId,
            product_id = productId, product_name = "product " + productId,
            headimgurl = "", nickname = "游客" + AccountId, openid = "openid-" + AccountId, oaid = ShuziMain.QueryId,
            real_name_authenticated = RealNameAuthenticated,
        }));

        // Account

        public void init3rdSdk(object context, string projectId, string channel, AndroidJavaProxy callBack)
        {
            Log(nameof(init3rdSdk), projectId, channel);
            Answer(callBack, "onInitSuccess", ShuziMain.QueryId);
        }

        public void init(object context, string uid, AndroidJavaProxy callBack)
        {
            Log(nameof(init), uid);
            Answer(callBack, "HGRiskControlSystemSuccess");
        }

        public void U3DUserDialog(object context, string productId) => Log(nameof(U3DUserDialog), productId);

        public void touristLogin(object context, string productId, string channel, string version, string queryId, AndroidJavaProxy callBack)
        {
            Log(nameof(touristLogin), productId, channel, version, queryId);
            Answer(callBack, "onSuccess", Account(productId));
        }

        public void vchatLogin(object context, string wxAppId, string productId, string channel, string version, string queryId, AndroidJavaProxy callBack)
        {
            Log(nameof(vchatLogin), wxAppId, productId, channel, version, queryId);
            Answer(callBack, "onSuccess", Account(productId));
        }

        // jsonData: a JSON string or a JSONObject.
        public void authentication(object context, bool var1, bool var2, object jsonData, AndroidJavaProxy callBack)
        {
            Log(nameof(authentication), var1, var2, jsonData);
            RealNameAuthenticated = true;
            Answer(callBack, "AuthenticationSuccess", 0);
        }

        public void antiAddiction(object context, bool var1, bool var2, AndroidJavaProxy callBack)
        {
            Log(nameof(antiAddiction), var1, var2);
            Answer(callBack, "AntiAddictionInitSuccess");
        }

        public void aboutUs(object context, bool var1, bool var2, string var3, AndroidJavaProxy callBack)
        {
            Log(nameof(aboutUs), var1, var2, var3);
            Answer(callBack, "AboutUsSuccess");
        }

        public void bindPhone(object context, bool var1, bool var2, string var3, AndroidJavaProxy callBack)
        {
            Log(nameof(bindPhone), var1, var2, var3);
            Answer(callBack, "BindPhoneSuccess");
        }

        public void help(object context, bool var1, bool var2, string uid, AndroidJavaProxy callBack)
        {
            Log(nameof(help), var1, var2, uid);
            Answer(callBack, "HelpSuccess");
        }

        public void cancleAccount(object context, bool var1, bool var2, string id, string token, AndroidJavaProxy callBack)
        {
            Log(nameof(cancleAccount), var1, var2, id, token);
            LastCancel = (id, token);
            Answer(callBack, "CancleAccountSuccess");
        }

        public void equipmentJudgment(object context, string queryId, bool var1, AndroidJavaProxy callBack)
        {
            Log(nameof(equipmentJudgment), queryId, var1);
            Answer(callBack, "allowLogin", 0);
            Answer(callBack, "allowWatchAd", 0);
        }

        // request: the withdrawal as JSON text or a JSONObject; the answer carries it back.
        public void vchatWithdrawal(object context, object request, AndroidJavaProxy callBack)
        {
            Log(nameof(vchatWithdrawal), request);
            Answer(callBack, "onSuccess", request as JSONObject ?? new JSONObject().put("data", request));
        }

        public void getUserAgreementUrl(object context, string productId, AndroidJavaProxy callBack)
        {
            Log(nameof(getUserAgreementUrl), productId);
            Answer(callBack, "onSuccess", new JSONObject()
                .put("user_agreement_url", "https://example.com/user_agreement?product_id=" + productId)
                .put("privacy_policy_url", "https://example.com/privacy_policy?product_id=" + productId));
        }

        // Analytics

        public void SSTrack(string name, object properties)
        {
            lock (Tracked) Tracked.Add((name, properties as JSONObject));
        }

        // Ads: loading an ad space runs load -> show -> reward -> dismiss; a click or close of that
        // ad position later answers through the same callback.

        public void gromoreLoadAdSpace(string adId, string adType, string adScenesName, string adposName, AndroidJavaProxy callBack)
        {
            Log(nameof(gromoreLoadAdSpace), adId, adType, adScenesName, adposName);
            adCallBacks[adId] = callBack;
            var info = new JSONObject().put("ad_id", adId).put("ad_type", adType)
                .put("ad_scenes_name", adScenesName).put("adpos_name", adposName);
            Answer(callBack, "onAdLoadSuccess");
            Answer(callBack, "onAdShow", info);
            Answer(callBack, "onRewardVerify", info);
            Answer(callBack, "onAdDismiss", adId);
        }

        public void gromoreLoadAdContent(string adId, string adType, string adposName, string adPosType, string adPosTypeName, string adStyle, string codeId) =>
            Log(nameof(gromoreLoadAdContent), adId, adType, adposName, adPosType, adPosTypeName, adStyle, codeId);

        public void gromoreLoadAdContent(string adId, string adType, string adposName, string adPosType, string adPosTypeName, string adStyle, int widthDp, int heightDp) =>
            Log(nameof(gromoreLoadAdContent), adId, adType, adposName, adPosType, adPosTypeName, adStyle, widthDp, heightDp);

        // root: the FrameLayout from AdManagerHelper, or null (interstitial).
        public void gromoreAdShow(string adposId, string adType, string adPosType, string adPosTypeName, string adTypeName, string adStyle, object root) =>
            Log(nameof(gromoreAdShow), adposId, adType, adPosType, adPosTypeName, adTypeName, adStyle, root);

        public void gromoreAdClick(string adposId, string adType, string adPosType, string adPosTypeName)
        {
            Log(nameof(gromoreAdClick), adposId, adType, adPosType, adPosTypeName);
            Answer(adCallBacks.GetValueOrDefault(adposId), "onAdClicked");
        }

        public void gromoreAdClose(string adposId, string adType)
        {
            Log(nameof(gromoreAdClose), adposId, adType);
            Answer(adCallBacks.GetValueOrDefault(adposId), "onAdDismiss", adposId);
        }
    }
}
