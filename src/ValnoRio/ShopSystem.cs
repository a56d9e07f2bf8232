/*
 * Opens the shop panel: requests shop data, builds one ShopItem slot per entry and slides the
 * panel in while the backdrop fades. OnEnter calls Init, which starts the request, the tweens and
 * a Scheduler job that runs TT. The data callback sets the quick-buy price on the guide system's
 * ShopPanel and enables closing. Close fades out, slides down, switches TT's state to down and
 * then removes the panel.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class ShopSystem : BasePanel
    {
        /// <summary>
        /// 面板类型
        /// </summary>
        private enum PanelType {
            /// <summary>
            /// TT moves the panel upward until it reaches y 0.
            /// </summary>
            up,
            /// <summary>
            /// TT moves the panel downward until y -1000, then hides it.
            /// </summary>
            down,
            quiet
        }
        public UIShopSystemCtrl mCtrl = null;

        [Header("Slot")] private Vector3 topPos;
        private Vector3 downPos;


        /// <summary>
        /// 数据
        /// </summary>
        private PanelType panelType;
        private GuideShop shopdata;
        /// <summary>
        /// Set to true only when shop data arrives; until then Close does nothing.
        /// </summary>
        private bool isClose;
        private float OpenTime = .5f;
        private float cloTime = .2f;
        private Dictionary<int, ShopItem> shopItemlist = new Dictionary<int, ShopItem>();
        public ShopSystem() : base(new UIType("Prefabs/UI/GuideSys/Panel/ShopPanel"))
        {
        }

        public override void OnEnter()
        {
            mCtrl = ctrl as UIShopSystemCtrl;
            Init();
      
         
        }
        void Start()
        {
           
        }

        private void CreatSlop()
        {
            Single<GuideNetCenter>.Instance.GetShopData(msg => {
                isClose = true;
                shopItemlist.Clear();
                buy.servant_level = Single<EnergySystem>.Instance.CanBuyLevel;
                // This assumes the reply is ordered by level, starting at level 1. For example,
                // CanBuyLevel 3 reads msg.data[2]. A level of 0 or a level above the reply's
                // length would index outside the array.
                buy.servant_price = msg.data[buy.servant_level- 1].servant_price ;
                Single<PanelMgr>.Instance.GetPanel<GuideSystem>().mCtrl.shopPanel.RefreshBuyBtn(buy);
                //创建CreatItem
                for (int i = msg.data.Length, j = 0; j < i; j++)
                {
                    ShopData data = msg.data[j];
                    GameObject slot = GameObject.Instantiate(mCtrl.shopItem.gameObject);
                    slot.transform.SetParent(mCtrl.parent, false);
                    slot.transform.localScale = Vector3.one;
                    slot.transform.localPosition = Vector3.zero;
                    int id = data.servant_level;
                    slot.GetComponent<ShopItem>().SetID(id, data);
                    // A slot is created for every entry. If two entries share a servant_level,
                    // only the first is kept in the dictionary.
                    if (!shopItemlist.ContainsKey(id))
                    {
                        shopItemlist.Add(id, slot.GetComponent<ShopItem>());
                    }
                }
            });
        }
        /// <summary>
        /// One step of the manual slide, registered with the Scheduler. The step size is
        /// Time.deltaTime times the speed, and each limit snaps or hides the panel and then returns
        /// it to quiet.
        /// </summary>
        void TT() {
            Debug.Log("Test");
            if (panelType != PanelType.quiet)
            {
                if (panelType == PanelType.up)
                {
                    mCtrl.shopMove.transform.localPosition += new Vector3(0, Time.deltaTime * upSpeed);
                    if (mCtrl.shopMove.transform.localPosition.y >= 0)
                    {
                        mCtrl.shopMove.transform.localPosition =  Vector3.zero;

                        panelType = PanelType.quiet;

                    }
                }

                if (panelType == PanelType.down)
                {
                    mCtrl.shopMove.transform.localPosition -= new Vector3(0, Time.deltaTime * downSpeed);
                    if (mCtrl.shopMove.transform.localPosition.y <=-1000)
                    {
                        mCtrl.Shoppanel.SetActive(false);
                        panelType = PanelType.quiet;

                    }
                }
            }

          
        }
        float upSpeed = 5;
        float downSpeed = 5;
        BuyData buy = new BuyData();
        public void Init()
        {
            CreatSlop();
            mCtrl.textall.text = Single<EnergySystem>.Instance.Numdispose(Single<EnergySystem>.Instance.EnergyCount);
            mCtrl.content.transform.localPosition = Vector3.zero;
            // The fade and the DOTween move start together and both take OpenTime seconds.
            mCtrl.bgMove.DOFade(0.5f, OpenTime);

            panelType = PanelType.up;
            mCtrl.close.onClick.AddListener(()=> {
                Close();
            });
            mCtrl.shopMove.transform.DOLocalMoveY(0,OpenTime);
            // TT starts in the up state set above and runs through the Scheduler alongside the
            // DOTween move.
            Scheduler.Get(mCtrl, 100, 0.1f, TT);

        }

        public void Close()
        {
            if (!isClose)
            {
                return;
            }
            mCtrl.bgMove.DOFade(0, cloTime);
            // The panel is removed only after the slide-down tween finishes, so the state change
            // and RemovePanel happen in the tween's completion callback.
            mCtrl.shopMove.transform.DOLocalMoveY(-100, cloTime).OnComplete(()=> {
                panelType = PanelType.down;
                Single<PanelMgr>.Instance.RemovePanel(thisPanel);
            });
        }
        

    }
}
