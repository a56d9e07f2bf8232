/*
 * Level-complete screen. On entry it shows the stamina bar, wires the back, next and idiom-explain
 * buttons, loads the level's idiom descriptions and reports the pass to the server. Next spends
 * one stamina, fetches the next stage, plays the stamina fly animation and then swaps this screen
 * for the game panel. Back returns to the main panel and moves the level on. The stamina bar lives
 * exactly as long as this screen.
 */
using System.Collections.Generic;
using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class GameSuceessPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/idiomGame/GameSuceessPanel";
    bool IsCreateed;
    /// <summary>
    /// One string array per idiom of the level; CreateIdiomButton uses index 0 as the title and
    /// index 2 as the explanation.
    /// </summary>
    List<string[]> DescriptList;

    /// <summary>
    /// Read once, when the panel object is constructed, so it keeps the level just passed even
    /// after NextLevel changes CurrentLevel.
    /// </summary>
    public int CruentLevel = Single<GameManager>.GetInstance().CurrentLevel;
    public List<GameObject> WordsPrefabList = new List<GameObject>();

    Image Physical_Image;
    bool isCostPhysical;
    bool CanShow = false;

    UIGameSuceessPanelCtrl m_Ctrl;

    bool isShowAnimation; //正在播放动画

    public GameSuceessPanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();
        m_Ctrl = ctrl as UIGameSuceessPanelCtrl;
        // Removed again in OnExit; while it is open, NextLevel reaches it through GetPanel for the
        // fly animation.
        Single<PanelMgr>.Instance.ShowPanel<UIPhysicalPanel>();
        InitComponent();
        GetFromSerVer();
    }

    void GetFromSerVer()
    {
        Single<GameManager>.GetInstance().GamePassPostServer(ServerDataIsTreasure, Single<GameManager>.GetInstance().CurrentLevel, "correct");
    }

    void ServerDataIsTreasure(GamePass gamePassData)
    {
    }
    void ShowTreasure()
    {
        Single<PanelMgr>.GetInstance().ShowPanel(new BoxPanel());
    }

    public override void OnExit()
    {
        base.OnExit();
        Single<PanelMgr>.Instance.RemovePanel<UIPhysicalPanel>();
    }

    #region new

    void InitComponent()
    {
        IsCreateed = false;
        InitMenu();
        InitGameConnect();
        InitGamePass();
    }

    /// <summary>
    /// house, tree, officer and vehicle all open the rank-up congratulation panel, and redpacket
    /// opens the treasure box. Any other type opens nothing. CanShow is cleared in every case.
    /// </summary>
    void ShowPassGameGifts(int _LevelID, string Type)
    {
        switch (Type)
        {
            case "house":
                Single<PanelMgr>.GetInstance().ShowPanel(new RankUpCongratulationPanel());
                break;
            case "tree":
                Single<PanelMgr>.GetInstance().ShowPanel(new RankUpCongratulationPanel());
                break;
            case "officer":
                Single<PanelMgr>.GetInstance().ShowPanel(new RankUpCongratulationPanel());
                break;
            case "vehicle":
                Single<PanelMgr>.GetInstance().ShowPanel(new RankUpCongratulationPanel());
                break;
            case "redpacket":
                Single<PanelMgr>.GetInstance().ShowPanel(new BoxPanel());
                break;
        }
        CanShow = false;
    }
    void InitGamePass()
    {
        var ClosestLevel_text = this.UITool.GetOrAddComponentInChildren<TextMeshProUGUI>("ClosestLevel_text");

        var Level_text = this.UITool.GetOrAddComponentInChildren<TextMeshProUGUI>("Level_text");
        // The label's prefab text is the format pattern: with a pattern of "Level {0}" and level
        // 12, the label reads "Level 12".
        Level_text.text = string.Format(Level_text.text, Single<GameManager>.GetInstance().CurrentLevel.ToString());
    }
    /// <summary>
    /// 获取最近关卡
    /// </summary>
    /// <returns></returns>
    GamePassLevelData[] GetClosestLevelData()
    {
        List<GamePassLevelData> gamePassLevelDatas = Single<GamePassLevelManager>.GetInstance().gamePassLevelData_List;
        // Walks the list in order and stops at the first entry whose LevelID is at least the
        // current level, returning it with the entry after it. With IDs 5, 10, 15 and level 7 it
        // returns 10 and 15.
        for (int i = 0; i < gamePassLevelDatas.Count; i++)
        {
            if (gamePassLevelDatas[i].LevelID >= Single<GameManager>.GetInstance().CurrentLevel)
            {
                if (Single<GameManager>.GetInstance().CurrentLevel < gamePassLevelDatas[i].LevelID)
                {
                    return new[] { gamePassLevelDatas[i], gamePassLevelDatas[i + 1] };
                }
                else if (gamePassLevelDatas[i].LevelID == Single<GameManager>.GetInstance().CurrentLevel)
                {
                    // Only an exact match on the current level sets CanShow.
                    CanShow = true;
                    return new[] { gamePassLevelDatas[i], gamePassLevelDatas[i + 1] };
                }
                else if (Single<GameManager>.GetInstance().CurrentLevel < gamePassLevelDatas[0].LevelID)
                {
                    return new[] { gamePassLevelDatas[i], gamePassLevelDatas[i + 1] };
                }
            }
        }
        return null;
    }
    void InitMenu()
    {
        m_Ctrl.btnBack.onClick.AddListener(ReturnMain);
    }

    void InitGameConnect()
    {
        m_Ctrl.btnNext.onClick.AddListener(NextLevel);
        m_Ctrl.IdiomExplain_button.onClick.AddListener(IdiomExplain);
        m_Ctrl.WordsPrefab.gameObject.SetActive(false);
        DescriptList = Single<IdiomManager>.GetInstance().GetIdiomInfomationArray(CruentLevel);
        m_Ctrl.ScrollView.gameObject.SetActive(false);
    }

    void NextLevel()
    {
        //创建下一局游戏

        if (isShowAnimation)
        {
            return;
        }
        // 5490 is the highest level this accepts; past it, only a log line is written.
        if (Single<GameManager>.GetInstance().CurrentLevel + 1 <= 5490)
        {
            
            if (SingletonTemplate<NetDataManager>.Instance.user.power_live > 0)   //体力大于0 才可以挑战
            {
                //挑战新关卡
                // Set before the request, so taps before the server replies are blocked too.
                isShowAnimation = true;
                SingletonTemplate<NetDataManager>.Instance.GetStageInfo((StageInfo info) =>
                {
                    // Both the unlocked and the current level take the stage number the server
                    // returns.
                    Single<GameManager>.Instance.UnLockLevel = Single<GameManager>.Instance.CurrentLevel = info.stage_num;
                    // The fly animation spends one stamina locally and calls GotoNextLevel only
                    // when it finishes.
                    Single<PanelMgr>.Instance.GetPanel<UIPhysicalPanel>().ShowFlyAnimation(m_Ctrl.pos.position, GotoNextLevel);
                });
            }
            else
            {
                // Without stamina, an available free-stamina offer opens the exhaustion popup as
                // type 0; otherwise only a toast is shown.
                if (SingletonTemplate<NetDataManager>.Instance.powerInfo.whether_free) //如果体力耗尽，有免费的弹窗 ，没免费的体力不足提示
                {
                    Single<PanelMgr>.GetInstance().ShowPanel(new ExhaustionPanel(),new ExhaustionPanelParam(0));
                }
                else
                {
                    UITools.OpenUIFlapScreen("体力不足!无法进行下一关");
                }
            }
        }
        else
        {
            Debug.Log("已经全部通关");
        }
    }

    /// <summary>
    /// Opens the game panel before removing this screen and the stamina bar, then broadcasts the
    /// next-level event. The flag is cleared last, which enables next again.
    /// </summary>
    void GotoNextLevel()
    {
        Single<PanelMgr>.GetInstance().ShowPanel<idiomGamePanel>();
        RemoveSelf();
        Single<PanelMgr>.Instance.RemovePanel<UIPhysicalPanel>();
        EventManager.OnNextLevel.BroadcastMessage();
        isShowAnimation = false;
    }

    void ReturnMain()
    {
        Single<GameManager>.GetInstance().gameState = GameState.Normal;
        RemoveSelf();
        Single<PanelMgr>.GetInstance().RemovePanel<idiomGamePanel>();
        Single<PanelMgr>.GetInstance().ShowPanel<MainPanel>();
        // Back counts the level as passed: CurrentLevel moves on by one unless every level is
        // cleared.
        if (!Single<GameManager>.GetInstance().IsClearAllLevel())
        {
            //pass表示解完当前的关卡到下一关
            Single<GameManager>.GetInstance().CurrentLevel++;
        }
        Single<GameManager>.GetInstance().RemoveGame("GameScene");

    }

    void IdiomExplain()
    {
        // Each tap toggles the list's visibility. IsCreateed limits button creation to the first
        // open.
        m_Ctrl.ScrollView.gameObject.SetActive(!m_Ctrl.ScrollView.gameObject.activeSelf);
        if (!IsCreateed)
        {
            CreateIdiomButton();
            IsCreateed = true;
        }
    }

    void CreateIdiomButton()
    {
        foreach (var item in DescriptList)
        {
            GameObject WordsPrefab = Single<UIMgr>.GetInstance().CreateUI(m_Ctrl.WordsPrefab.gameObject, m_Ctrl.UIContent);
            WordsPrefab.gameObject.SetActive(true);
            WordsPrefabList.Add(WordsPrefab);
            // foreach gives each closure its own item, so every button sends its own idiom's title
            // and then its explanation, after the explanation panel is shown.
            WordsPrefab.GetComponent<Button>().onClick.AddListener(() =>
            {
                Single<PanelMgr>.GetInstance().ShowPanel(new idiomExplainPanel());
                EventManager.OnChangeTile.BroadcastMessage(item[0]);
                EventManager.OnChangeContent.BroadcastMessage(item[2]);
            });
            TextMeshProUGUI words_text = WordsPrefab.GetComponent<IdiomsGridUI>().words_text;

            Image BG_img = WordsPrefab.GetComponent<IdiomsGridUI>().BG_img;
            words_text.text = item[0];
        }
    }


    #endregion
}
