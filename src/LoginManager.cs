/*
 * Counts distinct login days: Login raises the type-0 task value by one at most once per calendar
 * date, comparing today's short date string with the one kept in PlayerPrefs. The date is written
 * at once, independently of ProjectEntry's save on pause.
 */
using System;
using System.Text;
using UnityEngine;

public class LoginManager:SingerObject<LoginManager>
{
    private string CacheName = Application.productName + "_Login";
    string prevTimeStr;
    string nowStr;
    public void Init()
    {
        prevTimeStr = PlayerPrefs.GetString(CacheName);
    }


    public void Login()
    {
        if (Check())
        {
            prevTimeStr = nowStr;
            //检查登陆任务
            SingerObject<TaskManager>.inst.NotifyCheckCanComplete(0, SingerObject<TaskManager>.inst.GetTypeValue(0) + 1);
            Save();
        }
    }
    bool Check()
    {
        nowStr = System.DateTime.Now.ToString("d");
        return nowStr != prevTimeStr;

    }


    void Save()
    {

        PlayerPrefs.SetString(CacheName, prevTimeStr);

    }

}
