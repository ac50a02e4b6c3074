/*
 * Runs the play page directly in this process and steps the engine frame by frame. It checks how
 * bricks are laid out and descend, how bonus bricks start and end their effects, that a reused
 * hexagon resets its icon, and what adding a ball counts. Each test starts from fresh managers
 * with the random seed fixed at 3, and Dispose returns to the menu after every test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules of play, on the play page run in this process: brick rows, bonus bricks and their end.</summary>
public class PlayRuleTests : IDisposable
{
    readonly Page_Gaming page;

    public PlayRuleTests()
    {
        Setup.FreshManagers();
        SingerObject<UIManager>.inst.Init();
        // The fixed seed makes each test see the same rows from run to run.
        UnityEngine.Random.InitState(3);
        page = Page_Gaming.inst;
        page.Show();
    }

    public void Dispose()
    {
        // xunit calls Dispose after each test whatever its result, so a game never carries over
        // into the next test.
        page.ReToMenu();
        Engine.Frame();
    }

    static void Seconds(float seconds)
    {
        // Frames are counted at sixty per second, so Seconds(2) runs 120 frames and Seconds(0.05f)
        // only a few.
        for (int i = 0; i < seconds * 60; i++) Engine.Frame();
    }

    [Fact]
    public void BricksComeInRowsOnTheGridAndDescend()
    {
        Seconds(0.05f);
        Transform pool = Create_Brick.instance.BrickPool;
        Assert.Equal(7, pool.childCount);
        for (int i = 0; i < 7; i++)
        {
            Transform brick = pool.GetChild(i);
            // The first row sits at y 450, with columns 68 apart starting from x -306, and each
            // brick is labelled 7.
            Assert.Equal(new Vector3(-306 + 68 * i, 450), brick.localPosition);
            Assert.Equal("7", brick.Find("Label").GetComponent<UILabel>().text);
        }
        Seconds(5);
        var later = Enumerable.Range(7, pool.childCount - 7).Select(pool.GetChild).ToList();
        Assert.NotEmpty(later);
        foreach (var brick in later)
        {
            var gb = brick.GetComponent<Gaming_Brick>();
            // Big bricks are offset by 33 on both axes. For example, a big brick at x -137 gives
            // column (-137 + 306 - 33) / 68 = 2.
            float offset = gb.IsBig ? 33 : 0;
            float row = (brick.localPosition.y - 450 - offset) / 68;
            float column = (brick.localPosition.x + 306 - offset) / 68;
            // Later rows lie a whole number of rows above the first inside the pool, in one of ten
            // columns, while the pool itself moves down.
            Assert.True(row >= 1 && row == Math.Round(row), "row " + row);
            Assert.True(column >= 0 && column <= 9 && column == Math.Round(column), "column " + column);
        }
        Assert.True(pool.localPosition.y < -100, "the pool descends: " + pool.localPosition.y);
        // Broken bricks are counted for the tasks of types 3 and 5.
        Assert.True(SingerObject<TaskManager>.inst.GetTypeValue(3) > 0);
        Assert.Equal(SingerObject<TaskManager>.inst.GetTypeValue(3), SingerObject<TaskManager>.inst.GetTypeValue(5));
    }

    [Fact]
    public void BonusBricksTakeEffectAndEndAfterEightSeconds()
    {
        // No ball is fired, so no bonus brick is broken meanwhile.
        Create_Ball.instance.enabled = false;
        Seconds(1);
        var bricks = Brick_BasicData.instance;
        Transform pool = Create_Brick.instance.BrickPool;

        // Freeze stops the pool, and fire power doubles the firing power, enlarges the balls and
        // shows the cannon effect. After about 8.2 seconds in all, every effect is off and the
        // bonus background is hidden.
        bricks.Function_Freeze();
        bricks.Function_FirePower();
        float y = pool.localPosition.y;
        Seconds(2);
        Assert.True(bricks.IsStop);
        Assert.Equal(y, pool.localPosition.y);
        Assert.Equal(2 * CacheDate.instance.Power, Ball_BasicData.instance.FirePower);
        Assert.True(Create_Ball.instance.IsBigger);
        Assert.True(Gaming_Cannon.instance.Effect_Cannon.gameObject.activeSelf);

        Seconds(6.2f);
        Assert.False(bricks.IsStop);
        Assert.Equal(CacheDate.instance.Power, Ball_BasicData.instance.FirePower);
        Assert.False(Create_Ball.instance.IsBigger);
        Assert.False(Gaming_Cannon.instance.Effect_Cannon.gameObject.activeSelf);
        Assert.False(bricks.Function_BG.activeSelf);

        int idle = Create_Ball.instance.IdlePool.childCount;
        // Accel puts ten more balls into the idle pool at once; recycling is off right after and
        // on 8.2 seconds later.
        bricks.Function_Accel();
        Assert.Equal(idle + 10, Create_Ball.instance.IdlePool.childCount);
        Assert.False(bricks.IsRecycling);
        Seconds(8.2f);
        Assert.True(bricks.IsRecycling);
    }

    [Fact]
    public void AReusedHexagonBrickKeepsNoIconOfAnEarlierBuff()
    {
        Create_Ball.instance.enabled = false;
        Seconds(0.05f);
        var create = Create_Brick.instance;
        // Each of five rounds creates bricks until a hexagon is in the pool, marks its icon Freeze
        // and puts it back idle and inactive. It then creates bricks until that same object comes
        // back into use, and its icon must be Crystal again.
        for (int reused = 0; reused < 5; reused++)
        {
            Transform hex;
            while ((hex = create.BrickPool.Find("Brick_Sexangle(Clone)")) == null) create.CreateBrick();
            // A hexagon only ever carries the crystal; the freeze icon stands for one left over.
            var special = hex.Find("Special").GetComponent<UISprite>();
            special.spriteName = "Freeze";
            hex.SetParent(create.IdleBrickPool);
            hex.gameObject.SetActive(false);
            while (!hex.gameObject.activeSelf) create.CreateBrick();
            Assert.Equal("Crystal", special.spriteName);
        }
    }

    [Fact]
    public void AnAddBallBrickAddsABallAndCountsIt()
    {
        Seconds(0.5f);
        int balls = Gaming_Cannon.instance.Ball_Num;
        int working = Create_Ball.instance.WorkPool.childCount;
        int added = SingerObject<TaskManager>.inst.GetTypeValue(2);
        // One added ball raises the cannon's count, the working pool and the values of task types
        // 2 and 4 by one each.
        Create_Ball.instance.AddBall(Vector3.zero);
        Assert.Equal(balls + 1, Gaming_Cannon.instance.Ball_Num);
        Assert.Equal(working + 1, Create_Ball.instance.WorkPool.childCount);
        Assert.Equal(added + 1, SingerObject<TaskManager>.inst.GetTypeValue(2));
        Assert.Equal(SingerObject<TaskManager>.inst.GetTypeValue(2), SingerObject<TaskManager>.inst.GetTypeValue(4));
    }
}
