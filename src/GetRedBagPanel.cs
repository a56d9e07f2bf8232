/// <summary>
/// Red bag reward panel bound to its prefab; entering it does nothing.
/// </summary>
public class GetRedBagPanel : BasePanel
{
    private static readonly string path = "Prefabs/UI/Panel/GetRewarded/GetRedBagPanel";
    public GetRedBagPanel() : base(new UIType(path)) { }

    public override void OnEnter()
    {
    }
}
