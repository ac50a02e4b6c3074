/*
 * Data for the daily sign-in rewards, read from the JSON text asset at Resources path table/sign
 * on first access and then cached. A missing or empty file yields an empty list rather than null,
 * so callers can read list.Count.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Sign
{
    public int day;
    public int value;
}

[System.Serializable]
public class SignList
{
    public List<Sign> list;
    static SignList _inst;
    public static SignList inst
    {
        get
        {
            if (_inst == null)
            {
                var file = Resources.Load<TextAsset>("table/sign");
                if (file != null && !string.IsNullOrEmpty(file.text))
                {
                    _inst = JsonUtility.FromJson<SignList>(file.text);
                }
                else
                {
                    _inst = new SignList();
                    _inst.list = new List<Sign>();
                }
            }
            return _inst;
        }
    }
}
