/*
 * Login session and profile fields that SdkLocalCacal saves to PlayerPrefs as JSON; a fresh
 * instance has loginType 0 and stage 1.
 */
using LitJson;
using UnityEngine;
[SerializeField]
public class SdkDataSet
{


    public string id;
    public string access_token;
    public string main_product_id;
    public string main_product_name;
    public string product_id;
    public string product_name;
    public string headimgurl;
    public string nickname;
    public bool real_name_authenticated;

    /// <summary>
    /// 登录方式 0未登录 1微信 2一键 3游客
    /// </summary>
    public int loginType;

    public int stage = 1;
}
