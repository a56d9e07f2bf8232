using UnityEngine;

/// <summary>
/// 引导控制 按类型选用同一物体上的圆形或矩形引导
/// </summary>
public class GuideController : MonoBehaviour
{
    private CircleGuide circleGuide;
    private RectGuide rectGuide;

    public void Guide(Canvas canvas, RectTransform target, GuideType guideType, float scale, float time)
    {
        switch (guideType)
        {
            case GuideType.Rect:
                if (rectGuide == null) rectGuide = GetComponent<RectGuide>() ?? gameObject.AddComponent<RectGuide>();
                if (circleGuide != null) circleGuide.enabled = false;
                rectGuide.enabled = true;
                rectGuide.Guide(canvas, target, scale, time);
                break;
            case GuideType.Circle:
                if (circleGuide == null) circleGuide = GetComponent<CircleGuide>() ?? gameObject.AddComponent<CircleGuide>();
                if (rectGuide != null) rectGuide.enabled = false;
                circleGuide.enabled = true;
                circleGuide.Guide(canvas, target, scale, time);
                break;
        }
    }
}
