/*
 * Builds the settings pop-up from the widgets held by UISettingPanelCtrl. On enter it fills in the
 * version and user id, wires each button to its action, and asks the platform SDK for the user
 * agreement and privacy policy links, which arrive later through a callback and are kept in two
 * fields for the link buttons. Account removal and help both go through the SDK with a failure
 * callback that shows a short on-screen message.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class SettingPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/Setting/SettingPanel";

    //界面控制器
    private UISettingPanelCtrl m_Ctrl;
    private string userUrl;
    private string privacyUrl;
    public SettingPanel() : base(new UIType(path)) { }
    public override void OnEnter()
    {
        base.OnEnter();
        // The panel's ctrl must be a UISettingPanelCtrl; with any other type the cast gives null
        // and the next line throws.
        m_Ctrl = ctrl as UISettingPanelCtrl;

        //注册关闭按钮
        this.RegisterCloseBtn(m_Ctrl.Close_button);
        m_Ctrl.tmpVersion.text = "当前版本:" + Application.version;
        m_Ctrl.tmpUid.text = SingletonTemplate<NetDataManager>.Instance.loginInfo.uid.ToString();
        m_Ctrl.GamePlay_button.onClick.AddListener(() => {

            Single<PanelMgr>.GetInstance().ShowPanel(new GamePlayPanel());
        });

        m_Ctrl.saveBtn.onClick.AddListener(() =>
        {
            // The copied value comes from GameManager.UID, while the label above shows
            // loginInfo.uid from NetDataManager.
            GUIUtility.systemCopyBuffer = Single<GameManager>.Instance.UID.ToString(); //复制编号的方法
            UITools.OpenUIFlapScreen("内容已复制到当前剪贴板"); //自造的提示
        });

        m_Ctrl.Voice_button.onClick.AddListener(() =>
        {
            // The button's sprite is replaced with whatever ChangeAudioState returns.
            m_Ctrl.Voice_button.GetComponent<Image>().sprite = Single<AudioManger>.Instance.ChangeAudioState();
        });
        //SDK注销帐号
        m_Ctrl.Logout_button.onClick.AddListener(() => {
            SingletonTemplate<PRITEVIKNative>.Instance.cancleAccount(SingletonTemplate<Activity>.Instance, true, false,
           SingletonTemplate<SdkLocalCacal>.Instance.GetSdkData().id, SingletonTemplate<SdkLocalCacal>.Instance.GetSdkData().access_token, new CancleAccountCompleteCallBack(OnCancleAccountSuccessCallBack, CancleAccountFailCallBack));
        });
        m_Ctrl.Feedback_button.onClick.AddListener(OnClickFeedback);
        SingletonTemplate<PRITEVIKNative>.Instance.getUserAgreementUrl(
SingletonTemplate<Activity>.Instance,
SingletonMono<SdkMain>.Instance.sdkConfig.product_id,
new NotificationCallBack((scb) =>
{
    // These run only when the SDK reports success; the link buttons open whatever values are held
    // at the moment of the click.
    userUrl = scb.Call<string>("get", "user_agreement_url");
    privacyUrl = scb.Call<string>("get", "privacy_policy_url");
}, (fcb) =>
{
})
);
        m_Ctrl.Privacypolicy_button.onClick.AddListener(() => { Application.OpenURL(privacyUrl); });
        m_Ctrl.Useragreement_button.onClick.AddListener(() => { Application.OpenURL(userUrl); });

        Image popUp = this.UITool.GetOrAddComponentInChildren<Image>("Board");
        PopUpWindows.PopUp(popUp);
       
    }
    /// <summary>
    /// 帐号注销成功的回调函数
    /// </summary>
    private void OnCancleAccountSuccessCallBack()
    {
    }

    private void CancleAccountFailCallBack()
    {
        UITools.OpenUIFlapScreen("注销失败!");
    }
    private void OnClickFeedback()
    {
        Debug.Log(" SdkLocalCacal.Instance.GetSdkData().id:" + SingletonTemplate<SdkLocalCacal>.Instance.GetSdkData().id);
        //帮助与反馈
        SingletonTemplate<PRITEVIKNative>.Instance.help(SingletonTemplate<Activity>.Instance,false,true,
            SingletonTemplate<NetDataManager>.Instance.loginInfo.uid.ToString(), new HelpCompleteCallBack(null, () =>
            {
                UITools.OpenUIFlapScreen("帮助与反馈打开失败!");
            }));
    }
    private void ShowPrivacypolicy()
    {
        
    }
}
