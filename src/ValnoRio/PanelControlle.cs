/*
 * On Awake, makes shopBtn call OnEnter on the assigned ShopSystem when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class PanelControlle : MonoBehaviour
    {
        public Button shopBtn;
        public ShopSystem shopSys;
        private void Awake()
        {
            shopBtn.onClick.AddListener(shopSys.OnEnter);
        }
    }
}
