/*
 * Runs the quick-buy bar on the guide screen: current level and name, energy totals, and the buy
 * or recycle button. Start finds the guide system and subscribes ReadData to its level-up event.
 * The button then calls BuyGuide for EnergySystem's next buyable level, and the reply goes to
 * RefreshBuyBtn. curbuyData keeps the last level and price received, so ReadData can redraw the
 * button text after a level change.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class ShopPanel : MonoBehaviour
    {
        public Button buyBtn;
        private GuideSystem guideSystem;
        public TextMeshProUGUI showGuideData;
        public TextMeshProUGUI showGuideData2;
        public TextMeshProUGUI buyBtndata;
        public TextMeshProUGUI BUyOrsellTxt;
        private BuyData curbuyData = new BuyData();
        private int curvbuyLevel;
        /// <summary>
        /// Index 0 is the buy sprite and index 1 the recycle sprite, so the array needs at least
        /// two entries.
        /// </summary>
        public Sprite[] spirets;

        /// <summary>
        /// Turns the button into recycle mode, using the price from the guard JSON for levle.
        /// ReadData switches it back to buy mode.
        /// </summary>
        public void ChangeButIma (int levle)
        {
            buyBtn.image.sprite = spirets[1];
            BUyOrsellTxt.text = "立即回收";
            GuideJson guideJson = ReadJson.Instance.ReadGuard(levle);
            buyBtndata.text = string.Format("回收可获得{0}能量", Single<EnergySystem>.Instance.Numdispose(guideJson.Price));
        }

        private void OnDestroy()
        {
        }

        private void Awake()
        {
        }

        private void Start()
        {
            guideSystem = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            guideSystem.addLevelAction += ReadData;
            buyBtn.onClick.AddListener(() => { guideSystem.BuyGuide(Single<EnergySystem>.Instance.CanBuyLevel, msg => RefreshBuyBtn(msg)); });
        }

        /// <summary>
        /// 快速购买的下个等级
        /// </summary>
        /// <returns></returns>
        private int GetPrice()
        {
            return Single<EnergySystem>.Instance.CanBuyLevel;
        }

        public void SetEne(string all, string sec)
        {
            showGuideData2.text = all + "  " + sec + "/秒";
        }

        public void Refresh()
        {
            // The per-second figure is GetEnergySceondProduction divided by 3 before it is
            // formatted.
            showGuideData2.text = Single<EnergySystem>.Instance.Numdispose(Single<EnergySystem>.Instance.EnergyCount) + "  "
                + (Single<EnergySystem>.Instance.Numdispose(Single<EnergySystem>.Instance.GetEnergySceondProduction()/3)) + "/秒";
            GuideJson guideJson=ReadJson.Instance.ReadGuard(guideSystem.GetMaxLev());
            showGuideData.text =string.Format("当前等级: <color=#F7D307>Lv{0}</color> {1}",guideSystem.MaxLevel, guideJson.Name);
        }

        public void RefreshBuyBtn(BuyData buyData)

        {
            curbuyData = buyData;


            ChangeTxt(buyData.servant_level,buyData.servant_price);
        }

        /// <summary>
        /// Used when only a level and price are known. It updates the cached BuyData in place, so a
        /// later ReadData shows these values.
        /// </summary>
        public void RefreshBuyBtn(int lev, double price)
        {
            curbuyData.servant_level = lev;
            curbuyData.servant_price = price;
            ChangeTxt(lev,price);
        }

        private void ChangeTxt(int lev, double price)
        {
            buyBtndata.text = string.Format("{0}能量 Lv{1}",  Single<EnergySystem>.Instance.Numdispose(price), lev);
        }

        /// <summary>
        /// Called on each level-up. It replaces guideSystem with the panel instance from PanelMgr,
        /// restores buy mode and redraws from the cached price.
        /// </summary>
        public void ReadData()
        {
            guideSystem = Single<PanelMgr>.Instance.GetPanel<GuideSystem>();
            buyBtn.image.sprite = spirets[0];
            GuideJson guideJson = ReadJson.Instance.ReadGuard(guideSystem.GetMaxLev());
            BUyOrsellTxt.text = "快速购买";
            showGuideData.text = "当前等级: " + "Lv" + guideSystem.MaxLevel.ToString() + " " + guideJson.Name;
            ChangeTxt(curbuyData.servant_level, curbuyData.servant_price);
        }
    }
}
