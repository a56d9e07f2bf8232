/*
 * Runs the red packet rain mini game. On enter it builds a pool of hidden packet copies, starts a
 * one-second timer that drains Time_Slider, and subscribes to two EventManager events: one spawns
 * a packet from the pool, the other adds to the score. When the slider runs out, spawning stops
 * and GetRedPacketPanel opens; OnExit unsubscribes both listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using DG.Tweening;

public class RedPacketGamePanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/RedPacketGamePanel";
    private Button RedPacketRainIUI;//红包物体
    /// <summary>
    /// Pool size; changing it matters only before OnEnter, since InitObjPool reads it once.
    /// </summary>
    [HideInInspector] public int RedPacketCount = 10;
    private Slider Time_Slider;
    private TextMeshProUGUI RedPacket_Count_text;
    private bool StopCreateRedPacket;
    private int RedPacketScore;
    /// <summary>
    /// Screen size is read when the panel object is constructed, not when each packet spawns.
    /// </summary>
    float wide = Screen.width;//获得屏幕宽度
    float hight = Screen.height;
    List<GameObject> RedPacketPool = new List<GameObject>();
    public RedPacketGamePanel() : base(new UIType(path)) { }
    public override void OnEnter()
    {
        base.OnEnter();
        // Setting MoneyRain here makes the reward pop-ups send the player back to the main panel
        // when they close; OnExit sets Normal back.
        Single<GameManager>.GetInstance().gameState = GameState.MoneyRain;
        RedPacketRainIUI = this.UITool.GetOrAddComponentInChildren<Button>("RedPacketRainIUI");
        Time_Slider = this.UITool.GetOrAddComponentInChildren<Slider>("Time_Slider");
        RedPacket_Count_text = this.UITool.GetOrAddComponentInChildren<TextMeshProUGUI>("RedPacket_Count_text");
        InitObjPool(RedPacketRainIUI);
        WaitTime();
        EventManager.OnCreateOneRedPacket.AddEventListener(CanCreateRedPacket);
        EventManager.OnRedPackeGameBeClicked.AddEventListener(AddScore);
        StopCreateRedPacket = false;

    }
    public override void OnExit()
    {
        base.OnExit();
        Single<GameManager>.GetInstance().gameState = GameState.Normal;
        EventManager.OnCreateOneRedPacket.RemoveListener(CanCreateRedPacket);
        EventManager.OnRedPackeGameBeClicked.RemoveListener(AddScore);
    }
    private void CanCreateRedPacket() {
        if (!StopCreateRedPacket) {
            CreateRedPacket();
        }
     }
    private void AddScore()
    {
        // Each click event adds a fixed 1000, so three clicks show 3000.
        RedPacketScore += 1000;
        RedPacket_Count_text.text = RedPacketScore.ToString();
    }



    /// <summary>
    /// 生成一个红包物体
    /// </summary>
    /// <returns></returns>
    GameObject CreateRedPacket()
    {
        // Example: a 1080-wide screen and a 200-wide packet give left = 100 - 540 = -440 and right
        // = 440, keeping the packet within the screen width measured from the parent's origin; top
        // puts it half a packet above the top edge.
        float left = RedPacketRainIUI.GetComponent<RectTransform>().rect.width / 2 - wide / 2;
        float right = wide / 2 - RedPacketRainIUI.GetComponent<RectTransform>().rect.width / 2;
        float top = RedPacketRainIUI.GetComponent<RectTransform>().rect.height / 2 + hight / 2;
        float XPositonTarget = UnityEngine.Random.Range(left, right);
        // Reuses the first inactive copy; when all RedPacketCount copies are active, nothing
        // spawns and null is returned.
        for (int i = 0; i < RedPacketPool.Count; i++)
        {
            if (RedPacketPool[i].activeSelf ==false) {
                RedPacketPool[i].transform.localPosition = new Vector3(XPositonTarget, top, 0);
                RedPacketPool[i].SetActive(true);
                return RedPacketPool[i];
            } 
        }
        return null;
        
    }
    /// <summary>
    /// 初始化对象池，产生RedPacketCount个红包物体
    /// </summary>
    /// <param name="button"></param>
    void InitObjPool(Button button)
    {
        for (int i = 0; i < RedPacketCount; i++)
        {
            // Copies are cloned from the RedPacketRainIUI template under its parent and stay
            // hidden until CreateRedPacket activates them.
            GameObject temp = Single<UIMgr>.GetInstance().CreateUI(button.gameObject, RedPacketRainIUI.transform.parent);//生成
            temp.SetActive(false);
            RedPacketPool.Add(temp);
        }
    }
    /// <summary>
    /// 创建一秒后检测一秒计时是否结束
    /// </summary>
    private void WaitTime() {      
        Single<TimeTool>.GetInstance().TimeOutCallFun(1f, IsOver);
    }
    /// <summary>
    /// 每秒减去0.2计时，直到为0
    /// </summary>
    private void IsOver() {
        // Starting from 1, the value reaches 0 after five ticks (the float remainder is set to 0).
        // Then spawning stops and GetRedPacketPanel opens one second later; before that, each tick
        // schedules the next.
        Time_Slider.value -= 0.2f;
        if (Time_Slider.value < 0.1f)
        {
            Time_Slider.value = 0;
            StopCreateRedPacket = true;
            // This panel stays open under GetRedPacketPanel; in MoneyRain it is later removed by
            // name, on close or after RedBagManiPanel's delay.
            Single<TimeTool>.GetInstance().TimeOutCallFun(1f,GameOver);
        }
        else {
            WaitTime();
        }
    }
    /// <summary>
    /// 游戏结束后的逻辑
    /// </summary>
    void GameOver()
    {
        Single<PanelMgr>.GetInstance().ShowPanel(new GetRedPacketPanel());   
    }
}
