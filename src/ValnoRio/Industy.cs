/*
 * Loads the player's industries from the network and shows one animated slot per entry, reusing
 * slots from earlier opens. GetNetData stores the server array and count, then runs a callback.
 * OnInit uses that callback to fill the slots, set their motion distance and speed, and start the
 * first entrance through Handle. Each later Handle call starts the next slot, and index records
 * how far this has got. OnExit and UpHouse reset index to 0, so the next run starts again at the
 * first slot.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ValnoRio
{
    /// <summary>
    /// Industry panel: loads the owned industries, builds a slot for each entry that has none yet,
    /// then starts their entrance animations one per Handle call.
    /// </summary>
    public class Industy : BasePanel , MoveTest
    {

        /// <summary>
        /// Number of industries in the latest server reply; OnInit loops over this many entries.
        /// </summary>
        private int ListCount;

        /// <summary>
        /// Position of the next slot that Handle will start. It is public, so other code can read
        /// or reset it.
        /// </summary>
        public int index;

        public UIIndustCtrl mCtrl = null;
        private IndustyData[] getIndusty = null;
        /// <summary>
        /// Slots built so far. They are kept across opens and only ever added to, never removed.
        /// </summary>
        List<UpGradeMove> moveGo = new List<UpGradeMove>();
        private float speed=1300f;
        private float dis=300;
        public Industy() : base(new UIType("Prefabs/UI/GuideSys/Panel/IndustPanel"))
        {
        }

        public override void OnEnter()
        {
            mCtrl = ctrl as UIIndustCtrl;
            mCtrl.closeHouseBtn.onClick.AddListener(() =>
            {
                UnityEngine.Debug.Log("关闭界面");
                Single<PanelMgr>.Instance.RemovePanel(thisPanel);
            });
            mCtrl.closeBtn.onClick.AddListener(() =>
            {
                Single<PanelMgr>.Instance.RemovePanel(thisPanel);
            });
            OnInit();

        }

        /// <summary>
        /// Switches to the upgrade result view for industry id. It first resets index, then fills
        /// the image and texts from the sprite table and the industry JSON, and finally calls
        /// ChangeBG on the guide system.
        /// </summary>
        public void UpHouse(int id, GuideSystem gs)
        {
            OnExit();
            mCtrl.upHousePanel.gameObject.SetActive(true);
            mCtrl.houseIma.sprite = Single<UIMGR>.Instance.GetSpritesIndusty(id);
            mCtrl.tet1.text = string.Format("产业升级为{0}", ReadJson.Instance.ReadIndusty(id).name);
            mCtrl.tet2.text = string.Format("收益速度+{0}/秒", Single<EnergySystem>.Instance.Numdispose(ReadJson.Instance.ReadIndusty(id).production));
            gs.ChangeBG();
        }


        public void GetNetData(Action action)
        {
            // The reply arrives asynchronously, so callers must do their work inside action rather
            // than after GetNetData returns.
            Single<GuideNetCenter>.Instance.GetIndusty(msg => {
                Debug.Log("当前获得的产业：" + msg.data?.ToString());
                ListCount = msg.data.Length;
                getIndusty = new IndustyData[ListCount];
                getIndusty = msg.data;

                action?.Invoke();
            });
        }
        public void OnInit()
        {
            GetNetData(()=> {
                mCtrl.parent.transform.localPosition = Vector3.zero;
                // A slot is built once for each industry. On later opens the existing moveGo entries
                // are repositioned and replayed with the new data.
                for (int i = 0; i < ListCount; i++)
                {
                    int id = getIndusty[i].industry_id;
                    // A slot is created only when the list is exactly one entry short. For
                    // example, a first open with 3 industries builds 3 slots, and a later open
                    // with 4 reuses those 3 and builds 1 more.
                    if (i == moveGo.Count)
                    {
                        GameObject temp = UnityEngine.Object.Instantiate(mCtrl.prefab);
                        temp.transform.SetParent(mCtrl.parent, false);
                        temp.transform.localPosition = Vector3.zero;
                        moveGo.Add(temp.GetComponent<UpGradeMove>());
                    }
                    moveGo[i].UpMove(id,this);
                    moveGo[i].GetComponent<RefreshIndustySlot>().SetDAta(id, this, getIndusty[i]);
                    moveGo[i].GetComponent<RefreshIndustySlot>().Refresh();
                }

                // SetPos runs on every stored slot, including extra ones left from an earlier,
                // longer list that received no new data in this pass.
                foreach (var item in moveGo)
                {
                   item.SetPos(dis, speed);
                }
                Handle();
            });
        }

        public override void OnExit()
        {
            index = 0;
        }

        public void Handle()
        {

            // Stops at the current industry count, not at moveGo.Count, so slots beyond the
            // current list never animate. With 3 industries, calls start slots 0, 1 and 2, and
            // every later call returns at once.
            if (index >= getIndusty.Length)
            {
                return;
            }
            moveGo[index].Handle();
            index++;
        }
    }
}
