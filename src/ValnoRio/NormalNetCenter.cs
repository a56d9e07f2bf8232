/*
 * Singleton that starts NetTools coroutines for the withdrawal and turntable endpoints. Each call
 * passes the caller's action as the success handler. Each failure handler only logs a message and
 * does not call that action.
 */
using ValnoRio;
using UnityEngine;

namespace ValnoRio
{
    public class NormalNetCenter : Single<NormalNetCenter>
    {
        /// <summary>
        /// 发送提现的结果
        /// </summary>
        /// <param name="data"></param>
        /// <param name="action"></param>
        public void PostDeposit(PostDepositData data,System.Action<PostDeposit> action)
        {

            string url = "/new_phrase/withdrawal";
            // PostDepositData serializes to a single number field, e.g. {"number":3}.
            string json = JsonUtility.ToJson(data);
            StartCoroutine(NetTools.HttpPostConnect<PostDeposit>(url, json, action, (str) =>
            {
                Debug.Log("请求上传提现数据失败");
            }));
        }
        /// <summary>
        /// 请求提现数据
        /// </summary>
        /// <param name="action"></param>
        public void GetDeposit(System.Action<GetDepositData> action)
        {
            // Uses the same path as PostDeposit; a GET here reads the list rather than posting a
            // withdrawal.
            string url = "/new_phrase/withdrawal";
            StartCoroutine(NetTools.HttpGetConnect<GetDepositData>(url, action, (str) =>
            {
                Debug.Log("请求提现数据失败");
            }));
        }

        /// <summary>
        /// 请求提现转数据
        /// </summary>
        /// <param name="action"></param>
        public void GetTurnTabData(System.Action<GetTurnTable> action)
        {
            string url = "/new_phrase/luck_draw";
            StartCoroutine(NetTools.HttpGetConnect<GetTurnTable>(url, action, (str) =>
            {
                Debug.Log("请求提现转盘数据失败");
            }));
        }
        /// <summary>
        /// 请求转盘首页数据
        /// </summary>
        public void GetTurnTabPhoneData(System.Action<GetTurnTablePhone> action)
        {

            string url = "/new_phrase/game_idiom";
            StartCoroutine(NetTools.HttpGetConnect<GetTurnTablePhone>(url, action, (str) =>
            {
                Debug.Log("请求提现转盘数据失败");
            }));
        }
        /// <summary>
        /// 请求数据数据
        /// </summary>
        /// <param name="action"></param>
        public void PostTurnTabData(System.Action<PostTurnTable> action)
        {
            string url = "/new_phrase/luck_draw/user_luck_draw";
            // Sends a GET to the user_luck_draw path and parses the reply as PostTurnTable.
            StartCoroutine(NetTools.HttpGetConnect<PostTurnTable>(url, action, (str) =>
            {
                Debug.Log("请求上传转盘数据失败");
            }));
        }
    }
}
