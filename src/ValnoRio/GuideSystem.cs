/*
 * Runs the servant grid screen. Each slot counts as empty while it has a single child, and a
 * placed GuidItem is its second child. OnEnter numbers the slots and clears old items, then asks
 * the server for the saved layout and rebuilds the items from it; it also wires the buttons.
 * Buying and selling both end in GetSlotArray, which reads the twelve slots into PlayerDataInfo,
 * hands the array to EnergySystem and posts it to the server. MaxLevel comes from the server in
 * GetPos and is raised locally by SetMaxLevel, which fires addLevelAction for listeners such as
 * the unlock popup.
 */
using DG.Tweening;
using ValnoRio;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ValnoRio
{
    public class GuideSystem : BasePanel
    {   
        public UIServantCtrl mCtrl;
        public GuideSystem() : base(new UIType("Prefabs/UI/GuideSys/GuidSystem"))
        {
            
        }
        /// <summary>
        /// Holds the level of the servant being bought; BuyGuide writes its id before building the
        /// new item.
        /// </summary>
        private GuideData curPlayerGuideLevel = new GuideData();

        #region   改动
        //定义当前游戏的家丁等级信息
        public event Action addLevelAction;
        /// <summary>
        /// Zero until the first GetPos reply arrives; after that it is the server value, raised by
        /// SetMaxLevel when a higher level shows up.
        /// </summary>
        public int MaxLevel { get; private set; }
        /// <summary>
        /// Set true once OnEnter has rebuilt the grid from the server layout, and false in
        /// ReturnMainPanel; OfflineEarn checks it before asking for the offline reward.
        /// </summary>
        public bool IsOpen = false;
        /// <summary>
        /// True during the countdown started by SetUpspeedTxt; while it is set, the speed-up button
        /// shows a toast instead of opening the energy panel.
        /// </summary>
        bool IsUpspeed = false;
        /// <summary>
        /// Returns 1 while MaxLevel is still 0 and starts a request, so an early caller gets a
        /// usable level and later calls get the server value.
        /// </summary>
        public int GetMaxLev()
        {
            if (MaxLevel == 0)
            {
                RequsetData();
                return 1;
            }
            else
                return MaxLevel;
        }
        /// <summary>
        /// 更新剩余文本
        /// </summary>
        /// <param name="txt"></param>
        public void UpdateRemaint(string txt)
        {
            mCtrl.remainCount.text = txt;
        }
        /// <summary>
        /// 请求数据
        /// </summary>
        /// <param name="action"></param>
        void RequsetData(Action action = null)
        {
            // The remaining-count reply only updates the text; it is separate from the position
            // request, and either reply may arrive first.
            GuideNetCenter.Instance.GetUpSpeedCount(null, msg => { UpdateRemaint(msg.data.ToString()); });
            GetPos(action);
        }
        /// <summary>
        /// Last layout reply from the server; OnEnter's callback reads its list, and the shop
        /// refresh reads servant_level and servant_amount.
        /// </summary>
        GuideList gl = new GuideList();
        /// <summary>
        /// 获得场景家丁的位置信息
        /// </summary>
        public void GetPos(Action action = null)
        {
            GuideNetCenter.Instance.GetGuidePos(glist =>
            {
                gl = glist;
                int maxLevel = 0;
                foreach (var item in glist.data.list)
                {

                    if (item > maxLevel)
                    {
                        maxLevel = item;
                    }
                }
                this.MaxLevel = glist.data.servant_max_level;//启动之后获得当前家丁的最大等级
                // The caller's action runs after MaxLevel is set but before the shop buy button is
                // refreshed below.
                action?.Invoke();
                Debug.Log("当前最大等级家丁：" + this.MaxLevel);
                mCtrl.shopPanel.RefreshBuyBtn(gl.data.servant_level, gl.data.servant_amount);//获得家丁的当前等级，与当前需要的金币，

            });
        }
        #endregion

        /// <summary>
        /// Wires every button on the screen; OnEnter calls it after starting its server requests.
        /// </summary>
        void InitT()
        {
            curPlayerGuideLevel = new GuideData();
            // Listeners are set on every OnEnter, each replacing the last, so a re-entered panel
            // keeps one handler a button.
            mCtrl.backBtn.AddListener(ReturnMainPanel);//返回主界面
            mCtrl.settingTbn.AddListener(() =>
            {
                Single<PanelMgr>.GetInstance().ShowPanel(new SettingPanel(), null);
            });
            mCtrl.trunTableBtn.AddListener(() =>
            {
                Single<PanelMgr>.GetInstance().ShowPanel(new TrunTableSys(), null);
                // The turntable opens first, then this screen closes itself through
                // ReturnMainPanel.
                ReturnMainPanel();
            });
            mCtrl.ShopBtn.AddListener(() => {
                Single<PanelMgr>.GetInstance().ShowPanel(new ShopSystem(), null);
            });//打开商店
            mCtrl.upSpeedBtn.AddListener(() => {
                if (IsUpspeed)
                {
                    UITools.OpenUIFlapScreen("正在加速中哦~");
                }
                else
                    Single<PanelMgr>.GetInstance().ShowPanel(new EarnExtraEnergy(), null);

            });//能量加速
            mCtrl.industyBtn.AddListener(() =>
            {
                Single<PanelMgr>.GetInstance().ShowPanel(new Industy(), null);
            });
            mCtrl.aduioBtn.AddListener(() =>
            {
                // ChangeAudioState returns the sprite for the new audio state, and the button
                // shows it.
                mCtrl.aduioBtn.image.sprite = Single<AudioManger>.Instance.ChangeAudioState();
            });

            mCtrl.tutorialBtn.AddListener(() =>
            {
                Single<PanelMgr>.GetInstance().ShowPanel(new UItutorialPanel(), null);
            });
            mCtrl.taskBtn.AddListener(() =>
            {
                Single<PanelMgr>.GetInstance().ShowPanel(new Task(), null);
            });
        }
        /// <summary>
        /// 刷新UI
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
            // mCtrl must be set before any step below, since all of them use it.
            mCtrl = ctrl as UIServantCtrl;
            Single<EnergySystem>.Instance.OnOpenGuideSys();
            int tt = 0;
            Debug.Log(mCtrl.slotList.Count);
            // Slots are numbered 0, 1, 2 in list order, matching the indexes of the server layout
            // array; a leftover item from an earlier visit (child 1) is destroyed so the layout
            // can be rebuilt.
            foreach (var item in mCtrl.slotList)//遍历格子的盒子
            {
                item.Position = tt;
                tt++;
                if (item.transform.childCount != 1)//如果格子里面的孩子不为1，我们就销毁
                {
                    GameObject.Destroy(item.transform.GetChild(1).gameObject);
                }
            }
            Single<GuideNetCenter>.Instance.GetIndusty((msg) =>
            {
                foreach (var item in msg.data)
                {
                    // Any upgraded industry (status 1) switches the house background.
                    if (item.recieve_status == 1)
                    {
                        ChangeBG();
                    }
                }
            });
            // Runs when the layout reply arrives: entry i of the list is the item id for slot i,
            // and 0 means empty. For example, a list of 3, 0, 5 puts a level-3 item in slot 0 and
            // a level-5 item in slot 2.
            RequsetData(() => {
                //生成当前家丁的总等级信息
                for (int i = 0; i < gl.data.list.Length; i++)
                {
                    if (gl.data.list[i] != 0)
                    {
                        GameObject go = GameObject.Instantiate(mCtrl.guidItem.gameObject);
                        GuideData gdata = new GuideData();
                        gdata.id = gl.data.list[i];
                        go.GetComponent<GuidItem>().GetData(gdata);
                        // Passing false keeps the local transform values, and the position is then
                        // zeroed to centre the item in its slot.
                        go.transform.SetParent(mCtrl.slotList[i].transform, false);
                        go.transform.localPosition = Vector3.zero;
                    }
                }
                IsOpen = true;
                GetSlotArray();
                mCtrl.shopPanel.Refresh();
                Single<EnergySystem>.Instance.CanBuyLevel = gl.data.servant_level;
                Single<EnergySystem>.Instance.CanBuyAmount = gl.data.servant_amount;


            });

            InitT();
        }
        /// <summary>
        /// Starts a 100-second speed-up countdown measured with realtimeSinceStartup, so
        /// Time.timeScale does not affect it.
        /// </summary>
        public void SetUpspeedTxt()
        {
            float curTime = Time.realtimeSinceStartup;
            mCtrl.upspeedIma.gameObject.SetActive(true);
            int time = 100;
            IsUpspeed = true;
            Scheduler.Get(mCtrl, 101, 1, () =>
              {
                  // y is the whole number of seconds elapsed: after 37.6 s, y is 37 and the label
                  // shows 63. From 100 s on, the flag clears, the badge hides and
                  // EnergySystem.ReturnSecond is called.
                  int y = (int)(Time.realtimeSinceStartup - curTime);
                  time = 100 - y;
                  if (y >= 100)
                  {
                      IsUpspeed = false;
                      mCtrl.upspeedIma.gameObject.SetActive(false);
                      mCtrl.upseedTextJiaSu.text = "加速";
                      Single<EnergySystem>.Instance.ReturnSecond();
                  }
                  else
                  {
                      mCtrl.upseedText.text = time.ToString();
                      mCtrl.upseedTextJiaSu.text = "加速中";
                  }
              }).StartScheduler().SetComplate(() => { });
        }
        /// <summary>
        /// Takes the level of a servant that has appeared, raises MaxLevel if the level is higher,
        /// and may then offer a free upgrade.
        /// </summary>
        public void SetMaxLevel(int level, GuidItem item)
        {

            Debug.Log("当前等级：最大等级" + level + "  " + MaxLevel);
            if (level > MaxLevel)
            {

                MaxLevel = level;
                // The buy button moves to four levels below the new maximum. For example, a new
                // MaxLevel of 7 sets level 3, priced from the guard table entry for level 3.
                if (MaxLevel > 4)
                {
                    mCtrl.shopPanel.RefreshBuyBtn(MaxLevel - 4, ReadJson.Instance.ReadGuard(MaxLevel - 4).Price);
                    Single<EnergySystem>.Instance.CanBuyLevel = MaxLevel - 4;
                }
                // UnLockGuide subscribes LevelADdd to addLevelAction when it enters, so it is
                // shown before the invoke below so it can fill in this level.
                Single<PanelMgr>.Instance.ShowPanel<UnLockGuide>();
                addLevelAction?.Invoke();
            }
            // Compared against MaxLevel after any raise above. Level 5 with MaxLevel 7 triggers
            // the free-upgrade query, but a new maximum never does, because then level equals
            // MaxLevel.
            if (level == MaxLevel - 2)
            {
                GuideNetCenter.Instance.GetFreeUp(msg => {
                    if (msg.data.if_free_upgrade)
                    {
                        Single<PanelMgr>.Instance.ShowPanel<FreeUpLevel>();
                        Single<PanelMgr>.Instance.GetPanel<FreeUpLevel>().FreeUp(level, item,msg.data.spend);
                    }
                   
                });
            }
        }//设置当前等级

        #region 游戏逻辑
        /// <summary>
        /// 返回到主界面
        /// </summary>
        private void ReturnMainPanel()
        {
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
            // The level-up popup and the speed-up live on this screen, so they end with it.
            Single<PanelMgr>.GetInstance().RemovePanel<UnLockGuide>();
            Single<EnergySystem>.Instance.ReturnSecond();
            // Cleared here so OfflineEarn stops asking for offline rewards once the screen is
            // closed.
            IsOpen = false;
        }
        /// <summary>
        /// 购买家丁，会产生一个家丁，根apanel进行请求
        /// </summary>
        public void BuyGuide(int id, Action<BuyData> action = null)
        {
            // The empty slot is looked for before the server charges, so with none nothing is
            // bought.
            Slot curSlot = GetSlot();
            if (curSlot == null)
            {
                UITools.OpenUIFlapScreen("当前格子已经满了，请合成");
                return;
            }
            // curSlot is captured before the request and used in the callback, so the new item
            // goes into the slot that was empty when the purchase started.
            Single<EnergySystem>.Instance.BuyGuid(id, msg =>
            {
                Debug.Log("Servant:" + id+ msg.success);

                if (msg.success)
                {
                    // An id of -1 means buy the default level: 1 up to max level 4, otherwise
                    // MaxLevel - 4.
                    if (id == -1)
                    {
                        // For example, MaxLevel 3 buys level 1 and MaxLevel 9 buys level 5.
                        if (MaxLevel <= 4)
                            curPlayerGuideLevel.id = 1;
                        else
                            curPlayerGuideLevel.id = MaxLevel - 4;
                    }
                    else
                        curPlayerGuideLevel.id = id;
                    var tt = GameObject.Instantiate(mCtrl.guidItem.gameObject);
                    tt.GetComponent<GuidItem>().GetData(new GuideData { id = curPlayerGuideLevel.id });
                    tt.transform.SetParent(curSlot.transform, false);
                    tt.transform.localPosition = Vector3.zero;
                    // The new layout is posted before the caller's action runs and before the
                    // price comes off the energy.
                    GetSlotArray();

                    action?.Invoke(msg);
                    // servant_price is negated so the cost is taken off the local energy only
                    // after the server has approved the purchase.
                    Single<EnergySystem>.Instance.ChangeEnergy(-msg.servant_price);
                }
                else
                {
                    Debug.Log("提示工具");
                    UITools.OpenUIFlapScreen("金币不足");
                }
            });
        }

        /// <summary>
        /// 从家丁面板中，点击确认，将槽位的
        /// </summary>
        public void GetSlotArray(Action<int> aaccc = null)
        {
            // Fixed at 12 slots: slotList needs at least 12 entries, and slot i maps to index i of
            // the posted array.
            for (int i = 0; i < 12; i++)
            {
                if (mCtrl.slotList[i].transform.childCount == 1)
                {
                    PlayerDataInfo[i] = 0;
                }
                else
                {

                    PlayerDataInfo[i] = mCtrl.slotList[i].transform.GetChild(1).GetComponent<GuidItem>().guideData.id;
                }
            }
            Single<EnergySystem>.Instance.GuideItemArray = PlayerDataInfo;
            mCtrl.shopPanel.Refresh();
            GuideNetCenter.Instance.PostGuidePos(PlayerDataInfo, aaccc);
        }
        /// <summary>
        /// 卖掉当前的家丁
        /// </summary>
        /// <param name="id"></param>
        /// <param name="guidItem"></param>
        public void Sell(int id, GuidItem guidItem)
        {

            // The first callback handles a successful sale and the second a failure.
            GuideNetCenter.Instance.SellGuide(id, (msg =>
            {
                // msg.data is the energy gained from the sale.
                Single<EnergySystem>.Instance.ChangeEnergy(msg.data);
                GameObject.Destroy(guidItem.gameObject);
                // Destroy only takes effect after the current frame, so the slots are read again
                // after a short scheduled delay, when the sold item no longer counts as a child.
                Scheduler.Get(mCtrl, 1, 0.3f, () => {
                    GetSlotArray();
                }).StartScheduler().SetComplate(() => { });

            }), str =>
            {
                // On failure the item is not destroyed, and ReturnOriPos puts it back.
                guidItem.ReturnOriPos();
                Debug.Log("出售家丁失败");
            });
        }
        /// <summary>
        /// 获得一个空格子
        /// </summary>
        /// <returns></returns>
        public Slot GetSlot()
        {

            // Returns the first slot in list order whose only child is its own, or null when every
            // slot holds an item.
            foreach (Slot slot in mCtrl.slotList)
            {
                if (slot.transform.childCount == 1)
                {
                    return slot;
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 拿到当前格子上面的家丁
        /// </summary>
        int[] PlayerDataInfo = new int[12];
        /// <summary>
        /// 解锁新的家丁的时候，背景改变
        /// </summary>
        public void ChangeBG()
        {
            // Index 1 of SpritesOfBG is the upgraded background, so SpritesOfBG needs at least two
            // entries; OnEnter calls this once for each industry with status 1, and every call
            // sets the same sprite.
            mCtrl.imageHouse.sprite = mCtrl.SpritesOfBG[1];
        }
    }
}
