/*
 * Revive window that offers a rewarded video before play resumes. DoShow sets the countdown label
 * to 5, and the end of the ReviveCutDown timer is routed to CallBack(CutDown). That callback, like
 * the decline button, hides the game and moves to the Continue page. The Countinue button only
 * starts the video, with the ad type marked Respawn. The parameterless CallBack continues play,
 * starts the respawn effect and hides this window.
 */
using UnityEngine;
using AVSDKManager;

public class Page_Revive : Page_ReviveAutoProduce
{
    private static Page_Revive _inst;
	private static string UIPath { get { return "Page_Revive"; } }
	public static Page_Revive inst {
		get {
			if (_inst == null) {
				var obj = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true);
				_inst = obj.AddComponent <Page_Revive>();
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
        ReviveCutDown.inst.OnTimeEnd = CallBack;
Countinue.OnClick=(GameObject go)=>
		{
            Page_Gaming.inst.IsActiveClick=true;
            CacheDate.instance.adsType = CacheDate.AdsType.Respawn;
            UplTV_Main.instance.ShowRewardedVideo();
        };
		NoTanks.OnClick=(GameObject go)=>
		{

            Page_Gaming.inst.GameHide();
            SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Continue.inst, () => { Hide(); });
        };
    }
    void CallBack(CutDown cd)
    {
        // The timer can end while this window is inactive, and this check keeps it from hiding the
        // game or switching pages then.
        if (isActiveAndEnabled)
        {
            Page_Gaming.inst.GameHide();
            UplTV_Main.instance.HideBannerAds();
            SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Continue.inst, () => { Hide(); });
        }
    }
    /// <summary>
    /// 此处添加业务逻辑。
    /// </summary>
    protected override void DoShow()
	{
        SetText(Cutdown, 5);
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

    }
    public void CallBack()
    {
        Page_Gaming.inst.CB.Continue();
        Gaming_Respawn.instance.Play();
        Hide();
    }
}
