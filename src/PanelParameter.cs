using UnityEngine;

/// <summary>
/// 用来交互面板的参数传递
/// </summary>
public class PanelParameter
{
    /// <summary>
    /// Holds nothing. Panels receive it as param when they are shown.
    /// </summary>
    public PanelParameter() { }

}
