/*
 * Wires four buttons once Init is called. UpGradeReward and Industy show their objects and run
 * OnInit on the Task and Industy components found there, and the two close buttons call Task.Exit
 * and Industy.OnExit. GameIdom and LuckDraw get no listener here, and the class never calls Init
 * on its own.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class OtherGame : MonoBehaviour
    {
        /// <summary>
        /// 打开活动界面
        /// </summary>
        public Button UpGradeReward;
        public Button Industy;
        public Button GameIdom;
        public Button LuckDraw;
        public Button closeTask;
        public Button closeIndustry;
        public GameObject task;
        public GameObject industy;
        /// <summary>
        /// 初始化必要内容
        /// </summary>
        public void Init()
        {
            UpGradeReward.onClick.AddListener(() => {
                task.SetActive(true);
                task.GetComponent<Task>().OnInit();
            });
            Industy.onClick.AddListener(()=> {
                industy.SetActive(true);
                industy.GetComponent<Industy>().OnInit();
                });
            closeTask.onClick.AddListener(() => {
                task.GetComponent<Task>().Exit();
            });
            closeIndustry.onClick.AddListener(()=> {
                industy.GetComponent<Industy>().OnExit();
             });
        }
    }
}
