/*
 * Runs the idiom game screen: OnEnter wires return, reshuffle and help buttons, sets the
 * red-packet bar from the level, and listens for OnGamePass and OnSendCompleteWord. Each completed
 * word advances the bar, and a full bar posts to the server. The reply resets the bar and opens a
 * success or error reward panel. A level pass opens GameSuceessPanel and removes this panel, and
 * OnExit drops both listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
public class idiomGamePanel : BasePanel
{
    static readonly string path = "Prefabs/UI/Panel/idiomGame/idiomGamePanel";

    public BottomWordUI idiomsGrid;

    //当前的进度
    private float CurrentSliderValue {  set; get; }

    public UIidiomGamePanelCtrl m_Ctrl;

    public idiomGamePanel() :base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();

        m_Ctrl = ctrl as UIidiomGamePanelCtrl;
        m_Ctrl.Return_button.onClick.AddListener(() =>
        {
            // The game is torn down and the state set back to Normal before MainPanel opens and
            // this panel is removed.
            RemoveTheGame();
            Single<GameManager>.GetInstance().gameState = GameState.Normal;
            Single<PanelMgr>.GetInstance().ShowPanel<MainPanel>();
            RemoveSelf();
        });
        
        UITool.GetOrAddComponentInChildren<Button>("ReStart_button").onClick.AddListener(()=>
        {
            UpsetIdiom();
        });
        UITool.GetOrAddComponentInChildren<Button>("Help_button").onClick.AddListener(()=>
        {
            Single<PanelMgr>.GetInstance().ShowPanel(new GuidePanel());
           // Hiding rather than removing keeps this panel stored, so a later ShowPanel of its type
           // resumes it with its listeners still attached.
           Single<PanelMgr>.GetInstance().HidePanel(thisPanel);
        });

        InitRedPacket_SliderValue();

        EventManager.OnGamePass.AddEventListener(GamePass);
        EventManager.OnSendCompleteWord.AddEventListener(ChangeRedPacket); 
    }

    public void InitRedPacket_SliderValue()
    {
        float _value = 0;
        // Even levels start at 0.5 and odd levels at -0.5, which the slider clamps to its minimum.
        // For example, level 3 gives 1 - 1 - 0.5 = -0.5, and level 4 gives 1 - 0 - 0.5 = 0.5.
        _value = 1 - Single<GameManager>.GetInstance().CurrentLevel % 2 -0.5f;
        // Level 1 always starts empty.
        if (Single<GameManager>.GetInstance().CurrentLevel == 1)
        {
            _value = 0;
        }
        m_Ctrl.RedPacket_Slider.value = _value;
        // Reading the value back stores it after the slider's own clamping, so odd levels keep the
        // slider minimum here, not -0.5.
        CurrentSliderValue = m_Ctrl.RedPacket_Slider.value;
    }


    public override void OnExit()
    {
        base.OnExit();
        EventManager.OnSendCompleteWord.RemoveListener(ChangeRedPacket);
        EventManager.OnGamePass.RemoveListener(GamePass);
    }

    public override void OnResume()
    {
        base.OnResume();
        
    }

    public void RemoveTheGame()
    {
        Single<GameManager>.GetInstance().RemoveGame("GameScene");
    }
    public void UpsetIdiom()
    {
        // Reshuffling empties the board, so the bar goes back to the level's starting progress (0
        // once the bar's reward was asked for).
        m_Ctrl.RedPacket_Slider.value = CurrentSliderValue;
        EventManager.OnCallUpsetWord.BroadcastMessage();

    }
    void GamePass()
    {
        // The next panel opens before this one is removed, which also drops this panel's
        // listeners.
        Single<PanelMgr>.GetInstance().ShowPanel(new GameSuceessPanel());
        Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
    }
    public void ChangeRedPacket(float _count,bool _isComplete)
    {
        if(m_Ctrl.RedPacket_Slider.value != 1)
        {
            // Each word adds half of 1/_count: with _count 4 each word adds 0.125, so a bar
            // starting at 0.5 fills after four words and one starting at 0 after eight.
            m_Ctrl.RedPacket_Slider.value += (1 / _count)/2;
            // The 0.99 tolerance catches float sums that end just under 1. Once the value is
            // exactly 1, the outer check skips further words until the server reply resets it.
            if(m_Ctrl.RedPacket_Slider.value == 1 || m_Ctrl.RedPacket_Slider.value > 0.99f)
            {
                Single<GameManager>.GetInstance().GamePassPostServer(ServerDataIsRedPacket, Single<GameManager>.GetInstance().CurrentLevel, "correct");
                CurrentSliderValue = 0;
                return;
            }
        }
        
    }

    public void RedPacketIsSuccess()
    {
        m_Ctrl.RedPacket_Slider.value = 0;
        Single<PanelMgr>.GetInstance().ShowPanel(new GetRedPacketPanel());
    }
    public void RedPacketIsError()
    {
        m_Ctrl.RedPacket_Slider.value = 0;
        Single<PanelMgr>.GetInstance().ShowPanel(new idiomGameGetRedPacketPanel());
    }
    public void ServerDataIsRedPacket(GamePass gamePassData)
    {
        // Both known messages store data.power and reset the bar; any other message leaves the bar
        // as it is.
        if(gamePassData.message == "success")
        {
            Single<GameManager>.GetInstance().CanGetRedPacketCount = gamePassData.data.power;
            RedPacketIsSuccess();
        }
        if(gamePassData.message == "error")
        {
            Single<GameManager>.GetInstance().CanGetRedPacketCount = gamePassData.data.power;
            RedPacketIsError();
        }
        // The state switch only logs.
        switch (gamePassData.data.state)
        {
            case "gold_ingot_reward":

                Debug.Log("ServerDataIsWhat----------------gold_ingot_reward");

                break;
            case "treasure_chest":
                Debug.Log("ServerDataIsWhat----------------treasure_chest");

                break;
            case "error":
                Debug.Log("----------------error");

                break;
        }

    }

   
}
