/*
 * Spawns the rows of bricks the ball breaks, laying each row across the screen width and stacking
 * later rows upward. Init sizes the grid from UIManager's screen width and sets the spawn
 * interval. The fixed-step loop builds a first row once, then adds a row whenever the timer passes
 * that interval while BrickPool holds fewer than 63 children. Each column's type, size, hit points
 * and buff come from BlockProduceManager. Bricks parked in IdleBrickPool by Gaming_Ball are reused
 * before new prefabs are instantiated, and the Set methods reset a reused brick's sprite, hit
 * points and buff marker.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 生成砖块脚本
/// </summary>
public class Create_Brick : CKGame
{
	public static Create_Brick instance;
	[Header ("脚本自身：")]
	public static Create_Brick cb;

	[Header ("砖块对象：")]
	public GameObject brickGO;

	[Header ("砖块预制体：")]
	public GameObject[] bricksGOS;

	[Header ("砖块皮肤图集：")]
	public GameObject[] BrickSkinGOS;

	[Header ("功能砖块图集：")]
	public UIAtlas[] FunctionBrickGOS;

	[Header ("砖块池：")]
	public Transform BrickPool;

	[Header ("砖块闲置池：")]
	public Transform IdleBrickPool;

	[Header ("间隔：")]
	public float Space;

	[Header ("生成砖块数：")]
	public int CreateNum;

	/// <summary>
	/// Margin left on each side after CreateNum columns are fitted, so the row is centred.
	/// </summary>
	[Header ("黑边(空闲宽度)：")]
	public float CurtainLR;

	[Header ("黑边（空闲高度）：")]
	public float CurtainTop;

	/// <summary>
	/// Running column position: a brick goes at x = -LastX, and LastX drops by 66 + Space per
	/// column, so a row fills from the left. It is reset to the leftmost value after each row.
	/// </summary>
	[Header ("上一次的X轴：")]
	public float LastX;

	/// <summary>
	/// Its local y, read in Init, is the base height of row 0; row n sits n * (66 + Space) above
	/// it.
	/// </summary>
	[Header ("上一次的Y轴依据对象：")]
	public Transform OB_Y;

	[Header ("上一次的Y轴：")]
	public float LastY;

	//判断第一次生成
	public bool IsFirst;

	//计时CD
	public float Count;
	/// <summary>
	/// Seconds between rows, 0.05 / Brick_BasicData Speed; a Speed of 0.05 gives one row per
	/// second. It is fixed in Init, so later Speed changes do not affect it until Init runs again.
	/// </summary>
	float CD;

	//生成砖块起始高度
	float FirstY;

	//生成砖块层数
	int Level;

	//列表记录
	int ListY;

	//判断是否偏移一次
	bool IsOffset;

	//即将要生成的砖块
	public Transform item;

	//实现方法需引用的变量
	Transform trans;
	UISprite UIsp;
	Gaming_Brick gb;
	UILabel UIlabel;

	void Start ()
	{
		instance = this;
		Init ();
	}

	/// <summary>
	/// Worked numbers for a 720-wide screen and Space 4: CreateNum = floor(720 / 70) = 10,
	/// CurtainLR = (720 - (660 + 36)) / 2 = 12, LastX = 360 - 33 - 12 = 315, so the first brick is
	/// centred at x = -315, 33 in from the margin. Setting IsFirst makes the next fixed step build
	/// a first row again.
	/// </summary>
	public void Init ()
	{
		IsFirst = true;
		CreateNum = (int)System.Math.Floor (SingerObject<UIManager>.inst.ScreenWidth / (66f + Space));
		CurtainLR = (SingerObject<UIManager>.inst.ScreenWidth - (CreateNum * 66 + (CreateNum - 1) * Space)) / 2f;
		LastX = SingerObject<UIManager>.inst.ScreenWidth / 2 - 33 - CurtainLR;
		// cd = 砖块间隔/(砖块速度（pixel/t）/帧间隔t)
		CD = 2f / (Brick_BasicData.instance.Speed / (0.025f));
		FirstY = OB_Y.localPosition.y;
		ListY = 0;
		Level = 1;
	}

	protected override void DoConinue ()
	{
		base.DoConinue ();

		Page_Gaming.inst.IsActiveClick = false;
	}

	protected override void DoFixedUpdate ()
	{
		base.DoFixedUpdate ();
		if (IsFirst) {
			FirstCreate ();
			IsFirst = false;
		}
		// The timer only advances under the cap, and it is reset to zero rather than reduced, so
		// time past CD is dropped.
		if (BrickPool.childCount < 63) {
			if (Count > CD) {
				CreateBrick ();
				Count = 0;
			} else {
				Count += Time.fixedDeltaTime;
			}
		}
	}

	/// <summary>
	/// 第一次生成 横着生成7块普通砖
	/// </summary>
	public void FirstCreate ()
	{
		// Data are fetched for every column with None entries skipped, but only the hit points of
		// the first kept entry are used; the row itself is always seven bricks from brickGO.
		List<BlockBaseData> blockBaseDataList = new List<BlockBaseData> ();
		int _level = SingerObject<HardLevel>.inst.Level (Level);
		for (int u = 0; u < CreateNum; u++) {
			//按照level取数值
			BlockBaseData _blockBaseData = SingerObject<BlockProduceManager>.inst.GetBlockBaseData (_level, u, ListY);
			if (_blockBaseData != null) {
				if (_blockBaseData.blockType != BlockProduceManager.BlockType.None) {
					blockBaseDataList.Add (_blockBaseData);
				}
			}
		}

		//从右往左生成砖块7个方砖
		float _FirstY = 0;
		// Runs once, leaving ListY at 0 and raising Level by one, so CreateBrick's first row lands
		// at ListY 1, directly above.
		for (int i = 0; i < 1; i++) {
			for (int j = 0; j < 7; j++) {
				//区分砖块类型
				int _BrickType = Random.Range (1, 4);
				GameObject obj = Instantiate (brickGO, BrickPool);
				//随机生成图片
				SetBrickBigOrSmall (_BrickType, obj, "S", "T", "U", blockBaseDataList [0].hp, false);
				//砖块的局部坐标
				obj.transform.localPosition = new Vector3 (-LastX, FirstY + _FirstY, 0);
				// With the numbers from Init the seven bricks sit at x = -315, -245, -175 and so
				// on.
				LastX -= (66 + Space);
				item = obj.transform;
			}
			ListY = i;
			_FirstY += (66 + Space);
			LastX = SingerObject<UIManager>.inst.ScreenWidth / 2 - 33 - CurtainLR;
			Level++;
		}

		foreach (BlockBaseData item in blockBaseDataList) {
			SingerObject<BlockProduceManager>.inst.CollecteBaseData (item);
		}
	}

	/// <summary>
	/// 后期生成 横着生成一行随机砖块
	/// </summary>
	public void CreateBrick ()
	{
		// One entry per column, looked up by HardLevel's level for this row count plus the column
		// and row indices. None entries stay in the list so the loop below leaves a gap in their
		// column.
		List<BlockBaseData> blockBaseDataList = new List<BlockBaseData> ();
		int _level = SingerObject<HardLevel>.inst.Level (Level);
		for (int u = 0; u < CreateNum; u++) {
			//按照level取数值
			BlockBaseData _blockBaseData = SingerObject<BlockProduceManager>.inst.GetBlockBaseData (_level, u, ListY);
			blockBaseDataList.Add (_blockBaseData);
		}
		// Raised before placement, so this row sits at ListY * (66 + Space) above FirstY.
		ListY++;
		float _FirstY = 66 + Space;

		//随机生成图片
		GameObject obj = null;
		for (int i = 0; i < blockBaseDataList.Count; i++) {
			//区分砖块类型
			int _BrickType = Random.Range (1, 4);

			if (blockBaseDataList [i].blockType == BlockProduceManager.BlockType.None) {
				// An empty column still advances LastX so later bricks keep their columns.
				LastX -= (66 + Space);
				continue;
			}

			switch (blockBaseDataList [i].blockType) {
				case BlockProduceManager.BlockType.Box:
					if (blockBaseDataList [i].IsBig) {
						// 尝试查找
						Transform _transform = IdleBrickPool.Find ("Brick_BigSquare(Clone)");
						// Transform.Find matches the name Unity gives an instantiated prefab, so a
						// brick parked by Gaming_Ball is reactivated and moved back into
						// BrickPool. Each name must match the prefab in the bricksGOS slot used
						// below, or nothing is ever reused.
						if (_transform != null) {
							obj = _transform.gameObject;
							obj.gameObject.SetActive (true);
							obj.transform.SetParent (BrickPool);
						} else {
							obj = Instantiate (bricksGOS [6], BrickPool);
						}
						SetBrickBigOrSmall (_BrickType, obj, "G", "H", "I", blockBaseDataList [i].maxHp, true);
					} else {
						// 尝试查找
						Transform _transform = IdleBrickPool.Find ("Brick_Square(Clone)");
						if (_transform != null) {
							obj = _transform.gameObject;
							obj.gameObject.SetActive (true);
							obj.transform.SetParent (BrickPool);
						} else {
							obj = Instantiate (bricksGOS [0], BrickPool);
						}
						SetBrickBigOrSmall (_BrickType, obj, "S", "T", "U", blockBaseDataList [i].hp, false);
					}
					// Each buff picks a FunctionBrickGOS atlas and a sprite name that
					// Gaming_Ball.HitBrick switches on when the brick breaks. Only Money keeps the
					// hit-point label; with no buff the Crystal sprite is set but its marker is
					// hidden.
					if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Money) {
						SetBrickSP (obj, 0, "Crystal", true, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Speed) {
						SetBrickSP (obj, 1, "Accel", false, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Fire) {
						SetBrickSP (obj, 2, "FirePower", false, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Stop) {
						SetBrickSP (obj, 3, "Freeze", false, true);
					} else {
						SetBrickSP (obj, 0, "Crystal", true, false);
					}
					break;
				case BlockProduceManager.BlockType.Hex:
					if (blockBaseDataList [i].IsBig) {
						// 尝试查找
						Transform _transform = IdleBrickPool.Find ("Brick_BigSexangle(Clone)");
						if (_transform != null) {
							obj = _transform.gameObject;
							obj.gameObject.SetActive (true);
							obj.transform.SetParent (BrickPool);
						} else {
							obj = Instantiate (bricksGOS [4], BrickPool);
						}
						SetBrickBigOrSmall (_BrickType, obj, "A", "B", "C", blockBaseDataList [i].maxHp, true);
					} else {
						// 尝试查找
						Transform _transform = IdleBrickPool.Find ("Brick_Sexangle(Clone)");
						if (_transform != null) {
							obj = _transform.gameObject;
							obj.gameObject.SetActive (true);
							obj.transform.SetParent (BrickPool);
						} else {
							obj = Instantiate (bricksGOS [1], BrickPool);
						}
						SetBrickBigOrSmall (_BrickType, obj, "J", "K", "L", blockBaseDataList [i].hp, false);
					}
					if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Money) {
						SetBrickSP (obj, 0, "Crystal", true, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Speed) {
						SetBrickSP (obj, 1, "Accel", false, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Fire) {
						SetBrickSP (obj, 2, "FirePower", false, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Stop) {
						SetBrickSP (obj, 3, "Freeze", false, true);
					} else {
						SetBrickSP (obj, 0, "Crystal", true, false);
					}
					break;
				case BlockProduceManager.BlockType.Circle:
					if (blockBaseDataList [i].IsBig) {
						// 尝试查找
						Transform _transform = IdleBrickPool.Find ("Brick_BigCircle(Clone)");
						if (_transform != null) {
							obj = _transform.gameObject;
							obj.gameObject.SetActive (true);
							obj.transform.SetParent (BrickPool);
						} else {
							obj = Instantiate (bricksGOS [5], BrickPool);
						}
						SetBrickBigOrSmall (_BrickType, obj, "D", "E", "F", blockBaseDataList [i].maxHp, true);
					} else {
						// 尝试查找
						Transform _transform = IdleBrickPool.Find ("Brick_Round(Clone)");
						if (_transform != null) {
							obj = _transform.gameObject;
							obj.gameObject.SetActive (true);
							obj.transform.SetParent (BrickPool);
						} else {
							obj = Instantiate (bricksGOS [2], BrickPool);
						}
						SetBrickBigOrSmall (_BrickType, obj, "P", "Q", "R", blockBaseDataList [i].hp, false);
					}
					if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Money) {
						SetBrickSP (obj, 0, "Crystal", true, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Speed) {
						SetBrickSP (obj, 1, "Accel", false, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Fire) {
						SetBrickSP (obj, 2, "FirePower", false, true);
					} else if (blockBaseDataList [i].buffType == BlockProduceManager.BuffType.Stop) {
						SetBrickSP (obj, 3, "Freeze", false, true);
					} else {
						// Circles with no buff become extra-ball bricks, with the marker and hit
						// points shown.
						SpecialSetBrickSP (obj, 4, "AddBall");
					}
					break;
				case BlockProduceManager.BlockType.Triangle:
					// 尝试查找
					Transform _transform1 = IdleBrickPool.Find ("Brick_Triangle(Clone)");
					if (_transform1 != null) {
						obj = _transform1.gameObject;
						obj.gameObject.SetActive (true);
						obj.transform.SetParent (BrickPool);
					} else {
						obj = Instantiate (bricksGOS [3], BrickPool);
					}
					SetBrickBigOrSmall (_BrickType, obj, "M", "N", "O", blockBaseDataList [i].hp, false);
					// Triangles never carry a buff, whatever the entry's buffType.
					SetBrickSP (obj, 0, "Crystal", true, false);
					break;
				default:
					break;
			}

			//砖块的局部坐标
			if (blockBaseDataList [i].IsBig) {
				// A big brick is shifted half a cell right and up, centring it between this column
				// and the next and this row and the one above. LastX still advances one column,
				// and item keeps the last small brick.
				obj.transform.localPosition = new Vector3 (-LastX + 33, ListY * (66 + Space) + 33 + FirstY, 0);
				IsOffset = true;
			} else {
				obj.transform.localPosition = new Vector3 (-LastX, ListY * (66 + Space) + FirstY, 0);
				item = obj.transform;
			}

			LastX -= (66 + Space);
		}
		LastX = SingerObject<UIManager>.inst.ScreenWidth / 2 - 33 - CurtainLR;
		Level++;

		foreach (BlockBaseData item in blockBaseDataList) {
			SingerObject<BlockProduceManager>.inst.CollecteBaseData (item);
		}
	}

	/// <summary>
	/// 设置砖块的数值及图片
	/// </summary>
	void SetBrickBigOrSmall (int num, GameObject go, string Sprite, string Sprite2, string Sprite3, int hp, bool isBig)
	{
		// num is 1, 2 or 3, since Random.Range(1, 4) excludes its upper bound, and picks one of
		// the three sprite names. MaxHp is copied from Hp so a reused brick starts at full health
		// for Gaming_Brick's hit-point fraction.
		UIsp = go.transform.Find ("Sprite").GetComponent<UISprite> ();
		gb = go.transform.GetComponent<Gaming_Brick> ();
		if (num == 1) {
			UtilsNGUI.SetSprite (UIsp, Sprite);
			gb.IsBig = isBig;
		} else if (num == 2) {
			UtilsNGUI.SetSprite (UIsp, Sprite2);
			gb.IsBig = isBig;
		} else if (num == 3) {
			UtilsNGUI.SetSprite (UIsp, Sprite3);
			gb.IsBig = isBig;
		}
		gb.Hp = hp;
		gb.MaxHp = gb.Hp;
	}

	/// <summary>
	/// 设置砖块的功能
	/// </summary>
	void SetBrickSP (GameObject go, int i, string Sprite, bool IsShowHP, bool IsShowSpecial)
	{
		//"Special"节点是专门显示功能性砖块的节点
		trans = go.transform.Find ("Special");
		// The label shows gb.Hp, so this must run after SetBrickBigOrSmall has set it.
		UIsp = trans.GetComponent<UISprite> ();
		UIlabel = go.transform.GetComponentInChildren<UILabel> ();
		gb = go.transform.GetComponent<Gaming_Brick> ();
		gb.ShowHP = IsShowHP;
		if (gb.ShowHP) {
			trans.gameObject.SetActive (IsShowSpecial);
			UIsp.atlas = FunctionBrickGOS [i];
			UIsp.spriteName = Sprite;
			if (IsShowSpecial == true) {
				UIlabel.effectStyle = UILabel.Effect.Outline8;
				UIlabel.effectColor = new Color32 (223, 109, 55, 255);
			} else {
				UIlabel.effectStyle = UILabel.Effect.None;
				UIlabel.effectColor = new Color32 (255, 255, 255, 255);
			}
			gb.HpTxt.text = gb.Hp.ToString ();
			// A reused brick may still show the damaged sp2 or sp3 sprite; Gaming_Brick.Init runs
			// only from Start, so these checks are what return it to sp1.
			if (gb.BrickSP.spriteName == gb.sp2) {
				UtilsNGUI.SetSprite (gb.BrickSP, gb.sp1);
			}
			if (gb.BrickSP.spriteName == gb.sp3) {
				UtilsNGUI.SetSprite (gb.BrickSP, gb.sp1);
			}
		} else {
			trans.gameObject.SetActive (IsShowSpecial);
			UIsp.atlas = FunctionBrickGOS [i];
			UIsp.spriteName = Sprite;
			if (IsShowSpecial == true) {
				UIlabel.effectStyle = UILabel.Effect.Outline8;
				UIlabel.effectColor = new Color32 (223, 109, 55, 255);
			} else {
				UIlabel.effectStyle = UILabel.Effect.None;
				UIlabel.effectColor = new Color32 (255, 255, 255, 255);
			}
			gb.HpTxt.text = string.Empty;
			if (gb.BrickSP.spriteName == gb.sp2) {
				UtilsNGUI.SetSprite (gb.BrickSP, gb.sp1);
			}
			if (gb.BrickSP.spriteName == gb.sp3) {
				UtilsNGUI.SetSprite (gb.BrickSP, gb.sp1);
			}
		}
	}

	/// <summary>
	/// Like SetBrickSP with marker and hit points always shown and the label outline removed.
	/// </summary>
	void SpecialSetBrickSP (GameObject go, int i, string Sprite)
	{
		//"Special"节点是专门显示功能性砖块的节点
		trans = go.transform.Find ("Special");
		UIsp = trans.GetComponent<UISprite> ();
		UIlabel = go.transform.GetComponentInChildren<UILabel> ();
		gb = go.transform.GetComponent<Gaming_Brick> ();
		gb.ShowHP = true;
		trans.gameObject.SetActive (true);
		UIsp.atlas = FunctionBrickGOS [i];
		UIsp.spriteName = Sprite;
		UIlabel.effectStyle = UILabel.Effect.None;
		UIlabel.effectColor = new Color32 (255, 255, 255, 255);
		gb.HpTxt.text = gb.Hp.ToString ();
		if (gb.BrickSP.spriteName == gb.sp2) {
			UtilsNGUI.SetSprite (gb.BrickSP, gb.sp1);
		}
		if (gb.BrickSP.spriteName == gb.sp3) {
			UtilsNGUI.SetSprite (gb.BrickSP, gb.sp1);
		}
	}
}
