/*
 * Tests the keeper menu's spell level-up flow for hero 6, reading the static DataBase that the
 * base class clears for each test. Each test writes gold and orbs, loads the scene, selects the
 * hero, then presses the level-up, accept or decline buttons. It then checks the hero's spell
 * levels, the currency arrays, the shown texts and which objects are active.
 */
using System.Linq;
using Xunit;

public class KeeperTests : Screen
{
    // Hero 6 is a tier 2 DEX: its orbs are in currency[8]
    const int orbSlot = 8;

    MenuKepperManager Keeper => scene.Get<MenuKepperManager>();
    Ally Hero => InitManager.allyRoster.Single(a => a.Id == 6);

    void SelectHeroWith(int gold, int orbs)
    {
        // Slot 1 holds hero 6, and the currency must be set before Load so the loaded menu sees
        // it.
        DataBase.allySlotId[1] = 6;
        DataBase.currency[0] = gold;
        DataBase.currency[orbSlot] = orbs;
        scene.Load();
        // Slot 0 is empty: it selects nothing
        Keeper.ButtonSelectAlly(0);
        Keeper.ButtonSelectAlly(1);
    }

    [Fact]
    public void LevelUpThenAcceptKeepsTheLevel()
    {
        SelectHeroWith(1000, 10);
        // One level-up should cost 500 gold and 5 orbs: 1000 becomes 500 and 10 becomes 5, and
        // spell 2 goes to level 2, shown on image index 1.
        Keeper.ButtonLevelUpSpell(2);

        Assert.Equal(2, Hero.LevelSpell2);
        Assert.Equal("levelSpellsSprites[2]", Keeper.imgLevelSpells[1].sprite.name);
        Assert.Equal("5", Keeper.textOrbes.text);
        Assert.True(Keeper.currencySpentObj.activeSelf);
        Assert.True(Keeper.buttonAcceptLevelUpSpell.activeSelf);

        Keeper.ButtonAcceptLevelUp();
        // Declining after accepting must not undo the accepted level or the spent currency.
        Keeper.ButtonDeclineLevelUp();

        Assert.Equal(2, Hero.LevelSpell2);
        Assert.Equal(500, DataBase.currency[0]);
        Assert.Equal(5, DataBase.currency[orbSlot]);
        Assert.Equal("500", scene.Get<MenuInventario>().textCurrency[0].text);
        Assert.False(Keeper.buttonDeclineLevelUpSpell.activeSelf);
    }

    [Fact]
    public void LevelUpThenDeclineRefundsAndRestores()
    {
        SelectHeroWith(1000, 10);
        Keeper.ButtonLevelUpSpell(1);
        Keeper.ButtonLevelUpSpell(1);
        // Declining after two pending level-ups should return spell 1 to level 1 and refund all
        // 1000 gold and 10 orbs.
        Keeper.ButtonDeclineLevelUp();

        Assert.Equal(1, Hero.LevelSpell1);
        Assert.Equal(1000, DataBase.currency[0]);
        Assert.Equal(10, DataBase.currency[orbSlot]);
        Assert.Equal("10", Keeper.textOrbes.text);
        Assert.Equal("levelSpellsSprites[1]", Keeper.imgLevelSpells[0].sprite.name);
        Assert.False(Keeper.currencySpentObj.activeSelf);
    }

    [Theory]
    [InlineData(499, 5)]
    [InlineData(500, 4)]
    public void LevelUpNeedsFiveOrbsAndFiveHundredGold(int gold, int orbs)
    {
        SelectHeroWith(gold, orbs);
        Keeper.ButtonLevelUpSpell(3);

        Assert.Equal(1, Hero.LevelSpell3);
        Assert.Equal(gold, DataBase.currency[0]);
        Assert.Equal(orbs, DataBase.currency[orbSlot]);
        Assert.False(Keeper.currencySpentObj.activeSelf);
    }

    [Fact]
    public void SpellStopsAtItsLastIcon()
    {
        SelectHeroWith(5000, 50);
        // 5000 gold and 50 orbs would pay for ten level-ups, yet the level should stop at the last
        // sprite index.
        for (int i = 0; i < 10; i++) Keeper.ButtonLevelUpSpell(1);

        Assert.Equal(Keeper.levelSpellsSprites.Length - 1, Hero.LevelSpell1);
    }
}
