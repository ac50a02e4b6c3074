/*
 * Moves a ball along its local up axis each fixed step and handles what it hits. Walls and bricks
 * turn it by reflecting its heading; a brick hit also deals damage and, on a kill, triggers that
 * brick's effect. The ground sends it back to the cannon. Speed and fire power are reread from
 * Ball_BasicData every step, so buffs take effect at once. Broken bricks are parked in
 * Create_Brick's IdleBrickPool for reuse, and returned balls in Create_Ball's pools.
 */
using UnityEngine;

/// <summary>
/// 球的复活及反弹
/// </summary>
public class Gaming_Ball : GameElement
{
	public static Gaming_Ball instance;

	public int FirePower;
	public float Velocity;
	public int BoomID;
	public int AddMoney;
	public bool IsTemp;

	public UITweener tw;

	public TweenPosition TweenPos;

	string Coltag;
	Rigidbody2D rb2d;

	Vector3 m_preVelocity = new Vector3 (0.0001f, 0.0001f);

	Gaming_Brick gb;

	TweenScale ts;
	UISprite UIsp;

	void Start ()
	{
		instance = this;
		Init ();
	}

	public void Init ()
	{
		if (!IsTemp) {
			transform.GetComponentInChildren<UISprite> ().spriteName = "BallSkin" + SingerObject<SkinManager>.inst.GetItemSkinId (CacheDate.instance.BallSkin);
		}
		game = Page_Gaming.inst.CB;
		FirePower = Ball_BasicData.instance.FirePower;
		Velocity = Ball_BasicData.instance.Velocity;
		BoomID = Ball_BasicData.instance.BoomID;
		AddMoney = Ball_BasicData.instance.AddMoney;
		// When the return tween ends the ball is parked in Create_Ball.IdlePool and deactivated;
		// the handler is added once, from Start.
		UtilsNGUI.AddTweenFinishEvent (transform.GetComponentInChildren<TweenPosition> (true), (UITweener tw) => {
			transform.SetParent (Create_Ball.instance.IdlePool);
			transform.gameObject.SetActive (false);
		});
	}

	protected override void DoFixedUpdate ()
	{
		base.DoFixedUpdate ();
		FirePower = Ball_BasicData.instance.FirePower;
		Velocity = Ball_BasicData.instance.Velocity;
		// The heading is the rotation alone; CalColRot changes it on each bounce.
		transform.Translate (Vector3.up * Time.fixedDeltaTime * Velocity);
	}

	void OnCollisionEnter2D (Collision2D collision)
	{
		Coltag = collision.collider.tag;
		if (Coltag == "Ground") {
			SingerMonoObject<SoundManager>.inst.PlaySe (SoundClassify.SeType.Recycle);
			Recycling ();
			TempRecycling ();
		}
		// Damage is dealt only on entry; OnCollisionStay2D only reflects, so a brick is hit once
		// per contact.
		if (Coltag == "Brick") {
			if (collision.contacts.Length >= 1) {
				CalColRot (collision);
				HitBrick (collision);
			}
		}
		if (Coltag == "AirWall") {
			if (collision.contacts.Length >= 1) {
				CalColRot (collision);
			}
		}
	}

	void OnCollisionStay2D (Collision2D collision)
	{
		Coltag = collision.collider.tag;
		if (Coltag == "AirWall") {
			if (collision.contacts.Length >= 1) {
				CalColRot (collision);
			}
		}
		if (Coltag == "Brick") {
			if (collision.contacts.Length >= 1) {
				CalColRot (collision);
			}
		}
	}

	void CalColRot (Collision2D collision)
	{
		ContactPoint2D contact = collision.contacts [0];
		//反弹后的方向向量
		Vector3 bounceDir = Vector3.zero;

		//刚体瞬时的运动方向向量(在碰撞的瞬间，也就是运动方向向量还未反弹之前的状态)
		Vector3 ballDir = transform.TransformDirection (Vector3.up);
		//通过 Reflect 方法，以碰撞点的法线向量计算反射后的方向向量
		bounceDir = Vector3.Reflect (ballDir, contact.normal);
		// The ball is turned so its local up points along the bounce. Example: moving straight up
		// into a brick's underside with normal (0, -1) gives a bounce of (0, -1), a half turn.
		transform.rotation = Quaternion.FromToRotation (Vector3.up, bounceDir);
	}

	void HitBrick (Collision2D collision)
	{
		gb = collision.collider.GetComponent<Gaming_Brick> ();
		ts = collision.collider.GetComponentInChildren<TweenScale> (true);
		UIsp = collision.collider.GetComponentInChildren<UISprite> ();
		gb.Hp = gb.Hp - FirePower;
		// The score grows by full FirePower even when it exceeds the brick's remaining Hp.
		Gaming_Money.instance.Scores += FirePower;

		//对砖块进行缩放
		UtilsNGUI.PlayTween (ts, false);

		if (gb.Hp <= 0) {
			// The effect is chosen by the sprite name Create_Brick gave the brick; big Crystal
			// bricks pay double AddMoney.
			switch (UIsp.spriteName) {
				case "Crystal":
					SingerMonoObject<SoundManager>.inst.PlaySe (SoundClassify.SeType.SpecialBrick);
					if (gb.IsBig) {
						Gaming_Money.instance.Crystals += AddMoney * 2;

						// Start point for the coin effect: the brick's position in BrickPool plus
						// BrickPool's own local position.
						Vector3 _WorldStartPos = collision.collider.transform.localPosition + Create_Brick.instance.BrickPool.localPosition;
						Gaming_Money.instance.AddMoney (_WorldStartPos);

						SingerObject<MoneyManager>.inst.AddMoney (AddMoney * 2, MoneyManager.MoneyType.Money1);
					} else {
						Gaming_Money.instance.Crystals += AddMoney;

						Vector3 _WorldStartPos = collision.collider.transform.localPosition + Create_Brick.instance.BrickPool.localPosition;
						Gaming_Money.instance.AddMoney (_WorldStartPos);

						SingerObject<MoneyManager>.inst.AddMoney (AddMoney, MoneyManager.MoneyType.Money1);
					}
					break;
				case "Accel":
					Brick_BasicData.instance.Function_Accel ();
					break;
				case "FirePower":
					Brick_BasicData.instance.Function_FirePower ();
					break;
				case "Freeze":
					Brick_BasicData.instance.Function_Freeze ();
					break;
				case "AddBall":
					Brick_BasicData.instance.Function_AddBall (collision);
					break;
				default:
                    break;

			}
			SingerObject<BownManager>.inst.GetBown (BoomID, collision.collider.transform.position, false);
			int _hitBrick = SingerObject<TaskManager> .inst.GetTypeValue (5);
			// The pre-increment passes the count with this brick.
			SingerObject<TaskManager> .inst.NotifyCheckCanComplete (5, ++_hitBrick);
			int _draw = SingerObject<TaskManager> .inst.GetTypeValue (3);
			SingerObject<TaskManager> .inst.NotifyCheckCanComplete (3, ++_draw);
			// Parking the brick here lets Create_Brick find it by name and reuse it.
			collision.collider.transform.SetParent (Create_Brick.instance.IdleBrickPool);
			collision.collider.gameObject.SetActive (false);
		}
	}

	void Recycling ()
	{
		TweenPos.enabled = true;
		TweenPos.from = transform.localPosition;
		TweenPos.to = Gaming_Cannon.instance.RecyclingPos.localPosition;
		UtilsNGUI.PlayTween (TweenPos, false);
	}

	void TempRecycling ()
	{
		// Temporary balls are parked at once in the temp pool when Brick_BasicData calls for
		// recycling, alongside the return tween started above.
		if (Brick_BasicData.instance.IsRecycling) {
			if (IsTemp) {
				transform.SetParent (Create_Ball.instance.TempIdlePool);
				transform.gameObject.SetActive (false);
			}
		}
	}
}
