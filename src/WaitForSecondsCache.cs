/*
 * Reuses one WaitForSeconds per exact float duration, so coroutines need not allocate a new one
 * for each wait.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaitForSecondsCache 
{


    static Dictionary<float, WaitForSeconds> s_dic = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds GetWaitForSeconds(float t)
    {
        if (!s_dic.ContainsKey(t))
            s_dic[t] = new WaitForSeconds(t);
        return s_dic[t];
    }
}
