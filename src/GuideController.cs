/*
 * Hands a guide request to the CircleGuide or RectGuide fetched from the same object in Awake,
 * chosen by guideType. The chosen component must exist there, and a GuideType value outside the
 * two cases does nothing.
 */
using UnityEngine;

/// <summary>
/// 引导控制 按类型选用同一物体上的圆形或矩形引导
/// </summary>
public class GuideController : MonoBehaviour
{
    private CircleGuide circleGuide;
    private RectGuide rectGuide;

    private void Awake()
    {
        circleGuide = GetComponent<CircleGuide>();
        rectGuide = GetComponent<RectGuide>();
    }

    public void Guide(Canvas canvas, RectTransform target, GuideType guideType, float scale, float time)
    {
        switch (guideType)
        {
            case GuideType.Rect:
                rectGuide.Guide(canvas, target, scale, time);
                break;
            case GuideType.Circle:
                circleGuide.Guide(canvas, target, scale, time);
                break;
        }
    }
}
