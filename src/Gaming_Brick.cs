/*
 * Holds one brick's hit points and shows them: each fixed step refreshes the label when ShowHP is
 * set and swaps in the damaged sprites sp2 or sp3, named from the base sprite at Start.
 */
using UnityEngine;

/// <summary>
/// 创建与生长
/// </summary>
public class Gaming_Brick : GameElement
{
	public static Gaming_Brick instance;

	public int Hp;
	public float MaxHp;
	public bool IsBig;
	public bool ShowHP;
	public float Speed;

	public UILabel HpTxt;
	public UISprite BrickSP;

	public string sp1, sp2, sp3;

	void Start ()
	{
		instance = this;
		Init ();
	}

	public void Init ()
	{
		string _Path = "BlockSkin/BlockSkin" + SingerObject<SkinManager>.inst.GetItemSkinId (CacheDate.instance.BlockSkin);
		transform.Find ("Sprite").GetComponent<UISprite> ().atlas = Resources.Load<UIAtlas> (_Path);
		game = Page_Gaming.inst.CB;
		MaxHp = Hp;

		Speed = 0.05f;

		if (ShowHP) {
			HpTxt.text = Hp.ToString ();
		} else {
			HpTxt.text = string.Empty;
		}
		SetSpriteName ();
	}

	void SetSpriteName ()
	{
		sp1 = BrickSP.spriteName;
		sp2 = BrickSP.spriteName + "2";
		sp3 = BrickSP.spriteName + "3";
	}

	protected override void DoFixedUpdate ()
	{
		base.DoFixedUpdate ();
		ReduceHP ();
	}

	/// <summary>
	/// 随着血量的变化，内部呈现东西的变化
	/// </summary>
	public void ReduceHP ()
	{
		if (ShowHP) {
			HpTxt.text = UtilsNumber.GetFormatNumber (Hp);
		}
		// Hp is an int and MaxHp a float, so this divides as floats: 3 of 10 gives 0.3 and sp3, 6
		// of 10 gives 0.6 and sp2; above 0.66 the sprite is left unchanged.
		if ((Hp / MaxHp) <= 0.33) {
			UtilsNGUI.SetSprite (BrickSP, sp3);
		} else if ((Hp / MaxHp) <= 0.66) {
			UtilsNGUI.SetSprite (BrickSP, sp2);
		}
	}
}
