/*
 * Keeps one stack of returned objects for each runtime type; GetFromPool pops the most recently
 * returned T, or constructs a new one when none is kept.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Reuses plain objects by type.
/// </summary>
public class ObjectPoolManager : SingerObject<ObjectPoolManager>
{
    Dictionary<Type, Stack<object>> pools = new Dictionary<Type, Stack<object>>();

    public T GetFromPool<T>() where T : new()
    {
        Stack<object> pool = pools.GetByKey(typeof(T));
        return pool != null && pool.Count > 0 ? (T)pool.Pop() : new T();
    }

    public void ReturnPool(object obj)
    {
        if (obj == null)
        {
            return;
        }
        // The key is the runtime type, so a subclass instance goes to its own stack and
        // GetFromPool of its base type never finds it.
        if (!pools.ContainsKey(obj.GetType()))
        {
            pools[obj.GetType()] = new Stack<object>();
        }
        pools[obj.GetType()].Push(obj);
    }
}
