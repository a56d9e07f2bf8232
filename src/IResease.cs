/*
 * Base for all event classes; each constructor adds the instance to one static list so every event
 * can be cleared together.
 */
using System.Collections.Generic;

/// <summary>
/// 留一个接口方便做全局记录
/// </summary>
public abstract class IResease
{
    public static List<IResease> eventList = new List<IResease>();

    public IResease()
    {
        eventList.Add(this);
    }
    
    public abstract void Resease(object func);
    
    
    public abstract void RemoveAllListeners();
}
