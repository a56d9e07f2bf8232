/*
 * Tutorial menu: close removes it, and the two buttons open their tutorial pages on top while this
 * panel stays shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UItutorialPanel : BasePanel
{
    public UITutoPanelCtrl mCtrl;

    public UItutorialPanel() : base(new UIType("Prefabs/UI/UITurorial/UITutorpanel")) { }

    public override void OnEnter()
    {
        base.OnEnter();


        mCtrl = ctrl as UITutoPanelCtrl;

        mCtrl.closeBtn.onClick.AddListener(()=>
        {
            Single<PanelMgr>.Instance.RemovePanel(thisPanel);
        });
        mCtrl.baseTuro.onClick.AddListener(()=>
        {
          // A repeat click while the page is stored resumes it rather than creating another.
          Single<PanelMgr>.Instance.ShowPanel<UITutorial_ser>();  
        });
        mCtrl.superTuro.onClick.AddListener(()=>
        {
            Single<PanelMgr>.Instance.ShowPanel<UITutoSuper_ser>();
        });

    }
}
