/*
 * Runs one countdown for the active buff. CreateBuff records the buff type and starts the timer,
 * and CallBack adds a handler to OnTimeEnd. GetPercent divides curSecond by the duration, so 2 of
 * 8 seconds gives 0.25.
 */
using UnityEngine;

public class BuffManager : CutDown
{
    public enum Type
    {
        none,
        speed,
        power,
        stop
    }
    public static BuffManager instance;
    public Type _type = Type.none;
    // Use this for initialization
    void Start()
    {
        instance = this;
        game = Page_Gaming.inst.CB;
    }

    public void CreateBuff(Type type, float second)
    {
        _type = type;
        StartCutDown(second, false);
    }
    public void CallBack(System.Action<CutDown> action)
    {
        OnTimeEnd += action;
    }
    public float GetPercent()
    {
        return curSecond / second;
    }
}
