/*
 * Shows the task list panel, whose rows slide up one after another. OnInit fetches the tasks, then
 * creates or reuses one UpGradeMove row for each task and hands it its id and data. It then moves
 * every row below its place with SetPos and starts the first one. Each row calls Handle on this
 * panel when it arrives, which starts the next row until index reaches the task count.
 */
using DG.Tweening;
using DG.Tweening.Core.Easing;
using ValnoRio;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class Task : BasePanel,MoveTest
    {
        public UITaskCtrl mCtrl;
        int ListCount;
        /// <summary>
        /// Rows start dis units below their place and rise at speed units a second, so with 300 and
        /// 1300 a row takes about 0.23 s.
        /// </summary>
        float speed=1300;
        float dis = 300;
        /// <summary>
        /// Index of the next row to animate; Handle advances it and stops once it reaches the task
        /// count.
        /// </summary>
        public int index=0;
        List<UpGradeMove> moveGo = new List<UpGradeMove>();
        GetTask getTask = new GetTask();
        public Task() : base(new UIType("Prefabs/UI/GuideSys/Panel/Task"))
        {

        }
        public override void OnEnter()
        {
            base.OnEnter();
            mCtrl = ctrl as UITaskCtrl;
            OnInit();
            mCtrl.closeBtn.onClick.AddListener(() => { Exit(); });
        }
        /// <summary>
        /// 执行动画表现
        /// </summary>
        public void Handle()
        {
            // Rows left over from an earlier, longer list sit beyond the task count and are never
            // started.
            if (index >= getTask.data.Length)
                return;
            moveGo[index].Handle();
            index++;
        }
        public void GetNetData()
        {

        }
        /// <summary>
        /// 执行
        /// </summary>
        public void OnInit()
        {
          
            Single<GuideNetCenter>.Instance.GetTask((msg) => {
                getTask = msg;
                // A row is built once for each task; later calls reuse them and give them the new data.
                ListCount = getTask.data.Length;//请求的数据进行初始化
                for (int i = 0; i < ListCount; i++)
                {
                    int taskID = getTask.data[i].task_id;//拿到任务的id号
                    if (i == moveGo.Count)
                    {
                        GameObject prefab = GameObject.Instantiate(mCtrl.prefab);//拿到第一个任务预制体
                        prefab.transform.SetParent(mCtrl.parent, false);//放到盒子里
                        prefab.transform.localPosition = Vector3.zero;//调整位置
                        moveGo.Add(prefab.GetComponent<UpGradeMove>());
                    }
                    // UpMove gives the row this panel as its MoveTest, so the row's arrival calls
                    // back into Handle.
                    moveGo[i].UpMove(taskID, this);//调整文本以及spotID
                    moveGo[i].GetComponent<RefreshTask>().SetDAta(taskID, getTask.data[i], this);
                }
               
                  mCtrl.parent.transform.localPosition = Vector3.zero;//图片整体移动到Vector3.zero
                foreach (UpGradeMove item in moveGo)
                {
                    // Every row, including any beyond the current count, is moved back down and
                    // refreshed.
                    item.SetPos(dis, speed);
                    item.GetComponent<RefreshTask>().Refresh();
                }
                // index starts again at the first row, so reopening plays every row.
                index = 0;
                Handle();//播放动画
            });
        }
        private void Awake()
        {

        }
        /// <summary>
        /// 主动删除
        /// </summary>
        public void Exit()
        {
            Single<PanelMgr>.Instance.RemovePanel(thisPanel);
        }
    }
}
