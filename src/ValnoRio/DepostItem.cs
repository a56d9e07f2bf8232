/*
 * Shows one withdrawal row. SetData takes a DepositData, chooses the visible button from its
 * state, shows its cost and cash, and records its index. Clicking the second button posts that
 * index to the server.
 */
using UnityEngine;
using TMPro;
using ValnoRio;

namespace ValnoRio
{
    public class DepostItem : MonoBehaviour
    {
        public TextMeshProUGUI redCount;
        public TextMeshProUGUI moneyCount;
        DepositData depositData = new DepositData();
        public UnityEngine.UI.Button[] getRebBtn;

        PostDepositData post = new PostDepositData();
        void Start()
        {
            // post.number is read at click time, so the post carries the index from the most
            // recent SetData.
            getRebBtn[1].onClick.AddListener(() =>
            {
                Single<NormalNetCenter>.Instance.PostDeposit(post, (PostDeposit msg) =>
               {
                   print("收到的红包卷数量" + msg.data.ToString());
               });
            });
        }
        /// <summary>
        /// State 0 or -1 shows button 0, 1 shows button 1, and 2 shows button 3; any other value
        /// leaves every button hidden.
        /// </summary>
        void ChangeBtn(int num)
        {
            for (int i = 0; i < getRebBtn.Length; i++)
            {
                getRebBtn[i].gameObject.SetActive(false);
            }
            if (num == 0)
            {
                getRebBtn[0].gameObject.SetActive(true);
            }
            if (num == 1)
            {
                getRebBtn[1].gameObject.SetActive(true);
            }
            if (num == -1)
            {
                getRebBtn[0].gameObject.SetActive(true);

            }
            if (num == 2)
            {
                getRebBtn[3].gameObject.SetActive(true);

            }


        }
        public void SetData(DepositData depositData)
        {
            this.depositData = depositData;
            ChangeBtn(depositData.state);
            redCount.text = string.Format("消耗<color=#F74D3E>{0}</color>红包卷", depositData.cost);
            float a = (float)depositData.cash;
            // A cash of zero leaves moneyCount's current text as it was.
            if (a != 0)
            {
                moneyCount.text = a.ToString();
            }
            post.number = depositData.index;
        }
    }
}
