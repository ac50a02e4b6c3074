/*
 * Hands out pooled explosion effects by numeric id, loading each prefab from "Bowns/bown"+id and
 * pooling it under the key "bown"+id. Init must supply the parent transform and the sprite depth
 * before GetBown is called. Effects return to the pool on their own when their tween ends, or all
 * at once through ReturnEffectsToPool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BownManager : SingerObject<BownManager>
{
    string path = "Bowns/bown";

    Transform parent;
    /// <summary>
    /// Every id ever requested, so ReturnEffectsToPool knows which pool keys to empty.
    /// </summary>
    List<int> ids = new List<int>();

    private int effDepth=0;

    public void Init(Transform _parent,int _effDepth)
    {
        parent =_parent;
        effDepth = _effDepth;

    }

    public GameObject GetBown(int id, Vector3 pos,bool isLocal=true)
    {
        if (!ids.Contains(id))
        {
            ids.Add(id);
        }


      GameObject source = GetSource(id);
        GameObject eff = SingerMonoObject<GameObjectPoolManager>.inst.GetGameObjectFromPool(source, "bown"+id);


        if (eff == null)
        {

            Debug.LogError("没有对应ID的爆炸效果");
            return eff;
        }




        eff.SetParent(parent.gameObject, true);
       
        eff.SetPosition(pos,isLocal);
        var ef = eff.GetComponent<BownEffect>();
        if (ef != null)
        {
            // The id must be stored before Play, because the effect's own return to the pool
            // builds the pool key from it.
            ef.id = id;
            ef.Play(effDepth);
        }
        return eff;

    }


    public void ReturnEffectsToPool()
    {
         ids.ListDoSomething((id, ind) => {
            SingerMonoObject<GameObjectPoolManager>.inst.ReturnAllObjes("bown"+id);


        });
    }

     public void ReturnPool(BownEffect ef)
    {
        if (ef!=null)
        {
            SingerMonoObject<GameObjectPoolManager>.inst.ReturnGameObjectPool(ef.gameObject, "bown"+ef.id);
        }


    }







    private GameObject GetSource(int id)
    {
        GameObject go = SingerObject<AssetsManager>.inst.Load<GameObject>(path + id);
        return go;
    }




}
