/*
 * Drives TurnBehaviour.EndBattle after a scene load and checks the result slots: earnings fill
 * them in order, and only the first victory on a level adds the gem extra and 5 gems.
 */
using Xunit;

public class BattleTests : Screen
{
    TurnBehaviour Turn => scene.Get<TurnBehaviour>();

    /// <summary>
    /// Sets event currency 3, trash item 2 at count 4 and exp item 0 at count 2 on level 7, all
    /// before Load so that Awake and Start see them.
    /// </summary>
    void WinItems()
    {
        Turn.obtainedSpecialEvents = 3;
        DataBase.trashItems[2] = 4;
        DataBase.expItems[0] = 2;
        DataBase.levelSelected = 7;
        scene.Load();
    }

    [Fact]
    public void FirstVictoryShowsItemsInOrderAndGivesGems()
    {
        WinItems();
        Turn.EndBattle(false);

        Assert.Equal("obtainedEspecialCurrencySprites[0]", Turn.obtainedItemsFS[0].sprite.name);
        Assert.Equal("3", Turn.obtainedItemsTextFS[0].text);
        Assert.Equal("goldItems[2]", Turn.obtainedItemsFS[1].sprite.name);
        Assert.Equal("4", Turn.obtainedItemsTextFS[1].text);
        Assert.Equal("expItems[0]", Turn.obtainedItemsFS[2].sprite.name);
        Assert.Equal("2", Turn.obtainedItemsTextFS[2].text);
        Assert.Equal("summonGem", Turn.obtainedItemsFS[3].sprite.name);
        Assert.Equal("extra", Turn.obtainedExtraItems[3].text);
        Assert.Equal(5, DataBase.currency[1]);
        Assert.True(DataBase.levelsCompleted[7]);
    }

    [Fact]
    public void ReplayGivesNoExtra()
    {
        WinItems();
        Turn.EndBattle(false);
        // The first call marks level 7 completed, so the second call is a replay: gems stay at 5
        // and slot 3 is cleared.
        Turn.EndBattle(false);

        Assert.Equal(5, DataBase.currency[1]);
        Assert.Null(Turn.obtainedItemsFS[3].sprite);
        Assert.Equal("", Turn.obtainedExtraItems[3].text);
    }

    [Fact]
    public void DefeatShowsNoExtraSlot()
    {
        WinItems();
        Turn.EndBattle(true);

        Assert.Equal("2", Turn.obtainedItemsTextFS[2].text);
        Assert.Null(Turn.obtainedItemsFS[3].sprite);
        Assert.Equal(0, DataBase.currency[1]);
        Assert.False(DataBase.levelsCompleted[7]);
    }
}
