/*
 * The game-over page, created on first access by loading its prefab through AssetsManager and
 * adding this component. DoInit wires the buttons once. Each DoShow reads this game's score and
 * crystals from Gaming_Money, raises the saved best and redraws the upgrades. A DoubleMoney
 * rewarded video ends in CallBack, which pays the stored crystals again. Every purchase or reward
 * redraws the upgrade buttons, so Max, NotEnough and the crystal count follow the current money.
 */
using System;
using UnityEngine;

/// <summary>
/// Game over: the score and crystals of the game just played, a new best kept, the same upgrades as
/// Page_Level, a video that pays this game's crystals once more, play again or back to the menu.
/// </summary>
public class Page_Continue : Page_ContinueAutoProduce
{
    private static Page_Continue _inst;
    private static string UIPath { get { return "Page_Continue"; } }
    public static Page_Continue inst
    {
        get
        {
            if (_inst == null)
            {
                var obj = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true);
                _inst = obj.AddComponent<Page_Continue>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// Stored at DoShow, so CallBack pays the crystals of the game this page is showing.
    /// </summary>
    int gameCrystals;
    /// <summary>
    /// Reset at each DoShow, so the video reward can be paid once for each game over.
    /// </summary>
    bool isAwarded;

    protected override void DoInit()
    {
        base.DoInit();
        // levelUp runs only after UseMoney succeeds. Its result is then passed with task type 9
        // (balls), 8 (speed) or 7 (power) to the task check.
        Balls.OnClick = (go) => Upgrade(Page_Level.BallsCost, CacheDate.instance.BallsUp, 9);
        Speed.OnClick = (go) => Upgrade(Page_Level.SpeedCost, CacheDate.instance.SpeedUp, 8);
        Power.OnClick = (go) => Upgrade(50, CacheDate.instance.PowerUp, 7);
        Award.OnClick = (go) =>
        {
            CacheDate.instance.adsType = CacheDate.AdsType.DoubleMoney;
            UplTV_Main.instance.ShowRewardedVideo();
        };
        Continue.OnClick = (go) =>
        {
            Hide();
            Page_Gaming.inst.GameRestart();
        };
        Return.OnClick = (go) =>
        {
            Page_Gaming.inst.IsActiveClick = false;
            Page_Gaming.inst.ReToMenu();
            // Hide runs in onEnd, after Page_Main is shown. Page_Main is then already the top
            // window, so Hide finds the top unchanged and calls no DoTop.
            SingerObject<WindowTransformManager>.inst.PlayTransform(Page_Main.inst, () => { Hide(); });
        };
    }

    protected override void DoShow()
    {
        // The casts truncate any fractional part.
        int score = (int)Gaming_Money.instance.Scores;
        gameCrystals = (int)Gaming_Money.instance.Crystals;
        isAwarded = false;
        // The saved best only rises; a lower or equal score leaves it as it is.
        if (score > CacheDate.instance.Score)
        {
            CacheDate.instance.Score = score;
        }
        SetText(Score, score);
        SetText(GameCrystal, gameCrystals);
        ShowUpgrades();
    }

    void Upgrade(int cost, Func<int> levelUp, int taskType)
    {
        if (SingerObject<MoneyManager>.inst.UseMoney(cost, MoneyManager.MoneyType.Money1))
        {
            SingerObject<TaskManager>.inst.NotifyCheckCanComplete(taskType, levelUp());
            ShowUpgrades();
        }
    }

    /// <summary>
    /// Balls cap at 20 and Speed at 10, as on Page_Level; Power has no cap.
    /// </summary>
    void ShowUpgrades()
    {
        SetText(Crystal, SingerObject<MoneyManager>.inst.GetMoney(MoneyManager.MoneyType.Money1));
        ShowUpgrade(Balls, CacheDate.instance.Balls, 20, Page_Level.BallsCost);
        ShowUpgrade(Speed, CacheDate.instance.Speed, 10, Page_Level.SpeedCost);
        ShowUpgrade(Power, CacheDate.instance.Power, int.MaxValue, 50);
    }

    void ShowUpgrade(CKButton button, int level, int max, int cost)
    {
        // For Power, max is int.MaxValue, so Power never counts as maxed. For example, Balls at
        // level 20 gives isMax, and its button then shows "Max" and can't be tapped.
        bool isMax = level >= max;
        // Disabling the collider is what stops taps on a maxed button.
        button.GetComponent<BoxCollider>().enabled = !isMax;
        button.transform.Find("Max").gameObject.SetActive(isMax);
        // NotEnough shows only on a button that is not maxed, when the player can't afford cost.
        button.transform.Find("NotEnough").gameObject.SetActive(!isMax && !SingerObject<MoneyManager>.inst.IsEnoughMoney(cost, MoneyManager.MoneyType.Money1));
        SetText(button.transform.Find("Level").GetComponent<UILabel>(), isMax ? "Max" : level.ToString());
        SetText(button.transform.Find("Consume").GetComponent<UILabel>(), cost);
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    public override void DoPauseKey()
    {
    }

    /// <summary>
    /// Reward for the DoubleMoney rewarded video: this game's crystals once more, once.
    /// </summary>
    public void CallBack()
    {
        // For example, with gameCrystals of 30, the first call adds 30 and the label shows 60; any
        // later call on the same page does nothing.
        if (!isAwarded)
        {
            isAwarded = true;
            SingerObject<MoneyManager>.inst.AddMoney(gameCrystals, MoneyManager.MoneyType.Money1);
            SetText(GameCrystal, gameCrystals * 2);
            ShowUpgrades();
        }
    }
}
