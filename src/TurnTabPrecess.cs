/*
 * Turns a wheel result id into its effect. Red-packet and stamina ids open their panels through
 * PanelMgr. Phone and money ids raise a local count and show a progress popup out of 20, which the
 * close buttons hide.
 */
using System;
using ValnoRio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class TurnTabPrecess : MonoBehaviour
{
    public GameObject[] phoneAndMon; // 0-手机 1-金钱
    public Button[] closePhnoe;
    
    int phoneNum; // 当前转盘剩余手机碎片
    int moneyNum; // 当前转盘剩余金钱卡
    private float second = 3;
    TrunTableSys pane;
    int count;
    void Start()
    {
        OnInit();
    }
    public void SetTextNum(TrunTableSys pane)
    {
        // SetTextNum must run before a 102 or 104 result, since those branches call pane.OnOpen().
        // The counts are copied ints, so increments here do not change UITurnTableCtrl.
        this.pane = pane;
        phoneNum = GetComponent<UITurnTableCtrl>().phoneNum;
        moneyNum = GetComponent<UITurnTableCtrl>().moneyNum;
        
    }
    
    public void Controller(int num, int count)
    {
        Debug.Log("获取的转盘id：" + num);
        // Ids matched by no branch have no effect, and 103 and 107 only log.
        if (num == 101 || num == 106) //待提现红包
        {
            Single<PanelMgr>.Instance.ShowPanel<UITurntableRedbag>();
            this.count = count;
        }
        else if (num == 103 || num == 107) //再来一次
        {
            Debug.Log("看广告");
        }else if (num == 108 || num==105) //体力范
        {
            Single<PanelMgr>.Instance.ShowPanel<UITurntablePowerPanel>();
        }
        else if (num == 102) // 手机
        {
            phoneNum++;
            phoneAndMon[0].SetActive(true);
            phoneAndMon[0].GetComponent<RedPAndTL>().SetData(phoneNum);
            pane.OnOpen();
        }else if (num == 104)// 金钱
        {
           moneyNum++;
           phoneAndMon[1].SetActive(true);
           phoneAndMon[1].GetComponent<RedPAndTL>().SetData(moneyNum);
           pane.OnOpen();
        }

    }

    private void OnInit()
    {
        closePhnoe[0].onClick.AddListener(() =>
        {
            phoneAndMon[0].SetActive(false);
        });
        closePhnoe[1].onClick.AddListener(() =>
        {
            phoneAndMon[1].SetActive(false);
        });
    }
    
}
