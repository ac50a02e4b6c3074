/*
 * Holds the static item table and the player's item counts, reporting each change through its own
 * Actions and through the EventDispatcher. Item ids are banded by type: below 10000 ordinary
 * items, 10000 to 19999 skins, and 20000 to 29999 money. Init loads the table before the cached
 * counts, and Save writes only the counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : SingerObject<ItemManager>
{
    public Action<int,int> OnItemCountChange=null;
    public Action<int, int> OnUseItem = null;

    /// <summary>
    /// 物品基本数据
    /// </summary>
    Dictionary<int,Item> items=new Dictionary<int, Item>();
    /// <summary>
    /// 物品数量
    /// </summary>
    Dictionary<int, int> itemCounts = new Dictionary<int, int>();
    /// <summary>
    /// The cache key is prefixed with Application.productName, so counts are stored per product.
    /// </summary>
    string CacheName = Application.productName + "_Items";

    //获取道具id根据类型
    public List<int> GetItemIdsByType(ItemType type)
    {
        List<int> ids = new List<int>();
        // The enum value is the band's exclusive upper bound: Skin gives 20000, so the filter
        // keeps ids from 10000 to 19999.
        int intType = (int)type;
        items.DicDoSomething((k, v) => {

            // Each type holds the ids below its bound and from the bound before it.
            if (k<intType && k>=intType-itemType)
            {
                ids.Add(k);
            }
        });
        return ids;

        
    }

 

    const int itemType = 10000;
    const int skinType = 20000;
    const int moneyType= 30000;
    public bool IsNormalItem(int id)
    {
        // IsNormalItem also accepts negative ids, while GetItemIdsByType(Normal) keeps only ids
        // from 0 to 9999.
        return id < itemType;

    }

    public bool IsSkin(int id)
    {

        return id < skinType && !IsNormalItem(id);

    }

    public bool IsMoney(int id)
    {

        return id < moneyType && id>=skinType;

    }
    
    public enum ItemType
    {
        Normal  = itemType,
        Skin=skinType,
        Money= moneyType,
    }


    #region 生命周期

    public void Init()
    {
        ReloadTable();
        ReloadUserData();
    }

    #endregion



    #region 物品信息

    /// <summary>
    ///  获取物品数量
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetItemCount(int id)
    {
        int count = 0;
        // TryGetValue leaves 0 for an id never owned, so a missing count reads as zero.
        itemCounts.TryGetValue(id, out count);
        return count;
    }


    /// <summary>
    /// 获取物品名称
    /// </summary>
    public string GetItemName(int id)
    {

        Item item = GetItem(id);
        if (item!=null)
        {
            return item.name;
        }
        return string.Empty;
    }

    /// <summary>
    ///  获取物品描述
    /// </summary>
    public string GetItemDesc(int id)
    {
        Item item = GetItem(id);
        if (item != null)
        {
            return item.desc;
        }
        return string.Empty;
    }


    /// <summary>
    /// 获取物品类
    /// </summary>
    /// <param name="id"></param>
    public Item GetItem(int id)
    {
        if (items.ContainsKey(id))
        {
            return items[id];
        }
        return null;


    }

    #endregion


    #region 操作方法


    /// <summary>
    /// 增加物品数量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void AddItem(int id, int count)
    {
        // An item never owned before starts from 0.
        itemCounts[id] = GetItemCount(id) + count;
        // Listeners get the change, not the new total: adding 3 to a count of 5 reports (id, 3).
        OnItemCountChange.Excute(id, count);
        SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnItemCountChange, new int[] { id, count });
    }


    /// <summary>
    ///减少物品数量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void UseItem(int id, int count)
    {
        // Only ids already in the counts change, and others are ignored with no events. The count
        // change is reported as -count and then the use event as count, so using 2 reports (id,
        // -2) and then (id, 2).
        if (itemCounts.ContainsKey(id))
        {
            itemCounts[id] -= count;
            OnItemCountChange.Excute(id, -count);
            SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnItemCountChange, new int[] { id, -count });
            OnUseItem.Excute(id, count);
            SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnUseItem, new int[] { id, count });
        }
    }

    #endregion 


    #region 缓存


    public void Save()
    {
        UtilsTableData.SaveDatas(CacheName, itemCounts);
    }
    #endregion


    #region 加载缓存和表

    /// <summary>
    /// 加载表
    /// </summary>
    public void ReloadTable()
    {
        //重新加载表
        items.Clear();
        // A repeated id overwrites the earlier entry, so the last row with that id wins.
        var datas=ItemList.inst;
        if (datas!=null)
        {
            datas.list.ListDoSomething((it, ind) =>
            {
                if (it != null)
                {
                    items[it.id] = it;
                }
            });

        }



    }

    /// <summary>
    /// Replaces the whole counts dictionary with the cached one, so any unsaved changes are
    /// dropped.
    /// </summary>
    public void ReloadUserData()
    {

        //解析缓存
        itemCounts = UtilsTableData.GetIntIntDatasFromCache(CacheName);

    }


    #endregion

}
