/*
 * Ends the run when a brick touches this object: the first time it stops the game and offers the
 * revive page, and after Gaming_Respawn reports a second death it shows the continue page, hides
 * banner ads and hides the game.
 */
using UnityEngine;

/// <summary>
/// 游戏失败界面
/// </summary>
public class Gaming_Lost : MonoBehaviour
{
	public static Gaming_Lost instance;

	public bool IsLost = true;

	void Start ()
	{
		instance = this;
	}

	void OnCollisionEnter2D (Collision2D collision)
	{
		//注：只判定一次失败
		// Once revived, the revive page is not offered again.
		if (IsLost && !Gaming_Respawn.instance.IsSecondDead) {
			if (collision.collider.tag == "Brick") {
				Page_Revive.inst.Show ();
				Page_Gaming.inst.CB.Stop ();
				IsLost = false;
			}
		}
		if (Gaming_Respawn.instance.IsSecondDead) {
			if (collision.collider.tag == "Brick") {
				Page_Continue.inst.Show();
				UplTV_Main.instance.HideBannerAds();
				Page_Gaming.inst.CB.Stop ();
				Page_Gaming.inst.GameHide ();
				IsLost = false;
			}
		}
	}
}
