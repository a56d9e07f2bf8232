/*
 * An asset, created from the Assets/SdkConfig menu, that holds string IDs, a server URL, a product
 * ID and name, and a channel for the native SDK calls. SdkMain loads it from Resources under the
 * name SdkConfig.
 */
using UnityEngine;
using DG.Tweening.Core.Easing;
[CreateAssetMenu(menuName = "Assets/SdkConfig")]
public class SdkConfig : ScriptableObject
{
    [Header("数盟APPID")]
    public string SmAppId;
    [Header("微信APPID")]
    public string WxAppId;
    [Header("数数APPID")]
    public string TaAppId;
    [Header("数数服务端URL")]
    public string TaServerUrl;

    [Header("GromoreAPPID")]
    public string GromoreAppId;

    [Header("穿山甲归因")]
    public string AppLogAppId;

    [Header("友盟APPID")]
    public string UmengAppId;

    [Header("buyLyAPPID")]
    public string BuglyAppId;

    [Header("项目ID")]
    public string product_id;

    [Header("项目名字")]
    public string product_name;

    [Header("项目渠道")]
    public string channel;
}
