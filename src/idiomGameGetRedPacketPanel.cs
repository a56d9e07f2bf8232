/*
 * Reward popup that closes itself after CloseTime (3) through TimeTool. If the game is still in
 * IdiomGame state, it then broadcasts OnGamePass, which idiomGamePanel answers by moving on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
public class idiomGameGetRedPacketPanel : BasePanel
{
    static readonly string path = "Prefabs/UI/Panel/GetRewarded/idiomGameGetRedPacketPanel";

    TMPro.TextMeshProUGUI Count_text;
    private float CloseTime = 3;
    public idiomGameGetRedPacketPanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
        base.OnEnter();
        Count_text = UITool.GetOrAddComponentInChildren<TMPro.TextMeshProUGUI>("Count_text");
        Single<TimeTool>.GetInstance().TimeOutCallFun(CloseTime, QuicThePanel);
    }

    void QuicThePanel()
    {
        Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
        if(Single<GameManager>.GetInstance().gameState == GameState.IdiomGame)
        {
            EventManager.OnGamePass.BroadcastMessage();
        }
    }
    /// <summary>
    /// Needs OnEnter to have run first, since Count_text is found there; the default gives "+360".
    /// </summary>
    public void ChangeCout(int _count = 360)
    {
        this.Count_text.text = "+" + _count.ToString();
    }

}
