/*
 * Drives the home screen: it wires the menu buttons, keeps the stamina panel open beside it, and
 * draws house, tree and officer art for the levels stored in GameManager. Starting a stage checks
 * stamina, may play a fly animation, fetches the stage number, loads the idiom game scene and
 * swaps this panel for idiomGamePanel. Gold coins come from a pool of Image objects that are
 * reactivated, flown along a curved DOTween path and deactivated when their fade ends. One coin is
 * thrown automatically at a time, and each money-button click adds a burst and advances a reward
 * meter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using ValnoRio;


// 游戏主界面
public class MainPanel : BasePanel
{

    /// <summary>
    /// Counts full slider fills; the third fill resets it to 0 and opens RestRedPacketPanel.
    /// </summary>
    private int GetMoneyTimes = 0;
    /// <summary>
    /// Rewards granted so far; at 5, GetMoney ignores clicks and NormalThrowGold throws nothing.
    /// </summary>
    public int TodayGetMoneyTime = 0;


    #region Button

    private Button LevelUP_button;
    private Image Structure_image;
    private Image Character_Image;
    private Image MoneyTree_Button;
    private TextMeshProUGUI Rank_Name_text;
    private TextMeshProUGUI Rank_Level_text;

    #endregion

    private static readonly string path = "Prefabs/UI/Panel/MainPanel";

    private UIMainPanelCtrl m_Ctrl;
    public MainPanel() : base(new UIType(path)) { }
    public override void OnEnter()
    {
        base.OnEnter();
        // Cast before any Init call, because each of them reads controls from m_Ctrl.
        this.m_Ctrl = ctrl as UIMainPanelCtrl;

        InitButtonEvent();
        //刷新屏幕
        InitScreen();
        InitLevel();
        // Fills the pool before NormalThrowGold draws from it, so the first automatic coin is a
        // pooled one.
        InitGetMoney();
        NormalThrowGold();
    }

    public void ShowSignInPanel()// SignIn(签到)
    {
        Single<PanelMgr>.GetInstance().ShowPanel(new SignInPanel());
    }

    //初始化等级图片
    public void InitLevel()
    {

        // Finds each image and text by child name, adding the component if absent, so ChangeImage
        // can write to them.
        Structure_image = this.UITool.GetOrAddComponentInChildren<Image>("Structure_image");
        Character_Image = this.UITool.GetOrAddComponentInChildren<Image>("Character_Image");
        MoneyTree_Button = this.UITool.GetOrAddComponentInChildren<Image>("MoneyTree_Button");

        Rank_Name_text = this.UITool.GetOrAddComponentInChildren<TextMeshProUGUI>("Rank_Name_text");
        Rank_Level_text = this.UITool.GetOrAddComponentInChildren<TextMeshProUGUI>("Rank_Level_text");

        // ChangeImage also writes each level back to GameManager, which leaves these stored values
        // unchanged.
        ChangeImage("house", Single<GameManager>.GetInstance().HouseLevel);
        ChangeImage("tree", Single<GameManager>.GetInstance().TreeLevel);
        ChangeImage("officer", Single<GameManager>.GetInstance().OfficeLevel);
        ChangeImage("vehicle", Single<GameManager>.GetInstance().VehicleLevel);
    }

    private void OnClickBtnStart()
    {
        // Ignores repeated start clicks while a stage launch is in progress; GoToIdiomGame clears
        // the flag.
        if(isShowAnimaton) 
            return;

        // Once every level is cleared, the start button does nothing.
        if (!Single<GameManager>.GetInstance().IsClearAllLevel())
        {
            MovePhysical();
        }
    }

    void InitScreen()
    {
        // Shown here and removed again in OnExit, so the stamina panel lives exactly as long as
        // this one.
        Single<PanelMgr>.Instance.ShowPanel<UIPhysicalPanel>();
    }

    public override void OnExit()
    {
        base.OnExit();
        Single<PanelMgr>.Instance.RemovePanel<UIPhysicalPanel>();
    }
    
    public void InitButtonEvent()
    {
        m_Ctrl.btnStartGame.onClick.AddListener(OnClickBtnStart);

        this.UITool.GetOrAddComponentInChildren<Button>("Setting_Button").onClick.AddListener(() =>
        {
            Single<PanelMgr>.GetInstance().ShowPanel(new SettingPanel());
        });

        // The cash ad panel is configured through GetPanel, so ShowPanel must register it first.
        m_Ctrl.Shake_Button.onClick.AddListener(() => 
        {
            Single<PanelMgr>.GetInstance().ShowPanel(new UICommonCashADPanel(), null);
            Single<PanelMgr>.Instance.GetPanel<UICommonCashADPanel>().SetState();
        });

        m_Ctrl.MoneyTree_Button.onClick.AddListener(() => 
        {

            Single<PanelMgr>.GetInstance().ShowPanel(new RedBagManiPanel());
        
        });

        // The money meter starts empty on every entry to the panel.
        m_Ctrl.GetMoney_Slider.value = 0;
        m_Ctrl.GetMoney_Button.onClick.AddListener(() =>
        {
            GetMoney();
        });

        m_Ctrl.Recruit_Button.onClick.AddListener(() => 
        {
            Single<PanelMgr>.Instance.ShowPanel<GuideSystem>();
        });

        m_Ctrl.MoneyRain_Button.onClick.AddListener(() => 
        {
            Single<PanelMgr>.Instance.ShowPanel<BonusRainy>();
        });
        m_Ctrl.GetPhone_Button.onClick.AddListener(() =>
        {
            Single<PanelMgr>.Instance.ShowPanel<TrunTableSys>();
        });


    }

    public void LoadIdiomGame()
    {
        Single<GameManager>.GetInstance().LoadGame("GamePrefab/GameScene", "GameScene");
    }

    public void MovePhysical()
    {
        //扣体力
        if (SingletonTemplate<NetDataManager>.Instance.user.power_live > 0)
        {
            // With stamina left, IsCostPhysical decides whether the fly animation plays: with it,
            // GoToIdiomGame runs as the animation's callback; without it, it runs at once.
            if (Single<GameManager>.Instance.IsCostPhysical())
            {
                Single<PanelMgr>.Instance.GetPanel<UIPhysicalPanel>().ShowFlyAnimation(m_Ctrl.pos.position,GoToIdiomGame);
            }
            else
            {
                GoToIdiomGame();
            }
            
            // Set once the launch has started, so further start clicks are ignored until the stage
            // info callback resets it.
            isShowAnimaton = true;
        }
        else
        {
            // With no stamina, a free refill opens ExhaustionPanel; otherwise only a flap-screen
            // message is shown.
            if (SingletonTemplate<NetDataManager>.Instance.powerInfo.whether_free)
            {
                Single<PanelMgr>.GetInstance().ShowPanel(new ExhaustionPanel(), new ExhaustionPanelParam(0));
            }
            else
            {
                UITools.OpenUIFlapScreen("体力不足!无法进行下一关");
            }
            
        }
    }

    bool isShowAnimaton = false;
    public void GoToIdiomGame()
    {
        SingletonTemplate<NetDataManager>.Instance.GetStageInfo((StageInfo info)=> 
        {
            // Both the unlocked and the current level take the returned stage number, e.g.
            // stage_num 12 sets both to 12.
            Single<GameManager>.Instance.UnLockLevel = Single<GameManager>.Instance.CurrentLevel = info.stage_num;
            Single<GameManager>.GetInstance().gameState = GameState.IdiomGame;
            LoadIdiomGame();
            // This panel and the stamina panel it opened are removed before idiomGamePanel is
            // shown.
            RemoveSelf();
            Single<PanelMgr>.Instance.RemovePanel<UIPhysicalPanel>();
            Single<PanelMgr>.GetInstance().ShowPanel<idiomGamePanel>();
            isShowAnimaton = false;
        });
    }
    

    public override void OnResume()
    {
        base.OnResume();
    }


    
    public void GetMoney() 
    {
        // Each click adds 0.125, so the eighth click reaches exactly 1 (0.125 adds without
        // rounding in float) and resets the slider; three fills, or 24 clicks, grant one reward,
        // up to five rewards.
        if (TodayGetMoneyTime < 5) 
        {
            m_Ctrl.GetMoney_Slider.value += 0.125f;
            ClickCreateGold();

            if (m_Ctrl.GetMoney_Slider.value == 1) 
            {
                GetMoneyTimes++;
                m_Ctrl.GetMoney_Slider.value = 0;
                if (GetMoneyTimes == 3) 
                {
                    GetMoneyTimes = 0;
                    TodayGetMoneyTime++;
                    Single<PanelMgr>.GetInstance().ShowPanel(new RestRedPacketPanel());
                }            
            }        
        }   
    }

    #region 金币动画 
    private List<Image> GoldPool = new List<Image>();
    

    void InitGetMoney() 
    {
        // Pre-creates 14 hidden coins under the template's parent; the throw methods reuse them
        // and never destroy them.
        for (int i = 0; i < 14; i++)
        {
            Image Gold = Single<UIMgr>.GetInstance().CreateUI(m_Ctrl.GoldCoinPrefab.gameObject, m_Ctrl.GoldCoinPrefab.parent).GetComponent<Image>();
            GoldPool.Add(Gold);
            Gold.gameObject.SetActive(false);
        }
    }

    private void NormalThrowGold() 
    {
        // Throws one idle coin whose fade callback calls this method again, so one coin is in
        // flight at a time; if no pooled coin is inactive, nothing is thrown and that chain ends.
        if (TodayGetMoneyTime < 5)
        {
            float EndX = UnityEngine.Random.Range(-200f, 70f);//结束位置
            float Height = UnityEngine.Random.Range(20, 100);//弧线高度

            // After InitGetMoney the pool has entries, so this branch takes the first inactive
            // coin.
            if (GoldPool.Count != 0)
            {
                for (int j = 0; j < GoldPool.Count; j++)
                {
                    if (GoldPool[j].gameObject.activeSelf == false)
                    {
                        InitGold(GoldPool[j]);
                        ThrowGoldOne(GoldPool[j], EndX, Height, 0.5f);
                        break;
                    }
                }
            }
            else
            {
                Image Gold = Single<UIMgr>.GetInstance().CreateUI(m_Ctrl.GoldCoinPrefab.gameObject, m_Ctrl.GoldCoinPrefab).GetComponent<Image>();
                GoldPool.Add(Gold);
                ThrowGoldOne(Gold, EndX, Height, 0.5f);
            }
        }
    }

    private void ClickCreateGold() 
    {
        // The integer Random.Range excludes the maximum, so a click throws 6 to 13 coins, each
        // only if an inactive pooled coin is found.
        int num = UnityEngine.Random.Range(6, 14);

        for (int i = 0; i < num; i++)
        {
            // Coins land 200 units left to 70 units right of the template; the integer overload
            // gives an arc height of 20 to 99.
            float EndX = UnityEngine.Random.Range(-200f, 70f);//结束位置
            float Height = UnityEngine.Random.Range(20, 100);//弧线高度

            if (GoldPool.Count != 0)
            {
                for (int j = 0; j < GoldPool.Count; j++)
                {
                    if (GoldPool[j].gameObject.activeSelf == false)
                    {
                        InitGold(GoldPool[j]);
                        ThrowGold(GoldPool[j], EndX, Height, 0.5f);
                        break;
                    }
                }
            }
            else
            {
                Image Gold = Single<UIMgr>.GetInstance().CreateUI(m_Ctrl.GoldCoinPrefab.gameObject, m_Ctrl.GoldCoinPrefab).GetComponent<Image>();
                GoldPool.Add(Gold);
                ThrowGold(Gold, EndX, Height, 0.5f);
            }
        }


    }

    /// <summary>
    /// 一次初始化
    /// </summary>
    /// <param name="_gold"></param>
    private void InitGold(Image _gold) 
    {

        // Reactivates the coin at its parent's origin before the path tween moves it.
        _gold.gameObject.SetActive(true);
        _gold.transform.localPosition = Vector3.zero;
        _gold.DOFade(255, 1);
    }

    
    /// <summary>
    /// 自动金币
    /// </summary>
    /// <param name="_gold"></param>
    /// <param name="_endX"></param>
    /// <param name="_Height"></param>
    /// <param name="_t"></param>
    private void ThrowGold(Image _gold,float _endX, float _height,float _t)
    {
        // The midpoint lies halfway along the horizontal travel at the arc height: endX -100 and
        // height 80 give (x-50, y+80), and the end point below is (x-100, y-20).
        Vector3 midPoint = (new Vector3(m_Ctrl.GoldCoinPrefab.position.x, m_Ctrl.GoldCoinPrefab.position.y + _height, m_Ctrl.GoldCoinPrefab.position.z)
        + new Vector3(m_Ctrl.GoldCoinPrefab.position.x + _endX, m_Ctrl.GoldCoinPrefab.position.y + _height, m_Ctrl.GoldCoinPrefab.position.z)) * 0.5f;
        //终点
        Vector3 endPoint = new Vector3(m_Ctrl.GoldCoinPrefab.position.x + _endX, m_Ctrl.GoldCoinPrefab.position.y - _height / 4, m_Ctrl.GoldCoinPrefab.position.z);
        //路径
        Vector3[] path = { m_Ctrl.GoldCoinPrefab.position, midPoint, endPoint };

        //小金币执行路机，并自毁
        _gold.transform.DOPath(path, 1f, PathType.CatmullRom, PathMode.Full3D, 10);
        // The fade runs 0.2 s longer than the one-second path; deactivating on completion returns
        // the coin to the pool.
        _gold.DOFade(0, 1.2f).OnComplete(() =>
        {
            _gold.gameObject.SetActive(false);
        });
    }

    private void ThrowGoldOne(Image _gold, float _endX, float _height, float _t)
    {
        // Same arc as ThrowGold, but the coin lands at height/2 below the start: height 80 gives
        // an end y of y-40.
        Vector3 midPoint = (new Vector3(m_Ctrl.GoldCoinPrefab.position.x, m_Ctrl.GoldCoinPrefab.position.y + _height, m_Ctrl.GoldCoinPrefab.position.z)
        + new Vector3(m_Ctrl.GoldCoinPrefab.position.x + _endX, m_Ctrl.GoldCoinPrefab.position.y + _height, m_Ctrl.GoldCoinPrefab.position.z)) * 0.5f;
        //终点
        Vector3 endPoint = new Vector3(m_Ctrl.GoldCoinPrefab.position.x + _endX, m_Ctrl.GoldCoinPrefab.position.y - _height / 2, m_Ctrl.GoldCoinPrefab.position.z);
        //路径
        Vector3[] path = { m_Ctrl.GoldCoinPrefab.position, midPoint, endPoint };

        //小金币执行路机，并自毁
        _gold.transform.DOPath(path, 1f, PathType.CatmullRom, PathMode.Full3D, 10);
        _gold.DOFade(0, 1.2f).OnComplete(() =>
        {
            _gold.gameObject.SetActive(false);
            // Chains the next automatic throw, which keeps the idle coin animation going.
            NormalThrowGold();
        });
    }

    #endregion

    #region 等级相关

    /// <summary>
    /// 升级
    /// </summary>
    private void LevelUP()
    {
        // This is GamePassLevelManager's own list, so removing an entry here also removes it for
        // every other reader.
        var list = Single<GamePassLevelManager>.GetInstance().CanLevelUp_List;

        if (list.Count > 0)
        {
            // The loop breaks after its first pass, so each call applies and removes only the
            // first pending level-up.
            for (int i = 0; i < list.Count; i++)
            {
                ChangeImage(list[i].Type, list[i].ItemLevel);
                list.Remove(list[i]);
                break;
            }
        }
        if (list.Count == 0)
            LevelUP_button.gameObject.SetActive(false);
    }

    private void ChangeImage(string type, int level)
    {
        // Types that match no case change nothing.
        switch (type)
        {
            case "house":
                // House and tree levels are zero-padded to two digits: level 3 loads
                // Art/House/lvfangzi03.
                string levelstr = level.ToString("D2");
                string levelpath = string.Format("lvfangzi{0}", levelstr);
                Structure_image.sprite = ResoucesSprite("House" , levelpath);
                Single<GameManager>.GetInstance().HouseLevel = level;
                break;
            case "tree":
                string Treelevelstr = level.ToString("D2");
                string Treelevelpath = string.Format("lvshu{0}", Treelevelstr);
                MoneyTree_Button.sprite = ResoucesSprite("Tree" , Treelevelpath);
                Single<GameManager>.GetInstance().TreeLevel = level;
                break;
            case "officer":
                // Officer levels are not padded: level 3 loads Art/Job/lv3 and shows Lv3, with the
                // rank name taken from LevelToOffice_Dic.
                string Joblevelstr = level.ToString();
                string Joblevelpath = string.Format("lv{0}", Joblevelstr);
                Character_Image.sprite = ResoucesSprite("Job", Joblevelpath);
                Rank_Level_text.text = "Lv" +  Joblevelstr;
                Rank_Name_text.text = Single<GamePassLevelManager>.GetInstance().LevelToOffice_Dic[level];
                Single<GameManager>.GetInstance().OfficeLevel = level;
                break;
            case "vehicle":
                break;
        }
    }

    Sprite ResoucesSprite(string type, string level)
    {
        // Resources.Load returns null when no sprite exists at that path, and the null becomes the
        // image's sprite.
        return Resources.Load<Sprite>("Art/" + type + "/" + level);
    }

    /// <summary>
    /// 显示或隐藏升级按钮
    /// </summary>
    private void ShowLevelUpButton()
    {
        if(Single<GamePassLevelManager>.GetInstance().CanLevelUp_List.Count > 0)
        {
            LevelUP_button.gameObject.SetActive(true);
        }    
        else
        {
            LevelUP_button.gameObject.SetActive(false);
        }
    }

    #endregion
}
