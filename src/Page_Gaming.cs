/*
 * Runs the in-game page. Showing it counts a played game for tasks and analytics, shows the banner
 * and starts the brick creator CB. The pause button and a return from the background both stop CB
 * and then show either the ad for placement "5" or the pause page. The page is created lazily
 * through inst, and ReToMenu destroys it and clears _inst, so the next access to inst loads a new
 * copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Page_Gaming : Page_GamingAutoProduce {
    private static string UIPath {
        get {
            return "Page_Gaming";
        }
    }
	
	
	static Page_Gaming _inst;
	public static Page_Gaming inst {
		get {
			if(_inst == null) {
                GameObject go = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath);
                _inst = go.AddComponent<Page_Gaming>();
			}
			return _inst;
		}
    }

	public bool IsActiveClick;

	public int BeginTime;

	public override void DoPauseKey(){
	}

	//播放中，弹出激活回调小广告（或B小广告）。
	void OnApplicationPause(bool pause){
		// Reacts only while this page is the shown window, and only on resume. Once IsActiveClick
		// is set, by this handler or by the pause button, later resumes are ignored until
		// something clears it.
		if(!SingerObject<WindowManager>.inst.IsWindowShowing<Page_Gaming>())
			   return;
		if(!pause)
		{
			if(!IsActiveClick){
				IsActiveClick = true;
				CB.Stop();
				if(AlgorAdsMain.instance.HasReadyAlgor("5")){
					UplTV_Main.instance.HideBannerAds();
					AlgorAdsMain.instance.AlgorShowADWithStyle("5",1);
				}else{
					UplTV_Main.instance.HideBannerAds();
					Page_Pause.inst.Show();
				}
			}
		}
	 } 
	protected override void DoInit () {
        base.DoInit();
		SingerObject<BlockProduceManager>.inst.Reset();
		SingerObject<BownManager>.inst.Init(BoomGO,9);
		btn.OnClick = (go)=>{
			IsActiveClick = true;
			CB.Stop();
			if(AlgorAdsMain.instance.HasReadyAlgor("5")){
				UplTV_Main.instance.HideBannerAds();
				AlgorAdsMain.instance.AlgorShowADWithStyle("5",1);
			}else{
				UplTV_Main.instance.HideBannerAds();
				Page_Pause.inst.Show();
			}
		};
	}

    protected override void DoShow()
    {
		BeginTime = (int)UtilsTime.GetNowSecond();
		// The value stored for task type 1 goes up by one for each shown game and is passed on as
		// both task progress and the GameTimes analytics value.
		int gameTimes = SingerObject<TaskManager>.inst.GetTypeValue(1);
		gameTimes++;
		SingerObject<TaskManager>.inst.NotifyCheckCanComplete(1,gameTimes);
		SingerObject<AnalyticsManager>.inst.SendAnalytics(AnalyticsManager.AnalyticsType.GameTimes,gameTimes);
		UplTV_Main.instance.ShowBannerAds();
		GameEvent.instance.NotifyPlay();
		CB.StartGame();
    }

    protected override void ReLoad()
    {
		SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath,false);
    }

	public void GameCountinue(){
		// CB resumes at once, and waitIE brings the banner back one second later.
		StartCoroutine(waitIE());
		inst.CB.Continue();
	}

	public void GameRestart(){
		// Restart destroys this page first, so inst then loads a fresh one before it is shown.
		ReToMenu ();
		inst.Show();
	}

	public void ReToMenu(){
		// Normal time scale is restored before the page is destroyed.
		Time.timeScale=1;
		_inst = null;
		Destroy(this.gameObject);
	}

	public void GameHide(){
		Hide();
        // After hiding, a collection is forced and unused assets are unloaded.
        GC.Collect();
        Resources.UnloadUnusedAssets();
	}

	IEnumerator waitIE(){
		yield return new WaitForSeconds(1f);
		UplTV_Main.instance.ShowBannerAds();
	}
}
