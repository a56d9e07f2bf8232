/*
 * Runs the lucky-wheel panel. OnEnter calls the base OnEnter, casts the controller, wires the
 * buttons through Start and then loads data through OnOpen. The rotate button posts a draw
 * request. The reply's item type is turned into a wheel slot index, passed to the controller's
 * StartTurnWheel together with the reply and the TurnTabPrecess component, and the remaining-draw
 * count is updated. OnOpen fills two progress grids and the draw count from a second request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

namespace ValnoRio
{
    public class TrunTableSys : BasePanel
    {

        public UITurnTableCtrl mCtrl = null;
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        float isAng = 0;
        public TrunTableSys() : base(new UIType("Prefabs/UI/TrunTable/UITurnTable"))
        {
        }

        public override void OnEnter()
        {
            base.OnEnter();
            mCtrl = ctrl as UITurnTableCtrl;
            Start();
            OnOpen();

        }

        /// <summary>
        /// This is a plain method called from OnEnter. Calling it again would add the listeners a
        /// second time.
        /// </summary>
        void Start()
        {
          

            mCtrl.closeBtn.onClick.AddListener(() =>
            {
                Single<PanelMgr>.Instance.RemovePanel(thisPanel);
            });
            mCtrl.rotateBtn.onClick.AddListener(() =>
            {
                Single<NormalNetCenter>.Instance.PostTurnTabData(msg => {

                    Debug.Log(" 收到的道具ID" + msg.data.type_id.ToString());
                    int postID=msg.data.type_id;
                    int backLev=0;
                    // The type ids are mapped to a wheel slot index. Several ids share a slot, and
                    // any id that is not listed keeps the default of 0.
                    switch (postID)
                    {
                        case 101:
                            backLev = 0;
                            break;
                        case 106:
                            backLev = 0;
                            break;
                        case 103:
                            backLev = 2;
                            break;
                        case 107:
                            backLev = 2;
                            break;
                        case 105:
                            backLev = 1;
                            break;
                        case 108:
                            backLev = 1;

                            break;
                        case 102:
                            backLev = 7;
                            break;
                        case 104:
                            backLev = 5;
                            break;
                    }
                    mCtrl.contro.StartTurnWheel(backLev, msg.data, mCtrl.GetComponent<TurnTabPrecess>());
                    SetTextMeshBtn(msg.data.surplus_quantity);
                });
            });
        }

        public void OnOpen()
        {
            mCtrl.transform.GetChild(0).gameObject.SetActive(true);

            mCtrl.title.text = "抽20个碎片 赢华为Mate30";
            // This request's reply is ignored. The display is filled only from the phone-data
            // request below.
            Single<NormalNetCenter>.Instance.GetTurnTabData(msg => {
            });
            Single<NormalNetCenter>.Instance.GetTurnTabPhoneData(msg =>
            {
                mCtrl.phoneNum = msg.data.phone;
                mCtrl.moneyNum = msg.data.card;
                mCtrl.GetComponent<TurnTabPrecess>().SetTextNum(this);
                RefreshGridSlider(mCtrl.grid1, msg.data.phone);
                RefreshGridSlider(mCtrl.grid2, msg.data.card);
                RefreshGrid(mCtrl.grid1, "", "","本期活动时间:" + msg.data.data_start + "-" + msg.data.data_end);
                RefreshGrid(mCtrl.grid2, "", "", "本期活动时间:" + msg.data.data_start + "-" + msg.data.data_end);
                // 转盘剩余次数
                mCtrl.rotateBtn.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "抽奖\n" + msg.data.luck_draw.ToString () + "/30";
            });
        }

        /// <summary>
        /// 设置按钮剩余次数
        /// </summary>
        /// <param name="count"></param>
        void SetTextMeshBtn(int count)
        {
            mCtrl.LotteryTxt.text = string.Format("抽奖\n{0}/30", count);
        }


        /// <summary>
        /// tit and cont are not used; only the Date child's text is set.
        /// </summary>
        void RefreshGrid(GameObject grid,string tit, string cont, string date)
        {
            grid.transform.Find("Date").GetComponent<TextMeshProUGUI>().text = date;
        }


        /// <summary>
        /// Progress is shown against a fixed target of 20. For example, tit 5 gives a slider value
        /// of 0.25 and the text "5/20".
        /// </summary>
        void RefreshGridSlider(GameObject grid, float tit)
        {
            grid.transform.Find("Slider").GetComponent<Slider>().value = (float)tit / 20;

            grid.transform.Find("Slider/Rate").GetComponent<TextMeshProUGUI>().text = tit + "/" + 20;
        }


    }
}
