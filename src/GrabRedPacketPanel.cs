using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entry screen for the falling-envelope game. A hand hint and a pulse of the envelope button take
/// turns in a loop.
/// </summary>
public class GrabRedPacketPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GrabRedPacketPanel";
    private Image Hand_image;
    private Button RedPacket_button;
    public GrabRedPacketPanel() : base(new UIType(path)) { }
    public override void OnEnter()
    {
        base.OnEnter();
        this.UITool.GetOrAddComponentInChildren<Button>("Close_button").onClick.AddListener(() => {
            Single<PanelMgr>.GetInstance().ShowPanel(Single<PanelMgr>.GetInstance().GetPanel("MainPanel"));
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
        });
        RedPacket_button = this.UITool.GetOrAddComponentInChildren<Button>("RedPacket_button");
        // Removing this panel and then showing RedPacketGamePanel hands over straight to the mini
        // game.
        RedPacket_button.onClick.AddListener(() => {
            //处理找红包游戏逻辑
            Single<PanelMgr>.GetInstance().RemovePanel(thisPanel);
            Single<PanelMgr>.GetInstance().ShowPanel(new RedPacketGamePanel());
        });
        Hand_image = this.UITool.GetOrAddComponentInChildren<Image>("Hand_image");
        ShakeFigure();
    }

    /// <summary>
    /// Rotates the hand to 20 degrees on z over one second and back over the next. When that
    /// finishes, the envelope pulse starts, and the two methods keep calling each other.
    /// </summary>
    private void ShakeFigure()
    {
        
        Hand_image.transform.DORotateQuaternion(Quaternion.Euler( new Vector3(0, 0, 20)), 1f).OnComplete(() =>
            Hand_image.transform.DORotateQuaternion(Quaternion.identity, 1f).OnComplete(RedPaceketZoom));

    }
    private void RedPaceketZoom()
    {
        // The button grows to 1.1 over one second and shrinks back over the next; then the hand
        // rotation starts again.
        RedPacket_button.transform.DOScale(1.1f, 1f).OnComplete(() =>
            RedPacket_button.transform.DOScale(1f, 1f).OnComplete(ShakeFigure));

    }
}
