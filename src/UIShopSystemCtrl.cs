/*
 * Holds the shop panel, its moving board and background, the close button, the total-coins text,
 * and the ShopItem slot template with its parent and content objects.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ValnoRio;

public class UIShopSystemCtrl : UIControl
{
    public GameObject Shoppanel;//商城面板
    public GameObject shopMove;//商城移动板
    public Image bgMove;// 变化背景
    public Button close; // 关闭按钮

    public TextMeshProUGUI textall; // 拥有金币





    //----------------------分割线-----------------------
    [Header("Slot")]
    public ShopItem shopItem;

    public Transform parent;
    public GameObject content;



     
}
