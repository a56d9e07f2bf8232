/*
 * Rectangular mask guide. After the base sets _Center, it sends half the target's canvas width and
 * height as _SliderX and _SliderY. The scaling overload starts at scale times those sizes and
 * lerps back as the base timer runs from 0 to 1.
 */
using UnityEngine;

/// <summary>
/// 矩形遮罩引导
/// </summary>
public class RectGuide : GuideBase
{
    private float width;
    private float height;
    private float scaleWidth;
    private float scaleHeight;

    public override void Guide(Canvas canvas, RectTransform target)
    {
        base.Guide(canvas, target);
        width = (targetCorners[3].x - targetCorners[0].x) / 2;
        height = (targetCorners[1].y - targetCorners[0].y) / 2;
        material.SetFloat("_SliderX", width);
        material.SetFloat("_SliderY", height);
    }

    public override void Guide(Canvas canvas, RectTransform target, float scale, float time)
    {
        Guide(canvas, target);
        // For example, with a half width of 50 and a scale of 3, the rectangle starts at 150 and
        // ends at 50.
        scaleWidth = width * scale;
        scaleHeight = height * scale;
        material.SetFloat("_SliderX", scaleWidth);
        material.SetFloat("_SliderY", scaleHeight);
        this.time = time;
        isScaling = true;
        timer = 0;
    }

    protected override void Update()
    {
        base.Update();
        if (isScaling)
        {
            material.SetFloat("_SliderX", Mathf.Lerp(scaleWidth, width, timer));
            material.SetFloat("_SliderY", Mathf.Lerp(scaleHeight, height, timer));
        }
    }
}
