/*
 * Tracks the player's energy (gold) balance and works out per-second output from the servant ids
 * held in twelve slots. It passes servant purchases on to GuideNetCenter and formats large numbers
 * with unit suffixes. OnOpenGuideSys loads the balance from the server and pushes formatted
 * figures into the shop panel, while ChangeEnergy adjusts the balance locally. Production uses one
 * interval: UpSpeedProduction sets it to 1.5 and ReturnSecond puts it back to 3.
 */
using System;
using System.Collections.Generic;
using Unity.Jobs;
using UnityEngine;
using ValnoRio;
/// <summary>
/// 能量系统（金币）
/// </summary>
public class EnergySystem : Single<EnergySystem>
{
    public double EnergyCount { get; private set; }

    private double EnergySceondProduction { get; set; } // 用于储存每秒产量

    /// <summary>
    /// One servant id per slot, with 0 meaning an empty slot, as GetEnergySceondProduction shows.
    /// </summary>
    public int[] GuideItemArray;


    public float produtInterval = 3f;

    public int redBagCount;

    private int MaxGuidLevel;


    /// <summary>
    /// BuyGuid sends this level when it is called with id -1.
    /// </summary>
    public int CanBuyLevel = 1;

    public double CanBuyAmount = 1;

    
 


    public void UpSpeedProduction() {

        produtInterval = 1.5f;

    }


    public int ReturnADUpSpeedCount() {

        return 5;
    }


    public void ReturnSecond() {
        produtInterval = 3;
    }

    public int GetMaxLevel()
    {
        return 1;
    }

    private void Awake()
    {
        // Twelve slots, all starting at 0, so production is 0 until ids are written in.
        GuideItemArray = new int[12];
    }
    public void OnOpenGuideSys()
    {
        Single<GuideNetCenter>.Instance.GetEnergy((GetEnergy msg) => {

            // double.Parse throws on text that is not a number; per_second is only logged and
            // shown, never stored in EnergySceondProduction.
            EnergyCount = double.Parse(msg.data.source);
           
            Debug.Log("当前秒产+" + msg.data.per_second);
            Debug.Log("当前能量+" + msg.data.source);
            // 刷新商店界面
            Single<PanelMgr>.Instance.GetPanel<GuideSystem>().mCtrl.shopPanel.SetEne(Numdispose(double.Parse(msg.data.source)), Numdispose(double.Parse(msg.data.per_second)));
            
            
        });
   
    }


    /// <summary>
    /// 增减能量
    /// </summary>
    /// <param name="energy"></param>
    public void ChangeEnergy(double energy)
    {
        // Pass a negative amount to spend; the shop refreshes after every change while the
        // servant screen is open (a tick may come in the frame it is left).
        EnergyCount += energy;
        Single<PanelMgr>.Instance.GetPanel<GuideSystem>()?.mCtrl.shopPanel.Refresh();
    }

    /// <summary>
    /// 获取每秒的产量
    /// </summary>
    /// <returns></returns>
    public double GetEnergySceondProduction()
    {
        // Recomputed from zero on each call: with slot ids 2 and 5 and the rest 0, the result is
        // the production of guard 2 plus that of guard 5.
        EnergySceondProduction = 0;
        for (int i = 0; i < GuideItemArray.Length; i++)
        {
            if (GuideItemArray[i] != 0)
            {
                EnergySceondProduction += ReadJson.Instance.ReadGuard(GuideItemArray[i]).production;
            }
        }
        return EnergySceondProduction;
    }
    
    public int GetIndusty()
    {
        return 11;
    }

    /// <summary>
    /// 购买家丁
    /// </summary>
    /// <param name="id"></param>
    /// <param name="action"></param>
    /// <returns></returns>
    public bool BuyGuid(int id,Action<BuyData> action)
    {


        // An id of -1 means buy at CanBuyLevel instead of a given id.
        if (id == -1)
        {
            Single<GuideNetCenter>.Instance.BuyGuide(CanBuyLevel, (BuyServant msg) => {
                Debug.Log("购买家丁" + msg.data.servant_price + "  " + msg.data.success);
                action?.Invoke(msg.data);

            });
        }
        else
        {
            Single<GuideNetCenter>.Instance.BuyGuide(id, (BuyServant msg) => {
                Debug.Log("购买家丁" + msg.data.servant_price + "  " + msg.data.success);
                action?.Invoke(msg.data);

            });
        }

        // Returns true as soon as the request is sent; price and success come later through
        // action.
        return true;
    }

    



    /// <summary>
    /// Shortens a number to at most three leading digits, two truncated decimals and a suffix: 1239
    /// gives "1.23K", 123456 gives "123.45K" and 1234567 gives "1.23M".
    /// </summary>
    public  string Numdispose(double Allcount)
    {
        string Allnum = Allcount.ToString();
        // Small values keep their default text, decimals included, so 999.5 shows as "999.5".
        if (Allcount < 1000)
        {
            return Allnum;
        }
        string[] priceArray = new string[] { "K", "M", "B", "T", "aa", "bb", "cc", "dd", "ee", "ff", "gg", "hh", "ii", "jj", "kk", "ll", "mm", "nn", "oo", "pp", "qq", "rr", "ss", "tt", "uu", "vv", "ww", "xx", "yy", "zz", "Aa", "Bb", "Cc", "Dd", "Ee", "Ff", "Gg" };

        bool isE = false;
        bool iszero = false;
        // Above fifteen nines the string is written with fifteen digits, so in E notation, such as
        // "1.23456789012346E+15".
        if (Allcount > 999999999999999)
        {
            isE = true;
            Allnum = Allcount.ToString("G15");
        }
        int lenght, suoyins;
        string unit;
        int i;
        string first;
        string last;
        if (isE)
        {
            int leng = Allnum.IndexOf("E");
            // Digit count is the exponent plus one, so E+15 gives 16 digits.
            lenght = int.Parse(Allnum.Substring(leng + 1)) + 1;
            if (Allnum.Contains("."))
            {
                // Keeps only the mantissa digits, without the point and padded with zeros, so the
                // two decimals below are digits.
                Allnum = Allnum.Remove(leng).Remove(1, 1).PadRight(5, '0');
            }
            else
            {
                // A mantissa without a point is a single digit; the result is rebuilt from the
                // digit count at the end.
                iszero = true;
            }


        }
        else
        {

            if (Allnum.Contains("."))
            {
                int sudu = Allnum.IndexOf(".");
                // Drops the fraction so the length counts whole digits only.
                Allnum = Allnum.Remove(sudu, Allnum.Length - sudu);
            }

            lenght = Allnum.Length;

        }

        // Each suffix covers three digits: 16 digits gives index 5, so unit "aa" with 1 leading
        // digit.
        suoyins = lenght / 3;

        unit = priceArray[(suoyins) - 1];

        i = lenght % 3;

        // A length that divides by three keeps a full three-digit group and the smaller suffix, so
        // 6 digits gives "K".
        if (i == 0)
        {
            i = 3;
            unit = priceArray[(suoyins) - 2];
        }

        first = Allnum.Substring(0, i);

        last = Allnum.Substring(i, 2);
        if (last == "00")
        {
            Allnum = first + unit;
        }
        else
        {
            Allnum = first + "." + last + unit;
        }
        if (iszero)
        {
            // For "1E+16", 17 digits gives i = 2, so the text becomes "10aa".
            Allnum = Math.Pow(10, i - 1).ToString() + unit;
        }
        return Allnum;
    }



}
