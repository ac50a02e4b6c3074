using System;
using UnityEngine;

/// <summary>
/// Counts curSecond down from second by Time.deltaTime; OnTimeEnd runs at zero, and a loop starts
/// over.
/// </summary>
public class CutDown : GameElement
{
    public float second;
    public float curSecond;
    public Action<CutDown> OnTimeEnd;
    bool isRun;
    bool isLoop;

    public void StartCutDown(float _second, bool _isLoop)
    {
        second = _second;
        curSecond = _second;
        isLoop = _isLoop;
        isRun = true;
    }

    protected override void DoUpdate()
    {
        if (!isRun)
        {
            return;
        }
        curSecond = Mathf.Max(curSecond - Time.deltaTime, 0);
        DoTimeChange();
        if (curSecond <= 0)
        {
            isRun = isLoop;
            curSecond = isLoop ? second : 0;
            OnTimeEnd.Excute(this);
        }
    }

    protected virtual void DoTimeChange()
    {
    }
}
