/*
 * Loads the loading screen and keeps its Progress slider and Value text in public fields so other
 * code can update them; nothing here changes their values.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LoadingPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/LoadingPanel";

    public Slider slider;
    public Text text;
    public LoadingPanel() : base(new UIType(path)) { }
    public override void OnEnter()
    {
        base.OnEnter();
        slider = this.UITool.GetOrAddComponentInChildren<Slider>("Progress");
        text = this.UITool.GetOrAddComponentInChildren<Text>("Value");


    }
}
