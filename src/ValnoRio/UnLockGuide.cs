/*
 * Shows the popup for a newly reached servant level. On entering it subscribes LevelADdd to
 * GuideSystem.addLevelAction and wires the close and ad buttons, and OnExit removes the handler.
 * LevelADdd opens the inner panel and fills it with the level, the name and sprite for MaxLevel
 * from the guard table, and redBagCount from EnergySystem.
 */
using UnityEngine;
using DG.Tweening;
namespace ValnoRio
{
    public class UnLockGuide : BasePanel
    {
        GuideSystem guideSystem;
        public UnityEngine.UI.Image image;
        public UIUnLockGuideCtrl mCtrl;
        public UnLockGuide() : base(new UIType("Prefabs/UI/GuideSys/Panel/UnLockGuide"))
        {

        }
        public override void OnEnter()
        {
            base.OnEnter();
            mCtrl = ctrl as UIUnLockGuideCtrl;
            Start();
            

        }
        private void Start()
        {
            // Kept in a field so that OnExit removes the handler from the same panel it was added
            // to.
            guideSystem = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);          
            // Subscribed on every enter and removed again in OnExit, so LevelADdd runs once.
            guideSystem.addLevelAction += LevelADdd;
            mCtrl.close.AddListener(() => { mCtrl.panel.SetActive(false); }); 
            mCtrl.AdBtn.AddListener(()=> {
                Debug.Log("观看广告");
                Single<GuideNetCenter>.Instance.GetUpGuideRewardPos(true,(GuideUpGrade msg)=> { mCtrl.panel.SetActive(false); Debug.Log("升级广告回调内容,领取家丁升级奖励" + msg.data.reward); } );
            });
        }
        public override void OnExit()
        {
            base.OnExit();
            guideSystem.addLevelAction -= LevelADdd;
        }
        private void LevelADdd()
        {
            mCtrl.panel.SetActive(true);
            // Reads MaxLevel after SetMaxLevel has raised it, so the popup names the new level;
            // level 8, for example, shows Lv.8 with the name of guard entry 8.
            mCtrl.tmpLv.text = "Lv."+ guideSystem.MaxLevel + " " + ReadJson.Instance.ReadGuard(guideSystem.MaxLevel).Name;
            mCtrl.fenHong.text = string.Format("离{0}级分红使者，还差{1}级，昨天分红使者收益{2}/个",1,1,1);
            mCtrl.redBagReward.text = string.Format("恭喜获得{0}红包卷",Single<EnergySystem>.Instance.redBagCount);
            mCtrl.image.sprite = Single<UIMGR>.Instance.GetSprites(guideSystem.MaxLevel);
        }
    }
}
