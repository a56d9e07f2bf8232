/*
 * Runs one shop entry for a servant level. SetID stores the ID and ShopData and redraws the entry
 * through RefresUI. A click calls the servant screen's BuyGuide, and after a successful purchase
 * this entry's price and the screen's shop panel are updated from the reply. RefresUI shows the
 * icon plainly when if_purchase is set or the level is 1; otherwise it applies the assigned
 * material and writes the unlock level.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class ShopItem : MonoBehaviour
    {
        public int ID { get; private set; }
        public Button buyBtn;
        public TextMeshProUGUI buyTExt;
        public TextMeshProUGUI levelTExt;
        public UnityEngine.UI.Image imag;
        /// <summary>
        /// Fetched again wherever it is still null, because SetID and Buy may run before Start.
        /// </summary>
        GuideSystem gs;
        public Image mask;
        public Material meterial;
        ShopData shopData;
        private void Start()
        {
            gs = Single<UIMGR>.GetInstance().GetSystem(PanelSystem.guideSystem);
            buyBtn.onClick.AddListener(() => { Buy(); });//当点击时候进行购买
        }
        public void SetID(int id,ShopData data)
        {
            ID = id;
            shopData = data;
            RefresUI();
        }
        public void Buy( )
        {
            if (gs == null)
                gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            // BuyGuide calls this only after the server reports success, while the RefresUI below
            // runs at once with the current shopData.
            gs.BuyGuide(ID, msg =>
            {
                RefreshBuyBtn(msg);
                    Single<PanelMgr>.Instance.GetPanel<GuideSystem>().mCtrl.shopPanel.RefreshBuyBtn(msg);
            });
            RefresUI();
        }
       public void RefreshBuyBtn(BuyData buyData)
        {
           buyTExt.text = Single<EnergySystem>.Instance.Numdispose(buyData.servant_price);
        }
        public void RefresUI()
        {
            if (gs == null)
                gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            levelTExt.text = shopData.servant_level.ToString();
            // The else branch splits in two: level 1 is shown plainly, and any other level keeps
            // its icon with the locked material and writes unlock_level into the mask's first
            // child.
            if (shopData.if_purchase)
            {
                mask.gameObject.SetActive(false);
                imag.sprite = Single<UIMGR>.Instance.GetSprites(ID);
                buyTExt.text = Single<EnergySystem>.Instance.Numdispose( shopData.servant_price);               
                // Clearing the material undoes the locked look set on an earlier refresh.
                imag.material = null;
            }
            else    
            {
                if (!shopData.if_purchase)
                {
                    if (shopData.servant_level == 1)
                    {
                        mask.gameObject.SetActive(false);
                        imag.sprite = Single<UIMGR>.Instance.GetSprites(ID);
                        buyTExt.text = Single<EnergySystem>.Instance.Numdispose(shopData.servant_price);
                        imag.material = null;
                    }
                    else
                    {
                        imag.sprite = Single<UIMGR>.Instance.GetSprites(ID);
                        imag.material = meterial;
                        mask.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = string.Format("Lv.{0}解锁", shopData.unlock_level ); //解锁蒙版上文本
                    }
                }  
            }
        }
    }
}
