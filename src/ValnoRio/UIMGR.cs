/*
 * Singleton helper for UI lookups. GetSprites loads a role sprite from Resources using the path in
 * the guard table for an id, GetSpritesIndusty loads a home sprite by number, and GetSystem
 * returns the GuideSystem panel from PanelMgr. OnApplicationFocus records in offlineTime how long
 * the app was out of focus.
 */
using UnityEngine;

namespace ValnoRio
{
    public class UIMGR : Single<UIMGR>
    {
        float offlineTime = 0;
        float focusTime = 0;
        /// <summary>
        /// 是否引导
        /// </summary>
        /// <param name="wor"></param>
        public void Guide(Word wor)
        {


        }
        private void OnApplicationFocus(bool focusStatus)
        {
            if (!focusStatus)
            {
                focusTime = Time.realtimeSinceStartup;
            }
            else
            {
                float temp = Time.realtimeSinceStartup;
                // Example: focus lost at 120.0 s and regained at 185.5 s gives an offlineTime of
                // 65.5.
                offlineTime = temp - focusTime;

            }
        }
        private void OnApplicationQuit()
        {
            Debug.Log("玩家离开游戏");
        }
        private void PostTime()
        {
            GuideNetCenter.Instance.PostTime((msg)=> {   }, (str)=>{ Debug.Log("上传离线时间失败"); });
        }
        /// <summary>
        /// 拿到图片
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sprite GetSprites(int id)
        {


            string str=  ReadJson.Instance.ReadGuard(id).Path;
            // The guard table's Path is appended to Art/GuardSystem/Role/, and Resources.Load
            // returns null if no sprite exists at that path.
            return Resources.Load<Sprite>("Art/GuardSystem/Role/"+str);
        }
        /// <summary>
        /// 获得产业的图片
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sprite GetSpritesIndusty(int id)
        {

            // Id 3 loads Art/GuardSystem/Home/Home (3).
            return Resources.Load<Sprite>(string.Format("Art/GuardSystem/Home/Home ({0})",id));

        }
        private void InitDepositPanel()
        {
        }
        private void InitTurnpaenSys()
        {
        }
        public GuideSystem GetSystem(PanelSystem name)
        {
            return Single<PanelMgr>.Instance.GetPanel<GuideSystem>();
        }
        public void SetIndex()
        {
        }
        private void OpenGuidePanel()
        {
        }
    }


}
