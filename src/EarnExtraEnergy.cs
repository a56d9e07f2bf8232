/*
 * Speed-up popup for energy production. On entry it binds the close and ad buttons and asks the
 * server how many daily speed-ups remain, showing that count in its tips text and in the guide
 * panel. The ad button posts a speed-up for the current user. Once the server answers, the local
 * count drops by one, energy production is sped up, the guide panel's texts are refreshed and the
 * popup closes.
 */
using ValnoRio;
using UnityEngine;

public class EarnExtraEnergy : BasePanel
{
    public UIUpSpeedCtrl mCtrl;
    public int useRemainCount;
    private int remainCount;
    private float time = 100f;

    private PostUpSpeed postUpSpeed = new PostUpSpeed();
    public EarnExtraEnergy() : base(new UIType("Prefabs/UI/GuideSys/Panel/UpSpped")) { }

    public override void OnEnter()
    {
        base.OnEnter();
        mCtrl = ctrl as UIUpSpeedCtrl;

        Init();
    }

    void Init()
    {
        mCtrl.closeBTN.onClick.AddListener(() =>
        {
            Close();
        });
        mCtrl.adBtn.onClick.AddListener(ADbutn);
        RequestCount();
    }

    public void Close()
    {

        Single<PanelMgr>.Instance.RemovePanel(thisPanel);
    }

    void RequestCount()
    {
        Single<GuideNetCenter>.Instance.GetUpSpeedCount(postUpSpeed, msg =>
        {
            Debug.Log("请求加速次数:" + msg.data.ToString());
            useRemainCount = msg.data;
            mCtrl.tips.text = "每日限加5次，剩余" + msg.data.ToString() + "次";
            remainCount = msg.data;
            ChangeText(msg.data.ToString());
        });
    }
    void ChangeText(string tt)
    {
        Debug.Log(tt);
        Single<PanelMgr>.Instance.GetPanel<GuideSystem>().UpdateRemaint(tt);
    }

    void ADbutn()
    {
        postUpSpeed.userId = Single<GameManager>.Instance.UID;
        // A zero count from the server stops here with a toast, and nothing is posted.
        if (useRemainCount == 0)
        {
            UITools.OpenUIFlapScreen("今天可用次数不足,请明天再来");
            return;
        }

        Single<GuideNetCenter>.Instance.PostUpSpeed(postUpSpeed, msg =>
        {
            // Pre-decrement, so a count of 3 becomes 2, and 2 is what the guide panel shows.
            int a = --remainCount;
            Debug.Log("请求广告回调接受的次数：" + a.ToString());
            Single<EnergySystem>.Instance.UpSpeedProduction();

            ChangeText(a.ToString());
            Close();
            Single<PanelMgr>.Instance.GetPanel<GuideSystem>().SetUpspeedTxt();
        });
    }

}
