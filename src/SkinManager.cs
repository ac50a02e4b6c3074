/*
 * Derives skin data from item ids in the 10000 to 19999 band: the thousands digit gives the skin
 * type and the rest is an index below 1000. Init groups the skin item ids by type and loads the
 * currently worn skin for each type from cache, so ItemManager must be initialized first. A skin
 * counts as unlocked when the matching item is owned.
 */
using System.Collections.Generic;
using UnityEngine;
public class SkinManager : SingerObject<SkinManager>
{
    private string CacheName = Application.productName + "_CurSkins";
    /// <summary>
    /// 当前使用的皮肤
    /// </summary>
   public List<int> curSkins;

    /// <summary>
    ///  皮肤信息 皮肤类型 皮肤哪些id
    /// </summary>
    public Dictionary<SkinClassify.SkinType, List<int>> skins;


    public void Init()
    {
        //获取道具里面的皮肤信息
        var skinIds=SingerObject<ItemManager>.inst.GetItemIdsByType(ItemManager.ItemType.Skin);
        skins =new Dictionary<SkinClassify.SkinType, List<int>>();
        curSkins = UtilsTableData.GetIntListFromCache(CacheName);
        int skinId = 10000;//皮肤最小单位
        skinIds.ListDoSomething((id, ind) => {

            SkinClassify.SkinType type= GetItemSkinType(id);
            if (!skins.ContainsKey(type)) {
                skins[type] = new List<int>();
            }

            // Stores the index within the type, so item 12005 adds 5 under type 2.
            skins[type].Add(id% (skinId / 10));
        });




    }


    /// <summary>
    ///  获取当前使用的道具id
    /// </summary>
    /// <param name="type"></param>
    public  int GetCurSkinId(SkinClassify.SkinType type)
    {
        // curSkins is indexed by the SkinType value, one slot per type.
        return curSkins.GetByIndex((int)type);
    }


    /// <summary>
    /// 检查解锁
    /// </summary>
    /// <param name="typeId"></param>
    /// <param name="id"></param>
    public bool IsUnlock(SkinClassify.SkinType type,int id)
    {
        int iid = GetSkinItemId(type, id);
        return SingerObject<ItemManager>.inst.GetItemCount(iid) > 0;
    }

    /// <summary>
    ///  根据类型和id获取道具ID
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetSkinItemId(SkinClassify.SkinType type, int id)
    {
        //道具id
        int itemId = 10000;
        // Inverse of GetItemSkinType and GetItemSkinId: type 2 and id 5 give 10000 + 1000*2 + 5 =
        // 12005.
        return itemId + itemId / 10 * (int)type + id;

    }



    //道具ID转换为皮肤类型
    public SkinClassify.SkinType GetItemSkinType(int itemId)
    {
        itemId = (itemId - 10000) / 1000;
        return (SkinClassify.SkinType)itemId;
    }

    //道具的id转换为皮肤类型的id
    public int GetItemSkinId(int itemId)
    {
       return itemId % 1000;
    }


    public void Save()
    {
        UtilsTableData.SaveDatas(CacheName, curSkins);
    }

}
