/*
 * Formats seconds as minutes and seconds, e.g. 125 gives 02:05; minutes are not capped.
 */
using UnityEngine;


public class StringUtil
{
    /// <summary>
    /// 时间转换为00:00
    /// </summary>
    /// <param name="timeValue"></param>
    public static string ConvertTime(int timeValue)
    {
        return string.Format("{0:D2}:{1:D2}", timeValue / 60, timeValue % 60);
    }
}
