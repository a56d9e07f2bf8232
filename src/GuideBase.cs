/*
 * Guide maps the target's four world corners onto the canvas plane and sends their midpoint to the
 * Image's material as _Center. Update adds deltaTime/time to timer while isScaling is set, so
 * timer reaches 1 after time seconds, for subclasses to lerp with.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 遮罩引导基类 把目标的四个角转到画布上 交给遮罩材质
/// </summary>
[RequireComponent(typeof(Image))]
public class GuideBase : MonoBehaviour
{
    protected Material material;
    protected Vector3 center;
    protected Vector3[] targetCorners = new Vector3[4];

    protected float timer;
    protected float time;
    protected bool isScaling;

    protected virtual void Update()
    {
        if (isScaling)
        {
            timer += Time.deltaTime * 1 / time;
        }
    }

    public virtual void Guide(Canvas canvas, RectTransform target)
    {
        material = GetComponent<Image>().material;
        target.GetWorldCorners(targetCorners);
        for (int i = 0; i < targetCorners.Length; i++)
        {
            RectTransformUtility.ScreenPointToWorldPointInRectangle(canvas.transform as RectTransform, targetCorners[i], canvas.worldCamera, out targetCorners[i]);
        }
        // GetWorldCorners orders them bottom-left, top-left, top-right, bottom-right, so corners 0
        // and 3 span the width and corners 0 and 1 span the height.
        center.x = targetCorners[0].x + (targetCorners[3].x - targetCorners[0].x) / 2;
        center.y = targetCorners[0].y + (targetCorners[1].y - targetCorners[0].y) / 2;
        material.SetVector("_Center", center);
    }

    public virtual void Guide(Canvas canvas, RectTransform target, float scale, float time)
    {
    }
}
