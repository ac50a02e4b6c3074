/*
 * Keeps two lists of GameObjects for each key, the idle copies and the copies in use. GetList
 * creates either list on first use and drops entries Unity has destroyed. GetGameObjectFromPool
 * reactivates the first idle copy, instantiates source only when no idle copy is left, and returns
 * null when it has neither. ReturnGameObjectPool deactivates a copy and moves it from the used
 * list to the idle list. The key alone picks the lists, so source is never compared with the
 * copies already kept.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Copies of a source kept by key: an idle copy is reused before a new one is made; destroyed
/// copies are dropped.
/// </summary>
public class GameObjectPoolManager : SingerMonoObject<GameObjectPoolManager>
{
    Dictionary<string, List<GameObject>> idles = new Dictionary<string, List<GameObject>>();
    Dictionary<string, List<GameObject>> useds = new Dictionary<string, List<GameObject>>();

    List<GameObject> GetList(Dictionary<string, List<GameObject>> dic, string key)
    {
        if (!dic.ContainsKey(key))
        {
            dic[key] = new List<GameObject>();
        }
        // Unity's overloaded == makes a destroyed GameObject equal null, so this removes copies
        // destroyed elsewhere before any count or lookup.
        dic[key].RemoveAll(go => go == null);
        return dic[key];
    }

    public GameObject GetGameObjectFromPool(GameObject source, string key)
    {
        List<GameObject> idle = GetList(idles, key);
        GameObject go;
        if (idle.Count > 0)
        {
            // The oldest idle copy is reused first, since returned copies are appended at the end.
            go = idle[0];
            idle.RemoveAt(0);
        }
        else if (source != null)
        {
            go = Instantiate(source);
        }
        else
        {
            return null;
        }
        go.SetActive(true);
        GetList(useds, key).Add(go);
        return go;
    }

    public void ReturnGameObjectPool(GameObject go, string key)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(false);
        GetList(useds, key).Remove(go);
        List<GameObject> idle = GetList(idles, key);
        // A copy returned twice is listed once, so it can't be handed out twice.
        if (!idle.Contains(go))
        {
            idle.Add(go);
        }
    }

    public void ReturnAllObjes(string key)
    {
        // ToArray snapshots the used list, because each ReturnGameObjectPool call removes its copy
        // from that same list.
        GetList(useds, key).ToArray().ListDoSomething((go, ind) => ReturnGameObjectPool(go, key));
    }
}
