/*
 * Countdown bar that publishes itself statically and restarts five seconds on each enable.
 */
using UnityEngine;


public class ReviveCutDown : CutDownBar
{
    public static ReviveCutDown inst;
    void Awake()
    {
        inst = this;
    }

    void OnEnable()
    {
        StartCutDown(5f,false);
    }
}
