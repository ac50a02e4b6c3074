/*
 * Runs the main menu page, created lazily through inst. DoInit wires the buttons: the background
 * starts a game by showing Page_Gaming and hiding this page, and Skin, Setting and Level open
 * their pages through the transition manager. It also subscribes to money changes so the crystal
 * label stays current. Start counts app launches, shows the Extension button when an icon ad is
 * ready, and hooks the icon ad's play event to fill its labels. DoShow fills the labels and opens
 * the sign page when CacheDate has raised isSign.
 */
using UnityEngine;

public class Page_Main : Page_MainAutoProduce {

	private static string UIPath {
        get {
            return "Page_Main";
        }
    }
	static Page_Main _inst;
	public static Page_Main inst {
		get {
			if(_inst == null) {
                GameObject go = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath);
                _inst = go.AddComponent<Page_Main>();
			}
			return _inst;
		}
    }
	int EnterTimes;
	protected override void DoInit () {
        base.DoInit();
		// Sends the icon ad object that the OnPlay handler in Start last stored.
		Extension.OnClick = (go) => {
			AlgorAdsMain.instance.CallIconClick(AlgorAdsMain.instance.ajo);
		};
		BG.OnClick = (go)=>{
			Page_Gaming.inst.Show();
			Hide();
		};
		Skin.OnClick = (go)=>{
			SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Skin.inst);
		};

		Setting.OnClick = (go)=>{
			SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Setting.inst);
		};

		Level.OnClick = (go)=>{
			SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Level.inst);
		};
		SingerObject<MoneyManager>.inst.OnMoneyChange += OnMoneyChange;
	}

	void Start(){
		// The launch counter is stored under EnterApp, goes up by one on each Start and is sent to
		// analytics.
		EnterTimes = PlayerPrefs.GetInt ("EnterApp");
		EnterTimes ++;
		PlayerPrefs.SetInt ("EnterApp", EnterTimes);
		SingerObject<AnalyticsManager>.inst.SendAnalytics (AnalyticsManager.AnalyticsType.EnterApp, EnterTimes);
		if(AlgorAdsMain.instance.HasReadyIcon())
		{
			Extension.gameObject.SetActive(true);
		}else{
			Extension.gameObject.SetActive(false);
		}
		GooglePlayManager.Init ();
		GooglePlayManager.Authenticating(null);
		AlgorAdsMain.instance.iconAdC.OnPlay += (_ajo) => {
			AlgorAdsMain.instance.ajo = _ajo;
			IconLabel.text = AlgorAdsMain.instance.GetIconTitle(AlgorAdsMain.instance.ajo);
			IconLabel2.text = AlgorAdsMain.instance.GetIconCTAText(AlgorAdsMain.instance.ajo);
		};
	}

	void OnMoneyChange(MoneyManager.MoneyType mt,int value){
		SetText (CrystalLabel, SingerObject<MoneyManager>.inst.GetMoney (MoneyManager.MoneyType.Money1));
	}

	protected override void DoTop(){
        base.DoTop();
		UplTV_Main.instance.HideBannerAds();
		// Coming back on top checks placement "6" through HasReadyAlgor, while Start uses
		// HasReadyIcon for the same button.
		if(AlgorAdsMain.instance.HasReadyAlgor("6")){
			Extension.gameObject.SetActive(true);
		}else{
			Extension.gameObject.SetActive(false);
		}
	}

    protected override void DoShow()
    {
		GameEvent.instance.NotifyMainPage();
		// The next day's row in the six-day cycle of the sign page.
		SetText (NextLabel, "+" + SignList.inst.list [CacheDate.instance.Days % 6].value);
        SetText(CrystalLabel,SingerObject<MoneyManager>.inst.GetMoney(MoneyManager.MoneyType.Money1));
		SetText(BatteryLabel, CacheDate.instance.Balls);
		SetText(BestLabel, CacheDate.instance.Score);
        // isSign is raised by CacheDate.Awake on a new day, and each DoShow while it stays set
        // opens the sign page and logs in.
        if (CacheDate.instance.isSign)
        {
			SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Sign.inst);
            SingerObject<LoginManager>.inst.Login();
        }
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath,false);
    }

    public override void DoPauseKey()
    {
    }
}
