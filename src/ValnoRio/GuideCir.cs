/*
 * Places a tutorial highlight between two fixed slots and has GuideController draw a rectangular
 * guide around it. The highlight hides itself when either slot's unit levels up.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class GuideCir : MonoBehaviour
    {
        GuideController guideController;
        Canvas canvas;
        public GameObject game;
        void Start()
        {
            // The paths must exist and each slot's second child must carry a GuidItem, or Start
            // throws.
            Transform slot = GameObject.Find("Canvas/ReadJson/GuidSystem(Clone)/Game/RoleContent/Panel/Slot (4)").transform;
            Transform slot1 = GameObject.Find("Canvas/ReadJson/GuidSystem(Clone)/Game/RoleContent/Panel/Slot (5)").transform;
            slot.GetChild(1).GetComponent<GuidItem>().action += Close;
            slot1.GetChild(1).GetComponent<GuidItem>().action += Close;
            // The highlight sits at the midpoint: slots at x 0 and x 4 place it at x 2.
            game.transform.position = slot.position + (slot1.position - slot.position) / 2;
            canvas = GetComponentInParent<Canvas>();
            guideController = GetComponent<GuideController>();
            guideController.Guide(canvas, game.GetComponent<RectTransform>(), GuideType.Rect, 10, 1);
        }

        void Close()
        {
            gameObject.SetActive(false);
        }
        // Update is called once per frame
        void Update()
        {

        }
    }
}
