/*
 * Tracks currency balances keyed by MoneyType, loads them from and saves them to a cache, and
 * announces every change with a signed delta through OnMoneyChange and the EventDispatcher. Init
 * must run first, because the balance dictionary is created only there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class MoneyManager : SingerObject<MoneyManager>
{
    private string CacheName = Application.productName + "_Moneys";
    public Action<MoneyType, int> OnMoneyChange = null;


    public enum MoneyType
    {
        Money1,//默认金钱


    }

    Dictionary<int, int> moneys=null;

    public int GetMoney(MoneyType typ = MoneyType.Money1)
    {
        int value = 0;
        moneys.TryGetValue((int)typ,out value);
        return value;
    }

    /// <summary>
    /// Spending fails and changes nothing when the balance is short: with a balance of 50,
    /// UseMoney(80) returns false, while UseMoney(30) leaves 20 and reports -30.
    /// </summary>
    public bool UseMoney(int value, MoneyType typ = MoneyType.Money1)
    {
        if (IsEnoughMoney(value, typ))
        {

            int prevValue = GetMoney(typ);
            moneys[(int)typ] = prevValue - value;
            OnMoneyChange.Excute(typ, -value);
            SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnMoneyChange, new int[] { (int)typ,-value});
            return true;
        }
       return false;
    }

    /// <summary>
    /// Reports +value, and a type with no cached balance starts from 0.
    /// </summary>
    public void AddMoney(int value, MoneyType typ = MoneyType.Money1)
    {
        int prevValue = GetMoney(typ);
        moneys[(int)typ] = prevValue + value;
        OnMoneyChange.Excute(typ, value);
        SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnMoneyChange, new int[] { (int)typ, value });
    }


    public bool IsEnoughMoney(int value, MoneyType typ = MoneyType.Money1) {

        return GetMoney(typ) >= value;

    }

    public void Save()
    {
        UtilsTableData.SaveDatas(CacheName,moneys);
    }

    public void Init()
    {

        //缓存解析为对象
         moneys =UtilsTableData.GetIntIntDatasFromCache(CacheName);

    }



}
