/*
 * Runs a timed tap-the-falling-packet minigame in a panel built from the RedPacketGamePanel
 * prefab. OnEnter takes the UIBonusRainyCtrl and wires the buttons. The start button hides the
 * cover and plays a 3-2-1 countdown, after which StartGame spawns RainyItem drops through one
 * scheduler and drains the slider through another. Each tapped drop calls AddCount. When the
 * slider scheduler completes it opens the common cash ad panel, whose finish event closes this
 * panel through Exit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections;
using TMPro;

public class BonusRainy : BasePanel
{
    public UIBonusRainyCtrl mCtrl;

    /// <summary>
    /// Score shown in mCtrl.text, raised only by AddCount.
    /// </summary>
    int count = 0;
    float time = 5;

    int itemCount = 25;

    public BonusRainy() : base(new UIType("Prefabs/UI/BonusRainy/RedPacketGamePanel"))
    {

    }

    public override void OnEnter()
    {
        base.OnEnter();
        // Must run before Start, which reads mCtrl for every button it wires.
        mCtrl = ctrl as UIBonusRainyCtrl;

        Start();
    }

    public void Exit()
    {
        // Serves both the close button and the OnCommonCashPanelOver listener, so finishing the
        // cash ad panel also closes this minigame.
        Single<PanelMgr>.Instance.RemovePanel(this.thisPanel);
    }

    public override void OnExit()
    {
        base.OnExit();
        EventManager.OnCommonCashPanelOver.RemoveListener(Exit);
    }

    private void Start()
    {
        // Closes this panel when the shared cash panel finishes; OnExit removes the listener.
        EventManager.OnCommonCashPanelOver.AddEventListener(Exit);

        // Starting only plays the countdown; the game itself begins when SetText's last tween
        // completes.
        mCtrl.startBtn.onClick.AddListener(() =>
        {
            SetText();

            mCtrl.hidepanel.gameObject.SetActive(false);
        });

        mCtrl.closeBtn.onClick.AddListener(() =>
        {
            Exit();
        });
    }

    private void CreatItem()
    {
        itemCount--;
        GameObject itemObj = GameObject.Instantiate(mCtrl.item);
        // Integer Random.Range excludes the upper bound, so with three anchors the index is 0, 1
        // or 2; mCtrl.point must not be empty, or the lookup throws.
        int index = UnityEngine.Random.Range(0, mCtrl.point.Length);
        // Parenting with worldPositionStays false and zeroing localPosition places the drop
        // exactly on the anchor, from where RainyItem.Update moves it down.
        itemObj.transform.SetParent(mCtrl.point[index],false);
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.GetComponent<RainyItem>().SetData(this, mCtrl.point[index]);
    }

    public void AddCount()
    {
        // Each tapped drop is worth 1000, so three taps show 3000.
        count += 1000;
        mCtrl.text.text = count.ToString();
    }

    IEnumerator Creat()
    {
        CreatItem();
        while (itemCount>0)
        {
            yield return new WaitForSeconds(0.25f);
            CreatItem();
        }
    }

    IEnumerator SliderSet()
    {
        for (float i=1;i>0.1f;i-= 0.2f)
        {
            mCtrl.slider.value = i;
            yield return new WaitForSeconds(1);
        }
        Debug.Log("打开广告");
        Exit();
    }

    public void StartGame()
    {
        // Relies on the prefab's sibling order: child 0 is shown and child 1 hidden.
        mCtrl.transform.GetChild(0).gameObject.SetActive(true);
        mCtrl.transform.GetChild(1).gameObject.SetActive(false);

        // Spawns one drop per tick; the completion callback only logs.
        Scheduler.Get(mCtrl, 22,0.3f,()=> 
        {
            CreatItem();

                }).StartScheduler().SetComplate(() => {
                    Debug.Log("红包雨结束");
                });


        // Each tick lowers timeTemp by one and sets the slider to timeTemp/5, so the first tick
        // shows 4/5 = 0.8 and the fifth shows 0.
        int timeTemp = 5;
        Scheduler.Get(mCtrl, timeTemp, 1, () =>
        {
            timeTemp--;
            Debug.Log(timeTemp);
            mCtrl.slider.value = timeTemp/5f;

        }).StartScheduler().SetComplate(() =>
        {
            // The panel is configured through GetPanel, so ShowPanel must register it first.
            Single<PanelMgr>.Instance.ShowPanel(new UICommonCashADPanel(), null);
            Single<PanelMgr>.Instance.GetPanel<UICommonCashADPanel>().SetState();
        });

    }

    public void SetText()
    {
        // Needs a GrabRedPacketPanel/Time child under the control's transform.
        mCtrl.transform.Find("GrabRedPacketPanel/Time").gameObject.SetActive(true);

        mCtrl.timetext.gameObject.SetActive(true);
        mCtrl.timetext.text = 3 + "";

        // Each digit restarts at full scale because the previous tween left the text at 0.6; three
        // one-second tweens make the countdown last about three seconds.
        mCtrl.timetext.transform.transform.localScale = Vector3.one;
        mCtrl.timetext.transform.DOScale(new Vector3(0.6f,0.6f), 1)
            .OnComplete(() =>
            {
                mCtrl.timetext.text = 2 + "";
                mCtrl.timetext.transform.transform.localScale = Vector3.one;
                mCtrl.timetext.transform.DOScale(new Vector3(0.6f, 0.6f), 1)
                 .OnComplete(() =>
                 {
                     mCtrl.timetext.text = 1 + "";
                     mCtrl.timetext.transform.transform.localScale = Vector3.one;
                     mCtrl.timetext.transform.DOScale(new Vector3(0.6f, 0.6f), 1)
                      .OnComplete(() =>
                      {
                          mCtrl.timetext.gameObject.SetActive(false);

                          mCtrl.GrabRedPacketPanel.gameObject.SetActive(false);
                          StartGame();
                      });
                 });
            });
    }

}
