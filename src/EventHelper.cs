/// <summary>
/// Handle returned by Register; Resease removes that registration from its event.
/// </summary>
public class EventHelper
{
    public IResease obj;
    public object   func;

    public void Resease()
    {
        obj.Resease(func);
    }
}
