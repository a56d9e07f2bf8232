/*
 * Holds the servant screen's references: the slot list, the item template, the navigation and
 * feature buttons, the background image with its sprite set, the shop panel and the speed-up
 * labels and image.
 */
using ValnoRio;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIServantCtrl : UIControl
{
    public List<Slot> slotList;

    public GameObject guidItem;
    public Button backBtn;
    public Button settingTbn;
    public Button trunTableBtn;

    [Header("BG")]
    public Image imageHouse;
    public Sprite[] SpritesOfBG;

    public Button ShopBtn;

    public Button upSpeedBtn;

    public TextMeshProUGUI remainCount;

    public Button industyBtn;

    public Button tutorialBtn;

    public Button taskBtn;

    public Button aduioBtn;

    public ShopPanel shopPanel;

    public TextMeshProUGUI upseedText;

    public TextMeshProUGUI upseedTextJiaSu;

    public Image upspeedIma;

    
}
