/*
 * Shows tutorial panels from guideance. On Start the first panel opens only while the current
 * level is at most 1. Close hides that panel and shows a floating message.
 */
using UnityEngine;

namespace ValnoRio
{
    public class Guidance : MonoBehaviour
    {
        public GameObject moneyUi;
        GameObject originTr;
        public GameObject[] guideance;
        [Header("GuidePanelOne")]
        GameObject[] oneTrans;
        public bool isGuidance = true;
        public bool isGuidanceGuide = true;

        private void Start()
        {
            if (Single<GameManager>.Instance.CurrentLevel > 1)
            {
                isGuidance = false;
            }
            OpenGuide(0);

        }
        public void OpenGuide(int id)
        {
            // Only panel 0 is gated by isGuidance; any other id always opens.
            if (id == 0 && !isGuidance)
                return;
            guideance[id].SetActive(true);
            // Moving this object to the last sibling draws it above its siblings.
            transform.SetAsLastSibling();
        }
        public void Close()
        {
            //关闭物体
            guideance[0].SetActive(false);
            UITools.OpenUIFlapScreen("接下俩就看你自己发挥了");
        }

        void GuideOne()
        {

        }
        void OpenOne()
        {


        }
        void OpenTwo()
        {
        }
        void OpenThree()
        {
        }
    }
}
