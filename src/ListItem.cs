using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item of a ListView, holding the objects its page looks up once.
/// </summary>
public class ListItem : MonoBehaviour
{
    Dictionary<string, object> customObjs = new Dictionary<string, object>();

    public void AddCustomObj(string key, object obj)
    {
        customObjs[key] = obj;
    }

    public T GetCustomObj<T>(string key)
    {
        return customObjs.GetByKey(key) is T t ? t : default(T);
    }
}
