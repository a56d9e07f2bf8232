/*
 * Spins a wheel transform and stops it on a chosen slot. StartTurnWheel sets the target angle and
 * enters SpeedUp, and Update ramps the speed up. After speedUpTime it switches to an easing phase
 * that lerps the angle toward the target. Once within one degree, it hands the stored reward to
 * TurnTabPrecess.Controller.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using ValnoRio;

public class RotateGo : MonoBehaviour
{
    public Transform RollPanel;

    public enum RollState
    {
        None,
        SpeedUp,
        SpeedDown,
        End
    }

    RollState curState;

    //最大速度  相当于 v
    float MaxSpeed = 500;

    //加速到最大速度的时间  相当于 v/a
    float accelerateTime = 1f;
    //加速开始到减速开始的时间
    float speedUpTime = 3;

    //幅度衰减系数，这个越小最后停止的时间越长，根据需要修改一下
    float k = 2f;

    //目标停止角度
    float endAngle;

    int rollID;

    float allTime = 0;
    //系数
    float factor;

    float tempAngle;

    void Start()
    {
        rollID = 0;
    }

    void Update()
    {
        if(curState == RollState.None)
        {
            return;
        }

        allTime += Time.deltaTime;
        //加速阶段
        if(curState == RollState.SpeedUp)
        {
            // factor ramps from 0 to 1 over accelerateTime; at allTime 0.5 the wheel turns at 250
            // degrees per second, and from 1 s on at the full 500.
            factor = allTime / accelerateTime;
            factor = factor > 1 ? 1 : factor;
            //越来越快
            RollPanel.Rotate(new Vector3(0, 0, -1) * factor * MaxSpeed * Time.deltaTime, Space.Self);
            
        }

        //转动时间达到指定时间后，开始减速
        if (allTime >= speedUpTime && curState == RollState.SpeedUp)
        {
            curState = RollState.SpeedDown;
            // Lerping starts from the current on-screen angle (0 to 360, never below endAngle), so
            // the wheel does not jump and goes on clockwise.
            tempAngle = GetTempAngle();
            

            Debug.Log("tempAngle:" +tempAngle);
        }
        
        //在减速阶段
        if (curState == RollState.SpeedDown)
        {
            //在当前角度和最终角度之间做插值
            tempAngle = Mathf.Lerp(tempAngle, endAngle, Time.deltaTime * k);

            // Each frame the Lerp closes the fraction deltaTime * k of the remaining gap. At 60
            // fps that is about 3.3 percent, so a 290 degree gap falls under one degree after
            // roughly 167 frames, near 2.8 s.
            RollPanel.rotation = Quaternion.Euler(0, 0, tempAngle);

            //以差值表示速度的值来决定状态变化
            if(Mathf.Abs(tempAngle - endAngle) <= 1)
            {
                curState = RollState.None;

                turnTabPrecess.Controller(data.type_id, data.reward);
            }
        }
    }

    TurnTabPrecess turnTabPrecess;
    ValnoRio.PostTurnTableData data;
    public void StartTurnWheel(int id,ValnoRio.PostTurnTableData data,TurnTabPrecess turnTabPrecess)
    {
        // Calls while a spin is running are ignored.
        if (curState != RollState.None)
            return;

        this.data = data;
        this.turnTabPrecess = turnTabPrecess;

        allTime = 0;
        tempAngle = 0;

        //获取是哪个id
        rollID = id;
        Debug.Log("rollID: " + rollID);

        // Each id is 45 degrees further clockwise; id 2 gives -90.
        endAngle = -1 * rollID * 45;

        curState = RollState.SpeedUp;
    }

    float GetTempAngle()
    {
        Debug.Log("RollPanel.eulerAngles.z: " + RollPanel.eulerAngles.z);
        return RollPanel.eulerAngles.z;
    }
    public void CloseResultUI()
    {
        RestRollPanel();
    }
    void RestRollPanel()
    {
        RollPanel.rotation = Quaternion.identity;
        curState = RollState.None;
    }
}
