/*
 * Runs one draggable merge unit. After a random delay, a coroutine pulses the unit every
 * production interval and adds its production to the shared energy. GetData and AddLevel set the
 * level id and production from the guard table. Dragging lifts the unit out of its slot and makes
 * it follow the pointer. Dropping sells it on the shop, moves it into an empty slot, swaps it with
 * a unit of another level, or merges it into a unit of the same level. AddLevel raises action,
 * plays a slide animation, and reports the new level to the guide system.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UnityEngine.EventSystems;

namespace ValnoRio
{
    public class GuidItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public Image guidIma;
        public TextMeshProUGUI textmeshProdution;
        Transform parent;
        public GuideData guideData;
        public TextMeshProUGUI text;

        Vector3 scale = new Vector3(1.2f, 1.2f, 1);
        TextMoveUp uop;

        double curProduct;
        GuideSystem gs;
        /// <summary>
        /// Slot position captured at drag start, used to sell from that slot.
        /// </summary>
        int posi;
        /// <summary>
        /// Raised at the start of every AddLevel that passes the top-level check, before the id
        /// changes.
        /// </summary>
        public event Action action;
        private void Awake()
        {
            uop = transform.Find("GameObject/Move").GetComponent<TextMoveUp>();
            // A default GuideData keeps guideData non-null before GetData assigns real data.
            guideData = new GuideData();

        }

        void Start()
        {
            gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            StartCoroutine(GetPrice());
        }
        private IEnumerator GetPrice()
        {

            // A random delay of up to two seconds staggers the units so they do not pulse in step.
            float time = UnityEngine.Random.Range(0f, 2f);
            yield return new WaitForSeconds(
               time
                );
            float scaleTime = 0.1f;
            while (true)
            {
                // The interval is read each cycle. With an interval of 1 the loop waits 0.9,
                // starts a 0.2 grow, waits 0.1, then shrinks over 0.1, giving one payout per
                // second.
                float intervalTime = Single<EnergySystem>.Instance.produtInterval;
                yield return new WaitForSeconds(intervalTime- scaleTime);
                transform.DOScale(scale, 0.2f).OnComplete(() =>
                {

                });
                yield return new WaitForSeconds(scaleTime);
                uop.Mvoe();
                // The grow tween still runs; it is stopped so the shrink alone sets the scale.
                transform.DOKill();
                transform.DOScale(Vector3.one, scaleTime);
                // curProduct is read at each payout, so a level-up changes the amount from the
                // next cycle on.
                textmeshProdution.text = "+" + Single<EnergySystem>.Instance.Numdispose(curProduct);
                Single<EnergySystem>.Instance.ChangeEnergy(curProduct);
            }




        }

        public void GetData(GuideData data)
        {
            this.guideData = data;
            curProduct = ReadJson.Instance.ReadGuard(guideData.id).production;
            RefreshUI();
        }
        void RefreshUI()
        {
            text.text = this.guideData.id.ToString();
            guidIma.sprite = Single<UIMGR>.Instance.GetSprites(this.guideData.id);
        }

        public void AddLevel(int count = 0)
        {
            // The top id is info.Count-1: with 10 entries id 9 is the top, and a further call
            // shows the max-level message without raising action.
            if (this.guideData.id >= ReadJson.Instance.GuideJson.info.Count-1)
            {
                UITools.OpenUIFlapScreen("当前已经满级");
                return;
            }
            action?.Invoke();
            this.guideData.id++;

            GuideSystem gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
            
            curProduct = ReadJson.Instance.ReadGuard(guideData.id).production;
            GameObject left = transform.Find("Left").gameObject;
            GameObject right = transform.Find("Right").gameObject;
            left.gameObject.SetActive(true);
            float tim = 0.3f;

            // The left copy shows the previous level's sprite labelled with the new id while it
            // slides.
            left.GetComponent<Image>().sprite = Single<UIMGR>.Instance.GetSprites(this.guideData.id - 1);
            left.transform.Find("IM/TE").GetComponent<TextMeshProUGUI>().text = this.guideData.id.ToString();

            // The left copy moves one world unit right and back over 0.3s each. Only at the end is
            // it hidden, the main sprite refreshed and the slot array rebuilt.
            left.transform.DOMoveX(left.transform.position.x + 1, tim).OnComplete(() =>
            {
                left.transform.DOMoveX(left.transform.position.x - 1, tim).OnComplete(() =>
                {
                    left.gameObject.SetActive(false);
                    RefreshUI();
                    UnityEngine.Debug.Log(this.guideData.id.ToString() + "  ------------- " + gs.MaxLevel.ToString());

                    Single<PanelMgr>.Instance.GetPanel<GuideSystem>().GetSlotArray();
                });
            });
            // The right copy mirrors the motion in the opposite direction and triggers nothing
            // when done.
            right.transform.DOMoveX(right.transform.position.x - 1, tim).OnComplete(() =>
            {
                right.transform.DOMoveX(right.transform.position.x + 1, tim).OnComplete(() =>
                {

                });
            });
            // The max level is reported at once, before either animation finishes.
            gs.SetMaxLevel(guideData.id, this);

        }
        #region 
        public void OnBeginDrag(PointerEventData eventData)
        {
            
            posi = transform.parent.GetComponent<Slot>().Position;
            parent = transform.parent;
            // The unit moves three levels up the hierarchy out of its slot. Its raycast is
            // switched off so the drop raycast hits whatever lies beneath it, not the unit itself.
            transform.SetParent(transform.parent.parent.parent, false);
            GetComponent<Image>().raycastTarget = false;

        }

        public void OnDrag(PointerEventData eventData)
        {
            // The shop button image is updated for this unit's id on every drag frame.
            Single<PanelMgr>.Instance.GetPanel<GuideSystem>().mCtrl.shopPanel.ChangeButIma(guideData.id);

            Vector3 worldPoint;
            // The pointer's screen position is projected onto the unit's RectTransform plane using
            // the camera of the entered object.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out worldPoint);
            GetComponent<RectTransform>().position = worldPoint;
        }
        /// <summary>
        /// Restores the parent saved at drag start, re-centres the unit and turns its raycast back
        /// on.
        /// </summary>
        public void ReturnOriPos()
        {
            transform.SetParent(parent, false);
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;
            GetComponent<Image>().raycastTarget = true;
        }
        public void OnEndDrag(PointerEventData eventData)
        {
            Single<PanelMgr>.Instance.GetPanel<GuideSystem>().mCtrl.shopPanel.ReadData();
            //判空

            if (eventData.pointerCurrentRaycast.gameObject == null 
                || (!eventData.pointerCurrentRaycast.gameObject.CompareTag("Slot")
                && !eventData.pointerCurrentRaycast.gameObject.CompareTag("Grid")))
            {
                // A drop on the shop sells by slot position and then still returns the unit to its
                // slot. Any other target, or none, only returns it.
                if (eventData.pointerCurrentRaycast.gameObject != null)
                {
                    if (eventData.pointerCurrentRaycast.gameObject.CompareTag("Shop"))
                    {

                        Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem).Sell(posi, this);
                    }
                }
                ReturnOriPos();

                return;

            }
            if (eventData.pointerCurrentRaycast.gameObject.CompareTag("Slot"))
            {

                // A drop on an empty slot takes that slot and rebuilds the slot array.
                transform.SetParent(eventData.pointerCurrentRaycast.gameObject.transform, false);
                transform.localPosition = Vector3.zero;
                transform.localScale = Vector3.one;
                GetComponent<Image>().raycastTarget = true;
                Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem).GetSlotArray();
                return;
            }
            if (eventData.pointerCurrentRaycast.gameObject.CompareTag("Grid"))
            {
                // Only a merge at the top level is refused; a different level still swaps below.
                if(this.guideData.id >= ReadJson.Instance.GuideJson.info.Count-1
                    && eventData.pointerCurrentRaycast.gameObject.GetComponent<GuidItem>().guideData.id == this.guideData.id)
                {
                    transform.SetParent(parent, false);
                    transform.localPosition = Vector3.zero;
                    transform.localScale = Vector3.one;
                    GetComponent<Image>().raycastTarget = true;
                    UITools.OpenUIFlapScreen("当前已经满级");
                    return;
                }
                if (eventData.pointerCurrentRaycast.gameObject.GetComponent<GuidItem>().guideData.id != this.guideData.id)
                {
                    // For a swap, this unit takes the target's slot and the target moves into the
                    // slot saved at drag start.
                    GameObject guideItem = eventData.pointerCurrentRaycast.gameObject;
                    Transform originalParent = eventData.pointerCurrentRaycast.gameObject.transform.parent;
                    transform.SetParent(originalParent, false);
                    transform.localPosition = Vector3.zero;
                    transform.localScale = Vector3.one;
                    GetComponent<Image>().raycastTarget = true;
                    guideItem.transform.SetParent(parent, false);
                    guideItem.transform.localPosition = Vector3.zero;
                    guideItem.transform.localScale = Vector3.one;
                }
                else//这里进行升级
                {
                    GuideSystem gs = Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem);
                    // For a merge this unit is destroyed, and the target levels up inside the
                    // callback that GetSlotArray hands a count to.
                    Destroy(this.gameObject);
                    GameObject obj = eventData.pointerCurrentRaycast.gameObject;
                    GuidItem item = obj.GetComponent<GuidItem>();
                    gs.GetSlotArray((int count)=> {
                        Debug.Log("测试升级成功没有");
                        item.AddLevel(count);
                    });


                    return;

                }
                // Reached only after a swap, so the slot array reflects the exchanged positions.
                Single<UIMGR>.Instance.GetSystem(PanelSystem.guideSystem).GetSlotArray();
            }

        }
        #endregion
    }
}
