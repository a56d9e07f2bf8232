/*
 * Spawns a burst of FlyUnit clones one after another and sets each one flying from start to end.
 * The work runs on a coroutine registered with CoroutineMgr under EWorkType.UI. The passed FlyUnit
 * acts as a template: it is cloned under parent, and after the last spawn it is destroyed, so
 * callers must not reuse it.
 */
using System.Collections;
using UnityEngine;

public class CurrencyFlyHelper
{
    public const int maxCount = 10;

    public const float createInterval = 0.3f;

    static IEnumerator ShowFly(int unitCount, FlyUnit flyUnit, Transform parent, Vector3 startPoint = new Vector3(), Vector3 endPoint = new Vector3())
    {
        // The count is clamped to 0..10 and spawns are 0.3 s apart. For unitCount 25, ten clones
        // appear between 0 s and 2.7 s, and the template is destroyed at 3.0 s, after the final
        // wait. A count of 0 or less destroys the template on the first step.
        int count = Mathf.Clamp(unitCount, 0, maxCount);
        for (int i = 0; i < count; i++)
        {
            FlyUnit ui = Object.Instantiate(flyUnit, parent);
            ui.SetActiveEx(true);
            ui.threshold = Random.Range(0f, 0.8f);
            ui.anglethreshold = Random.Range(0f, 1f);
            ui.ShowContinueBsFlyAnima(startPoint, endPoint);
            yield return WaitForSecondsCache.GetWaitForSeconds(createInterval);
        }
        if (flyUnit != null)
        {
            Object.Destroy(flyUnit.gameObject);
        }
    }

    static IEnumerator ShowLineFly(int unitCount, FlyUnit flyUnit, Transform parent, Vector3 startPoint = new Vector3(), Vector3 endPoint = new Vector3())
    {
        int count = Mathf.Clamp(unitCount, 0, maxCount);
        for (int i = 0; i < count; i++)
        {
            FlyUnit ui = Object.Instantiate(flyUnit, parent);
            ui.SetActiveEx(true);
            ui.ShowContinueFlyAnima(startPoint, endPoint);
            yield return WaitForSecondsCache.GetWaitForSeconds(createInterval);
        }
        if (flyUnit != null)
        {
            Object.Destroy(flyUnit.gameObject);
        }
    }

    /// <summary>
    /// 单条线的飞行
    /// </summary>
    public static void RunLineFly(int unitCount, FlyUnit flyUnit, Transform parent, Vector3 startPoint = new Vector3(), Vector3 endPoint = new Vector3())
    {
        if (flyUnit == null) return;
        // Because the coroutine is grouped under EWorkType.UI, clearing that group stops further
        // spawns and leaves the template undestroyed.
        Single<CoroutineMgr>.Instance.StartCoroutine(EWorkType.UI, ShowLineFly(unitCount, flyUnit, parent, startPoint, endPoint));
    }
    public static void RunFly(int unitCount, FlyUnit flyUnit, Transform parent, Vector3 startPoint = new Vector3(), Vector3 endPoint = new Vector3())
    {
        if (flyUnit == null) return;
        Single<CoroutineMgr>.Instance.StartCoroutine(EWorkType.UI, ShowFly(unitCount, flyUnit, parent, startPoint, endPoint));
    }

}
