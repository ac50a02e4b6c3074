/*
 * Null-tolerant extension helpers. The delegate runners skip a null delegate. The collection
 * walkers go over a snapshot, so the action may change the collection. The lookups give default(T)
 * for a missing index or key instead of throwing. The GameObject helpers wrap component and
 * transform calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UtilsExtension
{
    public static void Excute(this Action action)
    {
        if (action != null)
        {
            action();
        }
    }

    public static void Excute<T>(this Action<T> action, T arg)
    {
        if (action != null)
        {
            action(arg);
        }
    }

    public static void Excute<T1, T2>(this Action<T1, T2> action, T1 arg1, T2 arg2)
    {
        if (action != null)
        {
            action(arg1, arg2);
        }
    }

    /// <summary>
    /// Runs over a copy, so the action may change the list.
    /// </summary>
    public static void ListDoSomething<T>(this IList<T> list, Action<T, int> action)
    {
        if (list == null)
        {
            return;
        }
        T[] items = new T[list.Count];
        list.CopyTo(items, 0);
        for (int i = 0; i < items.Length; i++)
        {
            action(items[i], i);
        }
    }

    public static void DicDoSomething<K, V>(this Dictionary<K, V> dic, Action<K, V> action)
    {
        if (dic == null)
        {
            return;
        }
        // Without this copy, an action that adds or removes keys would make the enumeration throw
        // InvalidOperationException.
        foreach (var kv in new List<KeyValuePair<K, V>>(dic))
        {
            action(kv.Key, kv.Value);
        }
    }

    public static T GetByIndex<T>(this List<T> list, int index)
    {
        // An index of -1 or of Count gives default(T): null for a reference type, 0 for an int.
        return list != null && index >= 0 && index < list.Count ? list[index] : default(T);
    }

    public static V GetByKey<K, V>(this Dictionary<K, V> dic, K key)
    {
        V value = default(V);
        // A null key is skipped because Dictionary.TryGetValue throws ArgumentNullException on
        // one.
        if (dic != null && key != null)
        {
            dic.TryGetValue(key, out value);
        }
        return value;
    }

    public static T MayComponent<T>(this GameObject go) where T : Component
    {
        T com = go.GetComponent<T>();
        // A component is added only when none exists, so repeated calls return the same component.
        return com != null ? com : go.AddComponent<T>();
    }

    public static TOut TransformObj<TIn, TOut>(this TIn obj)
    {
        // Casting through object allows any pair of types at compile time; the cast throws
        // InvalidCastException at run time when obj isn't a TOut.
        return (TOut)(object)obj;
    }

    /// <summary>
    /// keepLocal keeps the local position, rotation and scale under the new parent.
    /// </summary>
    public static void SetParent(this GameObject go, GameObject parent, bool keepLocal)
    {
        // Transform.SetParent's second argument is worldPositionStays, hence the negation.
        go.transform.SetParent(parent != null ? parent.transform : null, !keepLocal);
    }

    public static void SetPosition(this GameObject go, Vector3 pos, bool isLocal = true)
    {
        if (isLocal)
        {
            go.transform.localPosition = pos;
        }
        else
        {
            go.transform.position = pos;
        }
    }
}
