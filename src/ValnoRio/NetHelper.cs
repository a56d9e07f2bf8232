/*
 * Defines the data shapes for withdrawal and turntable requests and replies. Each reply wrapper
 * carries message, status and a data payload of its own type. These are the type arguments that
 * NormalNetCenter passes to NetTools.
 */
using System;
using UnityEngine;

using UnityEngine.Networking;
using LitJson;

namespace ValnoRio
{
    public class NormalMessage
    {
    }
    // 提现Getting
    [Serializable]
    public class GetDepositData
    {
        public string message;
        public int status;
        public DepositData[] data;
    }

    [Serializable]
    public class DepositData
    {
        /// <summary>
        /// DepostItem posts index back as number, chooses its button from state, and shows cost and
        /// cash.
        /// </summary>
        public int index;
        public int type;
        public double cash;
        public int cost;
        public int state;
        public int level;
        public int sign;
        public int daily_level;
        public int use_level;
    }
    //  提现post
    [Serializable]
    public class PostDeposit
    {
        public string message;
        public int status;
        /// <summary>
        /// DepostItem logs this value as the returned red-packet count.
        /// </summary>
        public int data;
    }

    [Serializable]
    public class PostDepositData
    {
        /// <summary>
        /// JsonUtility writes public fields by name, so this becomes the number key in the posted
        /// JSON.
        /// </summary>
        public int number;
    }

    [Serializable]
    public class GetTurnTable
    {
        public string message;
        public int status;
        public TurnTableData[] data;
    }

    [Serializable]
    public class TurnTableData
    {
        public int num;
        public int weight;
        public string desc;
        public string icon;
        public string reward_type;
    }

    [Serializable]
    public class GetTurnTablePhone
    {
        public string message;
        public int status;
        public GetTurnTablePhoneData data;
    }

    [Serializable]
    public class GetTurnTablePhoneData
    {
        public int phone;
        public int card;
        public double phone_percentage;
        public double card_percentage;
        public string data_start;
        public string data_end;
        public int luck_draw;
    }

    [Serializable]
    public class PostTurnTable
    {
        public string message;
        public int status;
        public PostTurnTableData data;
    }

    [Serializable]
    public class PostTurnTableData
    {
        public int surplus_quantity;
        public int type_id;
        public int reward;
    }
}
