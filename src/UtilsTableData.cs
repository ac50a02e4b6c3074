using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Int-int maps ("k:v,k:v") and int lists ("a,b") kept in PlayerPrefs, empty when missing; tables
/// read from Resources.
/// </summary>
public static class UtilsTableData
{
    public static void SaveDatas(string cacheName, Dictionary<int, int> datas)
    {
        PlayerPrefs.SetString(cacheName, string.Join(",", (datas ?? new Dictionary<int, int>()).Select(kv => kv.Key + ":" + kv.Value)));
    }

    public static void SaveDatas(string cacheName, List<int> datas)
    {
        PlayerPrefs.SetString(cacheName, string.Join(",", datas ?? new List<int>()));
    }

    public static Dictionary<int, int> GetIntIntDatasFromCache(string cacheName)
    {
        var datas = new Dictionary<int, int>();
        foreach (var pair in Split(cacheName))
        {
            var kv = pair.Split(':');
            datas[int.Parse(kv[0])] = int.Parse(kv[1]);
        }
        return datas;
    }

    public static List<int> GetIntListFromCache(string cacheName)
    {
        return Split(cacheName).Select(int.Parse).ToList();
    }

    static string[] Split(string cacheName)
    {
        return PlayerPrefs.GetString(cacheName).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// A table from Resources/table, or null when it is missing or empty.
    /// </summary>
    public static T LoadTable<T>(string name) where T : class
    {
        var file = Resources.Load<TextAsset>("table/" + name);
        return file != null && !string.IsNullOrEmpty(file.text) ? JsonUtility.FromJson<T>(file.text) : null;
    }
}
