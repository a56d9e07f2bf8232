/*
 * Shows one task row: its required level, the player's progress toward it, and a claim button.
 * SetDAta stores the task data and the owning Task, and Refresh then draws the row from the guide
 * system's current maximum level. The "NoDone" child button posts the task ID through a reused
 * PostTaskData object. When the reward reply arrives, it calls Exit on the owning Task.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace ValnoRio
{
    public class RefreshTask : MonoBehaviour
    {
        public TextMeshProUGUI level, slideTxt;
        public Slider slide;
        private GuideSystem gs;
        public int ID;
        Task taskSys;
        TaskState taskState;
        public Button unLockBtn;
        TaskData taskData;
        private enum TaskState
        {
            isDoneLindqu,
            noDoneGet,
            Lock
        }

        void Start()
        {
            taskState = TaskState.Lock;
            gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            unLockBtn.onClick.AddListener(() => {
                taskState = TaskState.isDoneLindqu;
                print("看广告");
            });

            unLockBtn.transform.Find("NoDone").GetComponent<Button>().onClick.AddListener(()=> {
                print("看广告");
                // The same PostTaskData instance is reused, so task_id is overwritten before every
                // post.
                postTaskData.task_id = ID;
                Single<GuideNetCenter>.Instance.PostTask(postTaskData, msg => {
                    Debug.Log("任务回调奖励:" + msg.data.reward.ToString());
                    taskSys.Exit();
                });
            });
        }

        PostTaskData postTaskData = new PostTaskData();

        /// <summary>
        /// 创建数据
        /// </summary>
        /// <param name="id">管理ID</param>
        public void SetDAta(int id, TaskData td, Task task)
        {
            ID = id;
            taskData = td;
            taskSys = task;
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()

        {
            if (gs==null)
            {
                gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            }
            int lev = gs.MaxLevel;
            int taskLev = taskData.servant_level;
            // Any non-zero receive status turns on the "End" child. A status of 0 leaves it as it
            // is.
            if (taskData.recieve_status != 0)
            {
                //灰色的解锁
                GameObject gef = unLockBtn.transform.Find("End").gameObject;
                
                gef.SetActive(true);
            }
            level.text = string.Format("{0}级可领",taskData.servant_level);
            int the = gs.GetMaxLev();
            // The shown progress is capped at the required level. For example, max level 7 against
            // a requirement of 5 shows "5/5".
            if (the >= taskLev)
            {
                the = taskLev;
            }
            slideTxt.text = string.Format("{0}/{1}",the,taskData.servant_level);
            // This value is not capped. In the same 7/5 case it is 1.4, and the Slider clamps it
            // to its maximum.
            float gd = gs.GetMaxLev() / (float)taskData.servant_level;
            slide.value = gd;

        }

    }
}
