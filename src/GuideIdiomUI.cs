using UnityEngine;

/// <summary>
/// Sprites for each state of an idiom grid cell.
/// </summary>
public class GuideIdiomUI : MonoBehaviour
{
    /// <summary>
    /// 基础图片
    /// </summary>
    public Sprite BaseImage;
    /// <summary>
    /// 错误图片
    /// </summary>
    public Sprite ErroImage;
    /// <summary>
    /// 正确图片
    /// </summary>
    public Sprite TrueImage;
    /// <summary>
    /// 空白图片
    /// </summary>
    public Sprite EmptyImag;
    /// <summary>
    /// 选中
    /// </summary>
    public Sprite SelectingImag; 
}
