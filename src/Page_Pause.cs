/*
 * Pause window that resumes the game or abandons it for the main page. The singleton accessor
 * loads the prefab on first use and attaches this component. DoInit wires the buttons after the
 * base class looks them up, and the pause key behaves like Resume.
 */
using UnityEngine;
public class Page_Pause : Page_PauseAutoProduce
{
	
	private static Page_Pause _inst;
	private static string UIPath { get { return "Page_Pause"; } }
	public static Page_Pause inst {
		get {
			if (_inst == null) {
				var obj = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true);
				_inst = obj.AddComponent <Page_Pause>();
			}
			return _inst;
		}
	}

	/// <summary>
	/// 此处初始化界面，一旦调用了SetData会直接调用此方法。
	/// </summary>
	protected override void DoInit()
	{
		base.DoInit();
		Menu.OnClick=(GameObject go)=>
		{
			// Clicks on the game page are disabled before the game is hidden and sent back to the
			// menu.
			Page_Gaming.inst.IsActiveClick=false;
			Page_Gaming.inst.GameHide();
			Page_Gaming.inst.ReToMenu();
			SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Main.inst,()=>{Hide();});
		};
		Resume.OnClick=(go)=>
		{
			Page_Gaming.inst.GameCountinue();
			Hide();
		};
	}

	/// <summary>
	/// 此处添加业务逻辑。
	/// </summary>
	protected override void DoShow()
	{
	}

	/// <summary>
	/// 热重启界面。
	/// </summary>
	protected override void ReLoad()
	{
		SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
	}

    public override void DoPauseKey()
    {
        Page_Gaming.inst.GameCountinue();
        Hide();
    }
}
