using TMPro;
using UnityEngine;
/// <summary>
/// 通用的翻页面板
/// </summary>
public class UIFlapScreenCtrl : UISubControl
{
    /// <summary>
    /// Text field that UpdateScreen writes the message into.
    /// </summary>
    public TextMeshProUGUI tmpContent;//文本的信息
}
