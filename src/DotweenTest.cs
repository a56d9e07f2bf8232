/*
 * Waits times seconds after Start, then sends this object along a looping Catmull-Rom path through
 * three marker objects to Target, using speed as the whole trip's duration in seconds.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class DotweenTest : MonoBehaviour
{
    [Header("终点")]
    public GameObject Target;
    private Tweener tweenPath;
    [Header("曲线点1")]
    public GameObject tag1;
    [Header("曲线点2")]
    public GameObject tag2;
    [Header("曲线点3")]
    public GameObject tag3;
    [Header("起点到终点的总时间")]
    public float speed;
    [Header("延迟多少秒开始")]
    public float times;
    private Vector3 pos;
    Vector3[] path1 = new Vector3[5];

    private void Start()
    {
        pos = transform.position;    
        StartCoroutine(StayFuction());
    }

    IEnumerator StayFuction()
    {
        // Positions are read after the delay, so markers moved during the wait are captured where
        // they stand at that moment; SetLoops(-1) repeats the path forever with linear pacing.
        yield return new WaitForSeconds(times);
        path1[0] = this.transform.position;
        path1[1] = tag1.transform.position;
        path1[2] = tag2.transform.position;
        path1[3] = tag3.transform.position;
        path1[4] = Target.transform.position;
        tweenPath = transform.DOPath(path1, speed, PathType.CatmullRom, PathMode.Full3D)
            .SetLoops(-1).SetEase(Ease.Linear);
    }

   
}
