/*
 * Holds shared brick state (fall speed plus the freeze and recycle flags) and the effects that
 * special bricks trigger. Each timed effect plays a sound, updates the cannon sprite and stage
 * effect, and shows a background. It then starts an 8-second BuffManager countdown and registers a
 * callback that undoes the effect when time runs out.
 */
using UnityEngine;

public class Brick_BasicData : GameElement
{
    public static Brick_BasicData instance;
    public float Speed;
    public bool IsStop;
    public bool IsRecycling;
    public GameObject Function_BG;
    private int level;

    private void Awake()
    {
        instance = this;
        Init();
    }

    private void Init()
    {
        Speed = 0.05f;
        IsStop = false;
        IsRecycling = false;
    }

    public void Function_Accel()
    {
        SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.SpecialBrick);
        Gaming_Cannon.instance.SetCannonSp("Accel");
        Create_Ball.instance.CreateTempBall(true);
        Effect_Function.instance.JudgeStage(Effect_Function.EffectStage.Accel);
        // IsRecycling stays false while the speed buff runs, and CallBack_Accel sets it to true at
        // the end.
        IsRecycling = false;
        Function_BG.SetActive(true);
        Function_BG.GetComponent<UISprite>().spriteName = "BG_Accel";
        BuffManager.instance.CreateBuff(BuffManager.Type.speed, 8);
        BuffManager.instance.CallBack(CallBack_Accel);
    }

    public void Function_FirePower()
    {
        SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.SpecialBrick);
        Gaming_Cannon.instance.SetCannonSp("FirePower");
        Effect_Function.instance.JudgeStage(Effect_Function.EffectStage.FirePower);
        // Doubling stacks if the effect triggers again, but the callback resets from CacheDate:
        // Power 3 becomes 6, then 12, then goes back to 3.
        Ball_BasicData.instance.FirePower *= 2;
        Create_Ball.instance.IsBigger = true;
        Function_BG.SetActive(true);
        Function_BG.GetComponent<UISprite>().spriteName = "BG_FirePower";
        BuffManager.instance.CreateBuff(BuffManager.Type.power, 8);
        BuffManager.instance.CallBack(CallBack_FirePower);
    }

    public void Function_Freeze()
    {
        SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.SpecialBrick);
        Gaming_Cannon.instance.SetCannonSp("Freeze");
        Effect_Function.instance.JudgeStage(Effect_Function.EffectStage.Freeze);
        // BrickPool_Move reads IsStop and holds the bricks still until CallBack_Freeze clears it.
        IsStop = true;
        Function_BG.SetActive(true);
        Function_BG.GetComponent<UISprite>().spriteName = "BG_Freeze";
        BuffManager.instance.CreateBuff(BuffManager.Type.stop, 8);
        BuffManager.instance.CallBack(CallBack_Freeze);
    }

    public void Function_AddBall(Collision2D collision)
    {
        SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.SpecialBrick);
        // The extra ball spawns where the other collider sits at the moment of collision.
        Create_Ball.instance.AddBall(collision.collider.transform.position);
    }

    public void CallBack_Accel(CutDown cd)
    {
        // All three callbacks hide the same shared cannon effect and background object.
        Gaming_Cannon.instance.Effect_Cannon.gameObject.SetActive(false);
        Function_BG.SetActive(false);
        IsRecycling = true;
    }

    public void CallBack_FirePower(CutDown cd)
    {
        Gaming_Cannon.instance.Effect_Cannon.gameObject.SetActive(false);
        Function_BG.SetActive(false);
        Ball_BasicData.instance.FirePower = CacheDate.instance.Power;
        Create_Ball.instance.IsBigger = false;
    }

    public void CallBack_Freeze(CutDown cd)
    {
        Gaming_Cannon.instance.Effect_Cannon.gameObject.SetActive(false);
        Function_BG.SetActive(false);
        IsStop = false;
    }
}
