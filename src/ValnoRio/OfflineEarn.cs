/*
 * Shows the offline-earnings popup. OnEnter gives the controller OnApplicationPause as its pause
 * callback and wires the close and ad buttons. A true argument posts the time to the server; a
 * later false argument arriving more than time seconds after it flags a reward. If the servant
 * screen is open, it then fetches the reward and shows the amount. OpenPanelAndRefresh shows the
 * popup while a reward is still flagged.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using ValnoRio;
using System;
using UnityEngine;
using UnityEngine.UI;
using static GuideNetCenter;

namespace ValnoRio
{
    public class OfflineEarn : BasePanel
    {
        public UIOfflineEarnCtrl mCtrl;
        private string str;
        /// <summary>
        /// Least number of seconds between a true and the following false pause argument for a
        /// reward to count.
        /// </summary>
        public float time;
        bool isHaveReward = false;
        /// <summary>
        /// isFocus and focusTime hold the previous pause argument and when it came, so each call is
        /// compared against the one before.
        /// </summary>
        bool isFocus = false;
        float focusTime = 0;
        GuideSystem guideSystem;
        public OfflineEarn() : base(new UIType("Prefabs/UI/GuideSys/Panel/OfflineEarning"))
        {

        }
        public override void OnEnter()
        {
            base.OnEnter();
            mCtrl = ctrl as UIOfflineEarnCtrl;
            mCtrl.onApplicationPause = OnApplicationPause;
            Start();
        }
        private void Start()
        {
            guideSystem = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            // Closing also clears the pending reward, so OpenPanelAndRefresh will not reopen the
            // popup.
            mCtrl.closebtn.onClick.AddListener(() => { mCtrl.offlinePanel.gameObject.SetActive(false); isHaveReward = false; });
            mCtrl.ADButton.onClick.AddListener(() => { ADBTn(); });
            mCtrl.adBtn.onClick.AddListener(() => {
              //看广告，，成功，领取
              Single<GuideNetCenter>.Instance.PostTimeRewardDouble(msg => {
                  UITools.OpenUIFlapScreen("领取成功"); },()=> { Debug.Log("上传时间失败"); });
          });
        }
        private void ADBTn()
        {
            Debug.Log("观看广告");
            isHaveReward = false;

        }
        private void OnApplicationQuit()
        {
         
        }
        /// <summary>
        /// 刷新当前出挂机奖励界面的数值
        /// </summary>
        public void OpenPanelAndRefresh()
        {
            if (isHaveReward)
            {
                isHaveReward = false;
                mCtrl.offlinePanel.gameObject.SetActive(true);
                
            }
        }
        /// <summary>
        /// 判断再后台存活了多长时间
        /// </summary>
        /// <param name="_focus"></param>
        private void OnApplicationPause(bool _focus)
        {
            if (_focus)
            {
                Single<GuideNetCenter>.Instance.PostTime(msg => {

                },str => { Debug.Log("上传时间失败"); });
            }
            // Example: with time 60, true at 100 s and then false at 250 s gives 150 > 60, so the
            // reward is flagged. Two false calls in a row never count, because isFocus must be
            // true.
            if (!_focus && isFocus && Time.realtimeSinceStartup - focusTime > time)
            {
                isHaveReward = true;
                if (guideSystem.IsOpen)
                {
                    Single<GuideNetCenter>.Instance.GetTimeReward((msg) => {
                        // The amount is shown only when the reply's if_double is set; Numdispose
                        // formats the number for display.
                        if (msg.if_double)
                        {
                            string source= Single<EnergySystem>.Instance.Numdispose(msg.source);
                            mCtrl.textRefresh.text = string.Format("恭喜你获得{0}能量", source);
                            mCtrl.offlinePanel.gameObject.SetActive(true);

                        }
                    }, () => { Debug.Log("上传时间失败"); });
                }
                
            }
            // Stored after every call, whichever branch ran, so the next call measures from this
            // one.
            focusTime = Time.realtimeSinceStartup;
            isFocus = _focus;
        }
    }
}
