/*
 * Draws a circular cutout in the guide mask around a target by writing a radius into the
 * material's _Slider value. The radius is half the target's diagonal plus the radius padding. The
 * timed overload starts the circle at a multiple of that diagonal and lets Update ease it back.
 */
using UnityEngine;

/// <summary>
/// 圆形遮罩引导
/// </summary>
public class CircleGuide : GuideBase
{
    private float r;
    private float scaleR;

    public float radius;


    public override void Guide(Canvas canvas, RectTransform target)
    {
        base.Guide(canvas, target);
        float w2 = (targetCorners[3].x - targetCorners[0].x) / 2;
        float h2 = (targetCorners[1].y - targetCorners[0].y) / 2;
        // Half the diagonal of the target corners taken from the base, so the circle reaches the
        // corners; a 200 by 100 target gives sqrt(100² + 50²) ≈ 111.8.
        r = Mathf.Sqrt((w2 * w2) + (h2 * h2));

        material.SetFloat("_Slider", r + radius);
    }


    public override void Guide(Canvas canvas, RectTransform target, float scale, float time)
    {
        Guide(canvas, target);
        // The start size skips the padding, for example scale 3 with r 111.8 gives 335.4.
        scaleR = r * scale;
        material.SetFloat("_Slider", scaleR);
        this.time = time;
        isScaling = true;
        timer = 0;
    }

    protected override void Update()
    {
        base.Update();
        if (isScaling)
        {
            // Lerp clamps timer to 0..1, so the circle settles at r plus the radius padding.
            material.SetFloat("_Slider", Mathf.Lerp(scaleR, r + radius, timer));
        }
    }
}
