/*
 * Runs the upgrade shop. It spends Money1 to raise Balls, Speed or Power in CacheDate, reports the
 * new level to a task, and redraws through DoShow. DoShow fills the labels, shows a button's
 * NotEnough child when the next price can't be paid, and locks Balls at 20 and Speed at 10 by
 * turning off the collider and showing Max. Power has a fixed price of 50 and no cap. Award sets
 * the ad type to AddMoney before the rewarded video plays.
 */
using UnityEngine;

public class Page_Level : Page_LevelAutoProduce {

    private static string UIPath {
        get {
            return "Page_Level";
        }
    }


    static Page_Level _inst;
	public static Page_Level inst {
        get {
            if (_inst == null)
            {
                GameObject go = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath);
                _inst = go.AddComponent<Page_Level>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// The costs of the next upgrade; Page_Continue sells the same upgrades.
    /// </summary>
    public static int BallsCost { get { return (CacheDate.instance.Balls - 5) * 10 + 20; } }
    /// <summary>
    /// Both prices rise by 10 per level: Balls 5 costs 20 and Balls 7 costs 40; Speed 1 costs 50
    /// and Speed 4 costs 80.
    /// </summary>
    public static int SpeedCost { get { return (CacheDate.instance.Speed - 1) * 10 + 50; } }

    protected override void DoInit()
    {
        base.DoInit();
        Close.OnClick = (go) => {
			// The page hides only after the transition to the main page has finished.
			SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Main.inst,()=>{
            	Hide();
			});
        };
        Award.OnClick = (go) => {
			CacheDate.instance.adsType = CacheDate.AdsType.AddMoney;
			UplTV_Main.instance.ShowRewardedVideo3();
        };
        Balls.OnClick = (go) => {
            // If UseMoney returns false, nothing else happens.
            if (SingerObject<MoneyManager>.inst.UseMoney(BallsCost, MoneyManager.MoneyType.Money1))
            {
                // BallsCost is read before BallsUp, so this shows the price just paid; the DoShow
                // call below writes the next price while Balls stays under 20.
                SetText(Balls.gameObject.transform.Find("Consume").GetComponent<UILabel>(),BallsCost);
                SetText(Balls.gameObject.transform.Find("Level").GetComponent<UILabel>(), CacheDate.instance.BallsUp());
				// Task 9 gets the new Balls level, and tasks 8 and 7 get Speed and Power in the
				// same way.
				SingerObject<TaskManager>.inst.NotifyCheckCanComplete(9,CacheDate.instance.Balls);
                DoShow();
            }
        };
        Speed.OnClick = (go) => {
            if (SingerObject<MoneyManager>.inst.UseMoney(SpeedCost, MoneyManager.MoneyType.Money1))
            {
                SetText(Speed.gameObject.transform.Find("Consume").GetComponent<UILabel>(), SpeedCost);
                SetText(Speed.gameObject.transform.Find("Level").GetComponent<UILabel>(), CacheDate.instance.SpeedUp());
				SingerObject<TaskManager>.inst.NotifyCheckCanComplete(8,CacheDate.instance.Speed);
                DoShow();
            }
        };
		Power.OnClick = (go) => {
			if (SingerObject<MoneyManager>.inst.UseMoney(50, MoneyManager.MoneyType.Money1))
			{
				SetText(Power.gameObject.transform.Find("Consume").GetComponent<UILabel>(), 50);
				SetText(Power.gameObject.transform.Find("Level").GetComponent<UILabel>(), CacheDate.instance.PowerUp());
				SingerObject<TaskManager>.inst.NotifyCheckCanComplete(7,CacheDate.instance.Power);
				DoShow();
			}
		};
    }

    protected override void DoShow()
    {

        SetText(Crystal.GetComponentInChildren<UILabel>(),SingerObject<MoneyManager>.inst.GetMoney(MoneyManager.MoneyType.Money1));
        // Both colliders are enabled on every redraw, and a collider is turned off below only when
        // its level has reached the cap.
        Balls.gameObject.GetComponent<BoxCollider>().enabled = true;
        Speed.gameObject.GetComponent<BoxCollider>().enabled = true;

        // Below the cap, NotEnough shows when IsEnoughMoney fails for the next price.
        if (CacheDate.instance.Balls < 20)
        {
            Balls.gameObject.transform.Find("NotEnough").gameObject.SetActive(!SingerObject<MoneyManager>.inst.IsEnoughMoney(BallsCost, MoneyManager.MoneyType.Money1));
            SetText(Balls.gameObject.transform.Find("Level").GetComponent<UILabel>(),CacheDate.instance.Balls);
            SetText(Balls.gameObject.transform.Find("Consume").GetComponent<UILabel>(), BallsCost);
        }
        else {
            Balls.gameObject.GetComponent<BoxCollider>().enabled = false;
            Balls.gameObject.transform.Find("Max").gameObject.SetActive(true);
            SetText(Balls.gameObject.transform.Find("Level").GetComponent<UILabel>(), "Max");
        }
        if (CacheDate.instance.Speed < 10)
        {
            Speed.gameObject.transform.Find("NotEnough").gameObject.SetActive(!SingerObject<MoneyManager>.inst.IsEnoughMoney(SpeedCost, MoneyManager.MoneyType.Money1));
            SetText(Speed.gameObject.transform.Find("Level").GetComponent<UILabel>(), CacheDate.instance.Speed);
            SetText(Speed.gameObject.transform.Find("Consume").GetComponent<UILabel>(), SpeedCost);
        }
        else
        {
            Speed.gameObject.GetComponent<BoxCollider>().enabled = false;
            Speed.gameObject.transform.Find("Max").gameObject.SetActive(true);
            SetText(Speed.gameObject.transform.Find("Level").GetComponent<UILabel>(), "Max");
        }

        Power.gameObject.transform.Find("NotEnough").gameObject.SetActive(!SingerObject<MoneyManager>.inst.IsEnoughMoney(50, MoneyManager.MoneyType.Money1));
        SetText(Power.gameObject.transform.Find("Level").GetComponent<UILabel>(),CacheDate.instance.Power);
        SetText(Power.gameObject.transform.Find("Consume").GetComponent<UILabel>(), 50);
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath,false);
    }

    public override void DoPauseKey()
    {
    }
	/// <summary>
	/// Adds 20 Money1 and redraws, so the crystal label and the NotEnough marks match the new
	/// balance.
	/// </summary>
	public void CallBack(){
		SingerObject<MoneyManager>.inst.AddMoney(20, MoneyManager.MoneyType.Money1);
		DoShow();
	}
}
