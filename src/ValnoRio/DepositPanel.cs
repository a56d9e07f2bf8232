/*
 * Drives the withdrawal panel. OnEnter takes the controller and fetches withdrawal data, and
 * OnInit runs once that reply arrives. OnInit loads the user profile to show the red-packet
 * balance and wires the close button. It then fetches withdrawal data again and creates one list
 * item per entry. RefreshData fills those items in order and reveals the list.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;

namespace ValnoRio
{
    public class DepositPanel : BasePanel
    {
        public DepositPanel() : base(new UIType("Prefabs/UI/Deposit/Deposit")) { }
        public UIDepositCtrl mCtrl;

        List<DepostItem> depostItems = new List<DepostItem>();
        public override void OnEnter()
        {

            // mCtrl must be set before OnInit runs, because every other method reads its controls
            // through it.
            mCtrl = ctrl as UIDepositCtrl;
            Single<NormalNetCenter>.Instance.GetDeposit((ValnoRio.GetDepositData msg) =>
            {
                OnInit();

            });
        }

        //提现面板的红包卷数量
        public void SetDepositPanelMoneyCount(int count)
        {
            mCtrl.transform.Find("BG/Money").GetComponent<TextMeshProUGUI>().text = string.Format("{0}", count);
        }


        public void RequsetBed()
        {
            Single<CoroutineMgr>.Instance.StartCoroutine(EWorkType.UI,
                                                            NetTools.HttpGetConnect<User>
                                                            ("/new_phrase/game_idiom/user_profile", (User msg) =>
                                                            {

                                                                SetText(msg.data.gold_ingot);
                                                            }));
        }

        void RefreshData(ValnoRio.DepositData[] depositDatas)
        {
            // depositDatas is indexed by the item count, so it needs at least as many entries as
            // depostItems holds; the list grows on every OnInit call.
            for (int i = 0; i < depostItems.Count; i++)
            {
                depostItems[i].SetData(depositDatas[i]);
            }
            mCtrl.contentParent.gameObject.SetActive(true);
        }
        public void Exit()
        {
            Single<PanelMgr>.Instance.RemovePanel(thisPanel);
        }

        public void OnInit()
        {
            RequsetBed();
            mCtrl.closeBtn.onClick.AddListener(Exit);

            Single<NormalNetCenter>.Instance.GetDeposit((ValnoRio.GetDepositData msg) =>
            {
                Debug.Log("请求的提现数据");
                //红包个数
                ValnoRio.DepositData[] datas = msg.data;
                // Each entry gets one instantiated item in the same order, so RefreshData can pair
                // items and data by index.
                for (int i = 0, j = datas.Length; i < j; i++)
                {
                    GameObject obj = GameObject.Instantiate(mCtrl.depItem);
                    depostItems.Add(obj.GetComponent<DepostItem>());
                    // Passing false keeps the prefab's local layout instead of preserving its
                    // world position under the new parent.
                    obj.transform.SetParent(mCtrl.contentParent, false);
                    obj.transform.localScale = Vector3.one;
                }
                RefreshData(datas);
            });
        }
        public void SetText(int count)
        {
            mCtrl.redBagRemain.text = count.ToString();
            // The balance is shown with a yuan estimate at 0.001 per unit, e.g. count 2500 gives
            // 约2.5元.
            mCtrl.redBag2.text = string.Format("约<color=#F74D3E>{0}</color>元", count*0.001f);
        }

    }
}
