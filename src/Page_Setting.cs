/*
 * Settings window for the sound and vibration switches, a leaderboard, a share button and an icon
 * ad slot. DoInit registers the button handlers and an ad callback once the base class has found
 * the controls. DoShow shows the ad slot only when an icon is ready and redraws both switches from
 * the managers' current flags. Close and the pause key both return to the main page.
 */
using UnityEngine;
using AVSDKManager;

public class Page_Setting : Page_SettingAutoProduce
{
    private static Page_Setting _inst;
    private static string UIPath { get { return "Page_Setting"; } }
    public static Page_Setting inst
    {
        get
        {
            if (_inst == null)
            {
                var obj = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true);
                _inst = obj.AddComponent<Page_Setting>();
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
        // Each played icon ad is stored on the ads manager, so a later Extension click reports the
        // same ad that the two labels describe.
        AlgorAdsMain.instance.iconAdC.OnPlay += (_ajo) =>
        {
            AlgorAdsMain.instance.ajo = _ajo;
            IconLabel.text = AlgorAdsMain.instance.GetIconTitle(AlgorAdsMain.instance.ajo);
            IconLabel2.text = AlgorAdsMain.instance.GetIconCTAText(AlgorAdsMain.instance.ajo);
        };
        Extension.OnClick=(go)=>
        {
            AlgorAdsMain.instance.CallIconClick(AlgorAdsMain.instance.ajo);
        };
        Sound.OnClick=(GameObject go)=>
        {
            // The manager's flag is flipped first and the sprite is then picked from the new
            // value, so the switch shows the state now in effect.
            SingerMonoObject<SoundManager>.inst.IsOpenSe = !SingerMonoObject<SoundManager>.inst.IsOpenSe;
            SetSprite(Sound.gameObject.GetComponent<UISprite>(), SingerMonoObject<SoundManager>.inst.IsOpenSe? "on": "off");
        };
        Shock.OnClick=(GameObject go)=>
        {
            SingerObject<ShakeManager>.inst.IsOpenShake = !SingerObject<ShakeManager>.inst.IsOpenShake;
            SetSprite(Shock.gameObject.GetComponent<UISprite>(), SingerObject<ShakeManager>.inst.IsOpenShake? "on": "off");
        };
        Rank.OnClick=(GameObject go) =>
        {
            GooglePlayManager.ShowLeaderboard("YOUR_LEADERBOARD_ID");
        };
        Fb.OnClick=(GameObject go) =>
        {
            FB_Manager.instance.ShareFaceBook();
        };
Close.OnClick=(GameObject go)=>
		{
    		// Hide is passed as the transition's callback rather than called directly.
    		SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Main.inst,()=>{Hide();});
		};

	}


	/// <summary>
	/// 此处添加业务逻辑。
	/// </summary>
	protected override void DoShow()
	{
		if (AlgorAdsMain.instance.HasReadyIcon())
		{
			Extension.gameObject.SetActive(true);
		}
        else
        {
            Extension.gameObject.SetActive(false);
        }
        // Synced on each show so the switches match the managers' flags, not just the last click
        // made in this window.
        SetSprite(Sound.gameObject.GetComponent<UISprite>(), SingerMonoObject<SoundManager>.inst.IsOpenSe? "on": "off");
        SetSprite(Shock.gameObject.GetComponent<UISprite>(), SingerObject<ShakeManager>.inst.IsOpenShake? "on": "off");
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
        SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Main.inst, () => { Hide(); });
    }
}
