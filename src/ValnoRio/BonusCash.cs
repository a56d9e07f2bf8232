/*
 * Whenever the object is enabled, its Image fades from a low alpha to a higher one over a second,
 * and the cash panel bounces. The panel snaps to scaleRate, eases to scaleRateback over timepanel,
 * then settles to unit scale over timepanelback.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

namespace ValnoRio
{
    public class BonusCash : MonoBehaviour
    {
        Image image;
        private float startAl = 0.1f;
        private float endAlfa = 0.8f;
        public float durationTime = 0.4f;
        public Vector3 scaleRateback = new Vector3(1.1f, 1.1f, 0f);
        public float timepanel = 0.5f;
        public float timepanelback = 0.1f;
        [Header("弹跳面板")]
        public GameObject cashPanel;
        public Vector3 scaleRate;
        void Awake()
        {
            image = GetComponent<Image>();
        }
        private void OnEnable()
        {
            // A zero-duration fade sets the starting alpha, so every enable replays from the same
            // value.
            image.DOFade(startAl, 0f);
            image.DOFade(endAlfa, 1f);
            //弹窗弹跳
            cashPanel.transform.DOScale(scaleRate, 0f);
            cashPanel.transform.DOScale(scaleRateback, timepanel).SetEase(Ease.InCubic).OnComplete(() => {
                //面板缩放
                cashPanel.transform.DOScale(1f, timepanelback);
            });
        }
    }

}
