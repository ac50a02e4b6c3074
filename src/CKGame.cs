/*
 * Base game loop built around a four-state status. StartGame moves UnStart or Over to Gaming, Stop
 * pauses only from Gaming, Continue resumes only from Stop, and Over and RestartGame switch status
 * unconditionally. Each transition sets status first, then calls the overridable Do hook, then the
 * matching Action, so hooks already see the new state. The per-frame DoUpdate and DoFixedUpdate
 * run only while Gaming, and each start and pause is reported to AnalyticsManager.
 */
using System;
using UnityEngine;

public class CKGame : MonoBehaviour
{

    Action OnStop = null;
    Action OnStart = null;
    Action OnContinue = null;
    Action OnOver = null;

    Action OnReset = null;


    public enum GameStatus
    {
        UnStart,
        Gaming,
        Stop,
        Over,
    }


    public long gameStartTime;
    public GameStatus status = GameStatus.UnStart;
    public int score = 0;



    protected virtual void DoOver()
    {

    }



    protected virtual void DoResetGame()
    {
    }

    protected virtual void DoStartGame()
    {
    }

    protected virtual void DoConinue()
    {
    }


    protected virtual void DoStop()
    {
    }

    protected virtual void DoUpdate()
    {

    }

    protected virtual void DoFixedUpdate()
    {

    }



    #region 流程



    public void Stop()
    {

        // Stop is ignored unless a game is running, so repeated calls count as one pause in
        // analytics.
        if (status == GameStatus.Gaming)
        {

            status = GameStatus.Stop;
            DoStop();
            OnStop.Excute();
            SendStatistics(AnalyticsManager.AnalyticsType.StopTimes, 1);
        }


    }


    public void Over()
    {
        status = GameStatus.Over;
        DoOver();
        OnOver.Excute();
    }


    //游戏重新开始
    public void RestartGame()
    {
        // Restarting skips the status check, the start timestamp and the GameTimes event that
        // StartGame performs, and it runs the reset hooks before OnStart.
        status = GameStatus.Gaming;
        DoResetGame();
        OnReset.Excute();
        OnStart.Excute();
    }


    //游戏开始
    public void StartGame()
    {


        if (status == GameStatus.UnStart || status == GameStatus.Over)
        {
            status = GameStatus.Gaming;

            //失败后出现开始按钮进入游戏

            DoStartGame();
            OnStart.Excute();
            gameStartTime = UtilsTime.GetNowSecond();
            SendStatistics(AnalyticsManager.AnalyticsType.GameTimes, 1);
        }


    }


    public void Continue()
    {

        if (status == GameStatus.Stop)
        {
            status = GameStatus.Gaming;
            DoConinue();
            OnContinue.Excute();
        }



    }




    #endregion



    #region  监听

    public bool isStop
    {
        get
        {
            return status == GameStatus.Stop;

        }


    }


    void Update()
    {
        if (status != GameStatus.Gaming)
        {
            return;
        }

        DoUpdate();


    }

    void FixedUpdate()
    {
        if (status != GameStatus.Gaming)
        {
            return;

        }

        DoFixedUpdate();




    }



    #endregion


    #region 统计

    /// <summary>
    /// The int value is passed on as the float that AnalyticsManager sends.
    /// </summary>
    protected void SendStatistics(AnalyticsManager.AnalyticsType type,int value)
    {

      SingerObject<AnalyticsManager>.inst.SendAnalytics(type, value);
    }


    #endregion
}
