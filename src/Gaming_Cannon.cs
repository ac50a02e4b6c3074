/*
 * Aims the cannon from touch drags, and each frame mirrors its rotation onto an effect overlay
 * whose fill follows BuffManager's percent, and shows the ball count.
 */
using UnityEngine;

public class Gaming_Cannon : GameElement
{
	public static Gaming_Cannon instance;

	[Header ("炮台球数显示：")]
	public UILabel Ball_Label;

	[Header ("炮台球数：")]
	public int Ball_Num;

	[Header ("炮台：")]
	public Transform Cannon;

	[Header ("回收球位置：")]
	public Transform RecyclingPos;

	[Header ("特效炮台：")]
	public Transform Effect_Cannon;

	[Header ("炮台旋转速度：")]
	public float RotSpeed;

	[Header ("炮台限制角度：")]
	public float ClampRot;

	UISprite UIsp;

	void Start ()
	{
		instance = this;
		Init ();
	}

	public void Init ()
	{
		game = Page_Gaming.inst.CB;
		RotSpeed = 0.25f;
		ClampRot = 0.6f;
		// Starts with a full magazine as set by Create_Ball.MaxMagazine.
		Ball_Num = Create_Ball.MaxMagazine;
		UIsp = Effect_Cannon.GetComponent<UISprite> ();
	}

	protected override void DoUpdate ()
	{
		base.DoUpdate ();
		Effect_Cannon.localRotation = Cannon.localRotation;
		UIsp.fillAmount = BuffManager.instance.GetPercent ();
		Ball_Label.text = Ball_Num.ToString ();
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				// A horizontal drag turns the cannon about z at 0.25 degrees per pixel, reversed:
				// a 40-pixel drag to the right turns it 10 degrees clockwise. Only the first touch
				// counts.
				Cannon.Rotate (new Vector3 (0, 0, 1), Input.touches [0].deltaPosition.x * -RotSpeed);
				// The limit is on the quaternion z value, not degrees; 0.6 with w set to keep the
				// rotation a unit one is about 74 degrees, however far one swipe turns.
				if (Cannon.rotation.z > ClampRot) {
					Cannon.rotation = new Quaternion (Cannon.rotation.x, Cannon.rotation.y, ClampRot, Mathf.Sqrt (1 - ClampRot * ClampRot));
				}
				if (Cannon.rotation.z < -ClampRot) {
					Cannon.rotation = new Quaternion (Cannon.rotation.x, Cannon.rotation.y, -ClampRot, Mathf.Sqrt (1 - ClampRot * ClampRot));
				}
			}
		}

	}

	/// <summary>
	/// Shows the overlay with the given sprite; DoUpdate keeps it aligned with the cannon.
	/// </summary>
	public void SetCannonSp (string SPname)
	{
		Effect_Cannon.gameObject.SetActive (true);
		Effect_Cannon.GetComponent<UISprite> ().spriteName = SPname;
    }
}
