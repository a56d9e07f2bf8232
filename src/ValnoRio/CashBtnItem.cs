/*
 * Fills one cash-out button item. HandleData stores the given ID, wires the click handler, writes
 * the two fixed labels, shows the first sprite and sets the NoCash state. BtnFunction reads that
 * state and returns early when it is loadCash or successCash.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class CashBtnItem : MonoBehaviour,HandleBtnItemData
    {
        public Button getCashBtn;
        public Text showCashText;
        public Text showCashPackText;
        public Sprite[] sprites;

        private CurInfoState curInfoState;
        private enum CurInfoState
        {
            NoCash, loadCash, successCash
        }
        private int CurBtnID;
        public void HandleData(int ID)
        {
            this.CurBtnID = ID;
            HandleCash();
        }
        private void HandleCash()
        {
            getCashBtn.onClick.AddListener(() =>
            {
                BtnFunction();
            });
            showCashPackText.text = string.Format("消耗{0}红包卷", 1111);
            showCashText.text = string.Format("{0}元", 11111);
            // sprites needs at least one element, because index 0 is read without a check.
            getCashBtn.image.sprite = sprites[0];
            curInfoState = CurInfoState.NoCash;
        }

        private void BtnFunction()
        {
            if (curInfoState == CurInfoState.loadCash)
                return;
            if (curInfoState == CurInfoState.successCash)
                return;
        }
    }
}
