using UnityEngine;

/// <summary>
/// Single instance on a GameObject of its own, made on first access and kept across loads.
/// </summary>
public class SingerMonoObject<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _inst;

    public static T inst
    {
        get
        {
            if (_inst == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                _inst = go.AddComponent<T>();
                DontDestroyOnLoad(go);
            }
            return _inst;
        }
    }
}
