using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeTool : Single<TimeTool>
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    /// <summary>
    /// Runs action once after _duration seconds; the coroutine lives on this object, so disabling
    /// or destroying it first cancels the call.
    /// </summary>
    public  void TimeOutCallFun(float _duration,  System.Action action =null)
    {


        StartCoroutine(ITimeOutCallFun( _duration, action));

    }


    IEnumerator ITimeOutCallFun(float _duration, System.Action action = null)
    {

        
        yield return new WaitForSeconds(_duration);



        action?.Invoke();


    }



}
