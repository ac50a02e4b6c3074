using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Test mode: keeps the errors and exceptions the engine logs.
/// </summary>
public class ErrorCatch : SingerMonoObject<ErrorCatch>
{
    public List<string> errors = new List<string>();

    public void Init()
    {
        Application.logMessageReceived -= OnLog;
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            errors.Add(condition + "\n" + stackTrace);
        }
    }
}
