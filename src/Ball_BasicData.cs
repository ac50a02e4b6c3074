/*
 * Copies ball stats from CacheDate into a static instance, on Awake and again each time the object
 * is enabled.
 */
using UnityEngine;

public class Ball_BasicData : GameElement
{
    public static Ball_BasicData instance;
    public int FirePower;
    public float Velocity;
    public int BoomID;
    public int AddMoney;

    private void Awake()
    {
        instance = this;
        Init();
    }

    private void Init()
    {
        FirePower = CacheDate.instance.Power;
        // Speed 1 gives 1 and Speed 3 gives 1.5, and the value climbs toward 2 as Speed grows.
        Velocity = 1f / (1f / CacheDate.instance.Speed + 1f) * 2f;
        BoomID = SingerObject<SkinManager>.inst.GetItemSkinId(CacheDate.instance.BlockSkin) + 1;
        AddMoney = 1;
    }

    private void OnEnable()
    {
        Init();
    }
}
