/*
 * Moves this object along DOTween paths from a start point to an end point, then destroys its own
 * GameObject when the sequence completes. Each Show method first resolves the endpoints, using the
 * passed vectors unless both are zero and otherwise the positions of the serialized startPoint and
 * endPoint transforms, and then jumps to the start. ShowContinueFlyAnima flies straight,
 * ShowContinueBsFlyAnima flies a curve bent by GetHeightPoint, and ShowFlyAnima plays a pop and
 * bounce phase before a curved flight. The tweens are built when Show is called, so the endpoints
 * are fixed from then on.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class FlyUnit : MonoBehaviour
{
    public Transform startPoint;
    public Transform endPoint;
    /// <summary>
    /// Callers set these two values before calling Show; they scale the height, lean and timing of
    /// the ShowFlyAnima bounce phase.
    /// </summary>
    [HideInInspector, Range(0f, 1f)]
    public float threshold;
    [HideInInspector, Range(0f, 1f)]
    public float anglethreshold;

    private Vector3 startPointVt;

    private Vector3 endPointVt;

    private float _y;

    private Vector3 endPos;
    void Start()
    {
    }

    /// <summary>
    /// 连续飞行的动画
    /// </summary>
    /// <param name="_startPoint"></param>
    /// <param name="_endPoint"></param>
    public void ShowContinueFlyAnima(Vector3 _startPoint = new Vector3(), Vector3 _endPoint = new Vector3())
    {
        if (_startPoint != Vector3.zero || _endPoint != Vector3.zero)
        {
            startPointVt = _startPoint;
            endPointVt = _endPoint;
            transform.position = _startPoint;
        }
        else
        {
            startPointVt = startPoint.position;
            endPointVt = endPoint.position;
            transform.position = startPoint.position;
        }

        Sequence sequence = DOTween.Sequence();

        sequence.Append(AnimaFlyLine()).OnComplete(() =>
        {
            Destroy(this.gameObject);
        });

        sequence.Play();

    }

    /// <summary>
    /// 连续飞行 存在抛物线
    /// </summary>
    /// <param name="_startPoint"></param>
    /// <param name="_endPoint"></param>
    public void ShowContinueBsFlyAnima(Vector3 _startPoint = new Vector3(), Vector3 _endPoint = new Vector3())
    {
        if (_startPoint != Vector3.zero || _endPoint != Vector3.zero)
        {
            startPointVt = _startPoint;
            endPointVt = _endPoint;
            transform.position = _startPoint;
        }
        else
        {
            startPointVt = startPoint.position;
            endPointVt = endPoint.position;
            transform.position = startPoint.position;
        }

        Sequence sequence = DOTween.Sequence();

        sequence.Append(ParabolaAnimaFly()).OnComplete(() =>
        {
            Destroy(this.gameObject);
        });

        sequence.Play();

    }

    /// <summary>
    /// 传入起点和终点
    /// </summary>
    /// <param name="_startPoint"></param>
    /// <param name="_endPoint"></param>
    public void ShowFlyAnima(Vector3 _startPoint = new Vector3(), Vector3 _endPoint = new Vector3())
    {
        if (_startPoint != Vector3.zero || _endPoint != Vector3.zero)
        {
            startPointVt = _startPoint;
            endPointVt = _endPoint;
            transform.position = _startPoint;
        }
        else
        {
            startPointVt = startPoint.position;
            endPointVt = endPoint.position;
            transform.position = startPoint.position;
        }

        Sequence sequence = DOTween.Sequence();

        // Arguments are evaluated left to right, so AnimaOne records _y before any AnimaTwo call
        // reads it. With threshold 0.5 the steps last 0.25, 0.4, 0.3, 0.2 and 0.1 s, followed by
        // the 1.5 s flight, 2.75 s in all.
        sequence.Append(AnimaOne()).Append(AnimaTwo(1)).Append(AnimaTwo(2)).Append(AnimaTwo(3))

            .Append(AnimaTwo(4)).Append(AnimaFly()).OnComplete(() =>
            {
                Destroy(this.gameObject);
            });

        sequence.Play();

    }


    private float MaxHeight = 10f;
    private float MaxAngle = 60f;
    private float MinAngle = -60f;
    private float MaxShowTime = 0.5f;
    /// <summary>
    /// 第一阶段的缓动
    /// </summary>
    /// <returns></returns>
    public Tween AnimaOne()
    {
        // The height is threshold times 10, and the lean is lerped from -60 to 60 degrees about Z.
        // Threshold 0.5 and anglethreshold 0.5 give a point 5 units straight above the start,
        // reached in 0.25 s.
        float y = MaxHeight * threshold;
        float angle = Mathf.Lerp(MinAngle, MaxAngle, anglethreshold);
        Vector3 vt = startPointVt + Quaternion.AngleAxis(angle, Vector3.forward) * (Vector3.up * y);
        endPos = vt;
        _y = vt.y;
        float time = MaxShowTime * threshold;
        return transform.DOMove(vt, time).SetEase(Ease.Linear);
    }

    private float MaxDownTime = 0.5f;
    public Tween AnimaTwo(int count)
    {
        Sequence sequence = DOTween.Sequence();

        float time = MaxDownTime * threshold;
        // Each bounce drops to the start height and rises again; its legs are shortened by count/5
        // and its peak is lowered by count/4 of the rise. With threshold 0.5 and a 5 unit rise,
        // count 2 has 0.15 s legs and a 2.5 unit peak, and count 4 ends at the start height. Only
        // Y moves, so X stays where AnimaOne left it.
        time -= time * (count / 5.0f);

        float _y = this._y - (this._y - startPointVt.y) * (count / 4f);

        sequence.Append(transform.DOMoveY(startPointVt.y, time)).
                Append(transform.DOMoveY(_y, time)).SetEase(Ease.Linear);

        return sequence;
    }

    public static Vector2 GetVerticalDir(Vector2 vt)
    {

        // Rotating 90 degrees about -Z turns the vector clockwise, so (1,0) gives (0,-1); a zero
        // vector stays zero.
        Vector2 vector = Quaternion.AngleAxis(90, Vector3.back) * vt;

        return vector.normalized;
    }


    float MaxFlyTime = 1.5f;
    public Tween AnimaFlyLine()
    {
        float time = MaxFlyTime;
        return transform.DOMove(endPointVt, time).SetEase(Ease.InOutQuint);
    }
    public Vector3 GetHeightPoint(Vector3 start, Vector3 end)
    {
        Vector3 dir = end - start;
        float distance = dir.magnitude;
        Vector3 point = Vector3.zero;
        // The control point sits up and forward by a quarter of the distance, or back by a third
        // when the end is not to the right. Start (0,0) and end (8,0) give (2,2). Building the
        // point from Vector2 sets Z to 0.
        if (end.x > start.x)
        {
            point = new Vector2(start.x + distance / 4, start.y + distance / 4);
        }
        else
        {
            point = new Vector2(start.x - distance / 3, start.y + distance / 4);
        }

        return point;
    }


    public Tween ParabolaAnimaFly()
    {
        float time = MaxFlyTime;
        Vector3[] vts = new Vector3[3];
        vts[0] = startPointVt;
        vts[1] = GetHeightPoint(startPointVt, endPointVt);
        vts[2] = endPointVt;
        return transform.DOPath(vts, time, PathType.CatmullRom, PathMode.TopDown2D).SetEase(Ease.InExpo);
    }

    public Tween AnimaFly()
    {
        float time = MaxFlyTime;
        Vector3[] vts = new Vector3[3];
        Vector3 direction = endPointVt - startPointVt;
        // The Vector3 direction converts to Vector2, dropping Z. A direction of (4,0,0) gives a
        // control point 2 right of the start and 3 below it.
        Vector3 vertical = GetVerticalDir(direction) * 3;
        vts[0] = startPointVt;
        vts[1] = startPointVt + direction / 2 + vertical;
        vts[2] = endPointVt;
        return transform.DOPath(vts, time, PathType.CatmullRom, PathMode.TopDown2D).SetEase(Ease.InExpo);
    }
}
