/*
 * Plays a one-shot frame animation for a buff on effect_label, stepping UIsp through a range of
 * sprites from the atlas of effect_label's own UISprite. JudgeStage shows the label and picks the
 * range; the fixed-step loop advances one frame per 1/mFPS of real time and hides the label at the
 * end.
 */
using UnityEngine;

/// <summary>
/// 功能性反馈效果
/// </summary>
public class Effect_Function : GameElement
{
	public static Effect_Function instance;

	/*
	 * 冰冻：0-45
	 * 火力：46-91
	 * 加速：92-137
	 */
	public Transform effect_label;

	public UISprite UIsp;

	protected float mDelta;

	/// <summary>
	/// 每秒帧数
	/// </summary>
	[HideInInspector][SerializeField] protected int mFPS = 30;

	/// <summary>
	/// 开始变化
	/// </summary>
	bool IsCount;

	/// <summary>
	/// 状态
	/// </summary>
	public enum EffectStage
	{
		none,
		Accel,
		FirePower,
		Freeze,
	}

	Effect_Function.EffectStage stage;

	/// <summary>
	/// 开始的帧
	/// </summary>
	int begin;

	/// <summary>
	/// 当前的帧
	/// </summary>
	int index;

	/// <summary>
	/// 结束的帧
	/// </summary>
	int end;

	void Awake ()
	{
		instance = this;
	}

	protected override void DoFixedUpdate ()
	{
		base.DoFixedUpdate ();
		mDelta += RealTime.deltaTime;
		float _delta = 1f / mFPS;
		// At most one frame per fixed step, keeping the remainder past one interval. The first
		// frame shown is begin + 1 and the last end - 1.
		if (IsCount && _delta < mDelta) {
			mDelta = (_delta > 0f) ? mDelta - _delta : 0f;

			if (++index >= end) {
				index = begin;
				IsCount = false;
				effect_label.gameObject.SetActive (false);
			} else {
				UIsp.spriteName = effect_label.GetComponent<UISprite> ().atlas.spriteList [index].name;
			}
		}
	}

	/// <summary>
	/// 判定当前生成功能性砖块的标志
	/// </summary>
	public void JudgeStage (Effect_Function.EffectStage stage)
	{
		effect_label.gameObject.SetActive (true);
		IsCount = true;
		mDelta = 0f;
		if (stage == Effect_Function.EffectStage.Freeze) {
			begin = 0;
			end = 46;
		}
		if (stage == Effect_Function.EffectStage.FirePower) {
			begin = 46;
			end = 92;
		}
		if (stage == Effect_Function.EffectStage.Accel) {
			begin = 92;
			end = 138;
		}
		index = begin;
	}
}
