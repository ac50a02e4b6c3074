/*
 * Checks the rules of the managers that the screens and play rely on, each called directly after
 * fresh managers. It covers difficulty levels by row and power, how blocks, bonuses and hit points
 * are produced, task completion and rewards, spending money, mapping skins to item ids, and the
 * sign page's row numbers. Several tests save and reload a manager to show that its state survives
 * Init.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using BlockType = BlockProduceManager.BlockType;
using BuffType = BlockProduceManager.BuffType;

/// <summary>The rules in the game's own classes that the screens and play rest on, in this process.</summary>
public class RuleTests
{
    public RuleTests()
    {
        Setup.FreshManagers();
    }

    [Fact]
    public void HardLevelStepsEveryRowIncDifRowsAndScalesWithPower()
    {
        var level = SingerObject<HardLevel>.inst;
        // Level stays 1 up to row 10, then steps up over later rows and reaches 3 by row 41; with
        // Power at 2, row 1 gives level 2.
        Assert.Equal(1, level.Level(1));
        Assert.Equal(1, level.Level(10));
        // 1.5 and 2.5 round to the even number.
        Assert.Equal(2, level.Level(11));
        Assert.Equal(2, level.Level(31));
        Assert.Equal(3, level.Level(41));
        CacheDate.instance.Power = 2;
        try
        {
            Assert.Equal(2, level.Level(1));
        }
        finally
        {
            // Power goes back to 1 in finally because CacheDate.instance is shared by later tests.
            CacheDate.instance.Power = 1;
        }
    }

    [Fact]
    public void BlockProduceManagerKeepsItsBlockBonusAndHpRules()
    {
        // A fixed seed and Reset make the 3000 blocks the same on each run, so every kind listed
        // below is seen.
        UnityEngine.Random.InitState(7);
        var producer = SingerObject<BlockProduceManager>.inst;
        producer.Reset();
        var seen = new HashSet<string>();
        for (int y = 0; y < 300; y++)
        {
            for (int x = 0; x < 10; x++)
            {
                // With 2 as the first argument, every block has maxHp 20. Row 0 has no bonus and
                // no big block, a box in column 0, a gap in column 3 and 14 hp on each block. Big
                // blocks always carry money at full hp and are never triangles, and other blocks
                // have 8 to 18 hp.
                BlockBaseData b = producer.GetBlockBaseData(2, x, y);
                seen.Add(b.blockType + "/" + b.buffType + "/" + b.IsBig);
                Assert.Equal(20, b.maxHp);
                if (y == 0)
                {
                    Assert.Equal(BuffType.None, b.buffType);
                    Assert.False(b.IsBig);
                    if (x == 0) Assert.Equal(BlockType.Box, b.blockType);
                    if (x == 3) Assert.Equal(BlockType.None, b.blockType);
                    if (b.blockType != BlockType.None) Assert.Equal(14, b.hp);
                }
                else if (b.IsBig)
                {
                    Assert.Equal(BuffType.Money, b.buffType);
                    Assert.Equal(b.maxHp, b.hp);
                    Assert.NotEqual(BlockType.Triangle, b.blockType);
                }
                else if (b.blockType != BlockType.None)
                {
                    Assert.InRange(b.hp, 8, 18);
                }
                // Stop, speed and fire bonuses come only on boxes, and small money blocks only on
                // boxes or hexagons.
                if (b.buffType == BuffType.Stop || b.buffType == BuffType.Speed || b.buffType == BuffType.Fire)
                    Assert.Equal(BlockType.Box, b.blockType);
                if (b.buffType == BuffType.Money && !b.IsBig)
                    Assert.True(b.blockType == BlockType.Box || b.blockType == BlockType.Hex);
                // Each block goes back to the producer before the next one is asked for.
                producer.CollecteBaseData(b);
            }
        }
        foreach (var kind in new[] { "Box/None/False", "Hex/None/False", "Circle/None/False", "Triangle/None/False", "None/None/False",
            "Box/Money/False", "Box/Stop/False", "Box/Speed/False", "Box/Fire/False" })
            Assert.Contains(kind, seen);
        Assert.Contains(seen, s => s.EndsWith("/Money/True"));
    }

    [Fact]
    public void TaskManagerCompletesTasksOfATypeOnceAndPaysTheirReward()
    {
        var tasks = SingerObject<TaskManager>.inst;
        Task ownBalls = TaskList.inst.list.Find(t => t.type == 9);
        var completed = new List<object>();
        SingerObject<EventDispatcher>.inst.AddEvent(EventKey.NotifyTaskComplete, completed.Add);

        // A value one below the target leaves the task open but is stored as the type's value.
        // Reaching the target completes it once, with one event and one reward item. Later values,
        // higher or lower, neither complete it again nor lower the stored value.
        tasks.NotifyCheckCanComplete(9, ownBalls.value - 1);
        Assert.False(tasks.IsCompleted(ownBalls));
        Assert.Equal(ownBalls.value - 1, tasks.GetTypeValue(9));

        tasks.NotifyCheckCanComplete(9, ownBalls.value);
        tasks.NotifyCheckCanComplete(9, ownBalls.value + 1);
        tasks.NotifyCheckCanComplete(9, 2);
        SingerObject<EventDispatcher>.inst.ClearEvent(EventKey.NotifyTaskComplete);

        Assert.True(tasks.IsCompleted(ownBalls));
        Assert.Equal(new object[] { ownBalls }, completed);
        Assert.Equal(1, SingerObject<ItemManager>.inst.GetItemCount(ownBalls.rewardId));
        // The highest value counted is kept.
        Assert.Equal(ownBalls.value + 1, tasks.GetTypeValue(9));
        Assert.Equal("Own " + ownBalls.value + " balls", tasks.GetDesc(ownBalls));
        // A money reward pays the currency of its id.
        tasks.CompleteTask(new Task { id = 100, rewardId = 20000, rewardCount = 50 });
        Assert.Equal(50, SingerObject<MoneyManager>.inst.GetMoney(MoneyManager.MoneyType.Money1));

        // After Save and Init, the completion, the type value and the reward item are all still
        // there.
        tasks.Save();
        SingerObject<ItemManager>.inst.Save();
        tasks.Init();
        SingerObject<ItemManager>.inst.Init();
        Assert.True(tasks.IsCompleted(ownBalls));
        Assert.Equal(ownBalls.value + 1, tasks.GetTypeValue(9));
        Assert.Equal(1, SingerObject<ItemManager>.inst.GetItemCount(ownBalls.rewardId));
    }

    [Fact]
    public void MoneyManagerSpendsOnlyWhatThereIsAndKeepsTheBalance()
    {
        var money = SingerObject<MoneyManager>.inst;
        var changes = new List<int>();
        money.OnMoneyChange = (type, value) => changes.Add(value);
        // A spend larger than the balance fails, leaves it at 30 and raises no change; the change
        // list holds signed amounts, not balances.
        money.AddMoney(30);
        Assert.False(money.UseMoney(50));
        Assert.Equal(30, money.GetMoney());
        Assert.True(money.UseMoney(20));
        Assert.Equal(10, money.GetMoney());
        Assert.Equal(new[] { 30, -20 }, changes);
        money.OnMoneyChange = null;
        money.Save();
        money.Init();
        Assert.Equal(10, money.GetMoney());
    }

    [Fact]
    public void SkinManagerMapsSkinsToItemIdsAndBack()
    {
        var skins = SingerObject<SkinManager>.inst;
        // Here ball skins map to 10000 plus the skin number and themes to 11000 plus it, as 10003
        // and 11002 show, and the other two lookups reverse that.
        Assert.Equal(10003, skins.GetSkinItemId(SkinClassify.SkinType.None, 3));
        Assert.Equal(11002, skins.GetSkinItemId(SkinClassify.SkinType.Theme, 2));
        Assert.Equal(SkinClassify.SkinType.Theme, skins.GetItemSkinType(11002));
        Assert.Equal(SkinClassify.SkinType.None, skins.GetItemSkinType(10005));
        Assert.Equal(2, skins.GetItemSkinId(11002));
        Assert.Equal(new List<int> { 0, 1, 2, 3, 4, 5 }, skins.skins[SkinClassify.SkinType.None]);
        Assert.Equal(new List<int> { 0, 1, 2, 3 }, skins.skins[SkinClassify.SkinType.Theme]);
    }

    [Fact]
    public void TheSignPageNumbersItsRowsFromOneEachTimeItShows()
    {
        SingerObject<UIManager>.inst.Init();
        var sign = Page_Sign.inst;
        // Showing twice checks that the second showing numbers the day sprites 1, 2, 3 again
        // instead of continuing from the first.
        sign.Show();
        sign.Hide();
        sign.Show();
        for (int i = 0; i < SignList.inst.list.Count; i++)
            Assert.Equal((i + 1).ToString(), sign.listView.GetListItem(i).GetCustomObj<UISprite>("day").spriteName);
        sign.Hide();
    }
}
