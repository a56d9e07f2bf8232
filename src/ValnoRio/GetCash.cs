/*
 * Spawns cash-out button items on Start. Init clones the cashBtnItem prefab listLength times (set
 * to one), parents each clone under parent, and passes its loop index to HandleData through the
 * HandleBtnItemData interface.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class GetCash : MonoBehaviour
    {
        private int listLength;
        [Header("Get Cash Item")]
        public CashBtnItem cashBtnItem;
        public Transform parent;
       
        private void Init()
        {
            listLength = 1;
            for (int i = 0; i < listLength; i++)
            {
                var tt= GameObject.Instantiate(cashBtnItem.gameObject);
                tt.transform.SetParent(parent);
                tt.GetComponent<HandleBtnItemData>().HandleData(i);
            }
        }
        private void Start()
        {
            Init();
        }
        private void Update()
        {
            
        }
    }
}
