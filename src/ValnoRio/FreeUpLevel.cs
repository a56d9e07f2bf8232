/*
 * Offers a free level-up for one GuidItem. FreeUp stores the item and fills in its current and
 * next level names, sprites and the energy saved. The ad button then levels the stored item and
 * closes the panel. OnEnter must run before FreeUp, since FreeUp reads mCtrl.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System;

namespace ValnoRio
{
    public class FreeUpLevel : BasePanel
    {
        public FreeUpLevel() : base(new UIType("Prefabs/UI/GuideSys/Panel/FreeUplevel"))
        {
        }
        public UIFreeUpLevelCtrl mCtrl;
        public float UpRat = 0.3f;
        GuidItem curitem;
        void Init()
        {
            mCtrl.closebtn.onClick.AddListener(() =>
            {
                Single<PanelMgr>.Instance.RemovePanel(thisPanel);
            });
            mCtrl.adBtn.onClick.AddListener(() =>
            {
                // curitem is set only by FreeUp, and AddLevel runs with its default count.
                curitem.AddLevel();
                Single<PanelMgr>.Instance.RemovePanel(thisPanel);
            });
        }
        public override void OnEnter()
        {
            base.OnEnter();
            mCtrl = ctrl as UIFreeUpLevelCtrl;
            Init();
        }
        public void FreeUp(int lvele, GuidItem item, double spend)
        {
            curitem = item;
            mCtrl.freeUpPanel.SetActive(true);
            // lvele is the current level: with lvele 3 the header reads Lv.4 plus guard 4's name,
            // left shows Lv.3 and right Lv.4.
            mCtrl.leveltexxt.text = "Lv." + (lvele + 1).ToString() + " " + ReadJson.Instance.ReadGuard(lvele + 1).Name;
            mCtrl.SpareEnergyText.text = "节省" + spend + "能量";

            mCtrl.left.text = string.Format("Lv.{0} {1}", lvele, ReadJson.Instance.ReadGuard(lvele).Name);
            mCtrl.right.text = string.Format("Lv.{0} {1}", lvele+1, ReadJson.Instance.ReadGuard(lvele+1).Name);
            mCtrl.leftIma.sprite = Single<UIMGR>.Instance.GetSprites(lvele);
            mCtrl.rightIma.sprite = Single<UIMGR>.Instance.GetSprites(lvele +1);
            Debug.Log("这里需要补充文本显示TODO");

        }
    }
}
