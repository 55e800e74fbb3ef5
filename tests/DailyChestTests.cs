/*
 * Checks the daily chest screen on load and on claim, with questInt[0] used as the cycle day,
 * questInt[99] as the streak, dof as the offer of the day and dco as today's claim. A claim pays
 * gold and gems by day and posts the saved game once, and the texts follow the system language.
 */
using System;
using Xunit;

public class DailyChestTests : Screen
{
    DailyChestManager Daily => scene.Get<DailyChestManager>();

    [Fact]
    public void ScreenOpensOnTheNextDayOfTheCycle()
    {
        // A day equal to the streak means no day was missed; opening the screen moves the day on
        // to 3 and keeps the streak at 2.
        DataBase.questInt[0] = 2;
        DataBase.questInt[99] = 2;
        scene.Load();

        // dof starts at 0, so opening the screen picks an offer, and the asserts follow whichever
        // slot dof then names.
        Assert.InRange(DataBase.dof, 1, 7);
        Assert.EndsWith(" Extra", Daily.textExtra[DataBase.dof - 1].text);
        Assert.Equal("animatorOffer[" + (DataBase.dof - 1) + "]", Daily.animOffer[DataBase.dof - 1].runtimeAnimatorController.name);
        Assert.Equal("25 Gems", Daily.textProductos[0].text);
        Assert.Equal(3, DataBase.questInt[0]);
        Assert.Equal("Streak: x2", Daily.textStreak.text);
        Assert.Equal("animatorVendor[1]", Daily.animVendor.runtimeAnimatorController.name);
        Assert.Equal("animatorChest[1]", Daily.animChest.runtimeAnimatorController.name);
        Assert.False(Daily.emptyChest[1].activeSelf);

        // Reopened the same day, still unclaimed: neither the day nor the streak moves
        Scene reopened = new Scene();
        reopened.Load();
        Assert.Equal(3, DataBase.questInt[0]);
        Assert.Equal("Streak: x2", reopened.Get<DailyChestManager>().textStreak.text);
    }

    [Fact]
    public void OfferOfTheDayIsKept()
    {
        DataBase.dof = 4;
        scene.Load();

        Assert.Equal(4, DataBase.dof);
        Assert.Equal("+85 Extra", Daily.textExtra[3].text);
        Assert.Equal("", Daily.textExtra[0].text);
    }

    [Theory]
    [InlineData(3, 1)] // a day was missed
    [InlineData(7, 7)] // the cycle is over
    public void BrokenStreakOrDaySevenRestartsTheCycle(int day, int streak)
    {
        // Day 3 against streak 1 is a missed day, and day 7 with streak 7 ends the cycle; both
        // reopen on day 1 with streak 0 and the first chest.
        DataBase.questInt[0] = day;
        DataBase.questInt[99] = streak;
        scene.Load();

        Assert.Equal(1, DataBase.questInt[0]);
        Assert.Equal(0, DataBase.questInt[99]);
        Assert.Equal("Streak: x0", Daily.textStreak.text);
        Assert.Equal("animatorChest[0]", Daily.animChest.runtimeAnimatorController.name);
    }

    [Fact]
    public void ClaimedChestShowsEmptyAndKeepsTheDay()
    {
        // This is the same day 7 as the theory above, but with the chest already claimed the cycle
        // stays, ButtonChest opens no reward, and the last chest shows empty.
        DataBase.questInt[0] = 7;
        DataBase.questInt[99] = 7;
        DataBase.dco = true;
        scene.Load();
        Daily.ButtonChest();

        Assert.Equal(7, DataBase.questInt[0]);
        Assert.True(Daily.emptyChest[2].activeSelf);
        Assert.Equal("animatorVendor[0]", Daily.animVendor.runtimeAnimatorController.name);
        Assert.False(Daily.objRewardChest.activeSelf);
    }

    [Fact]
    public void ChestOpensWithTheImageOfTheDay()
    {
        DataBase.questInt[0] = 2;
        DataBase.questInt[99] = 2;
        scene.Load();
        Daily.ButtonChest();

        Assert.True(Daily.objRewardChest.activeSelf);
        Assert.False(Daily.imgRewardChest[0].activeSelf);
        Assert.True(Daily.imgRewardChest[1].activeSelf);
        Assert.False(Daily.imgRewardChest[2].activeSelf);
    }

    [Theory]
    [InlineData(0, 250, 2, 0)]
    [InlineData(2, 500, 3, 1)]
    [InlineData(6, 1000, 5, 2)]
    public void ClaimGivesTheRewardOfTheDay(int claimedDays, int gold, int gems, int chest)
    {
        // Claimed days 0, 2 and 6 open on days 1, 3 and 7; for example, 6 pays 1000 gold and 5
        // gems, raises the streak to 7 and empties chest 2.
        DataBase.questInt[0] = claimedDays;
        DataBase.questInt[99] = claimedDays;
        scene.Load();
        Daily.ButtonChest();
        Daily.AcceptReward();

        Assert.Equal(gold, DataBase.currency[0]);
        Assert.Equal(gems, DataBase.currency[1]);
        Assert.Equal(claimedDays + 1, DataBase.questInt[99]);
        Assert.Equal("Streak: x" + (claimedDays + 1), Daily.textStreak.text);
        Assert.True(DataBase.dco);
        Assert.False(Daily.objRewardChest.activeSelf);
        Assert.True(Daily.emptyChest[chest].activeSelf);
        Assert.Equal(gold.ToString(), scene.Get<MenuInventario>().textCurrency[0].text);
        // Single is exact here because the post blocks until the reply arrives, and the server
        // records the body before it answers.
        Assert.Contains("\"dco\":true", Assert.Single(scene.lobbyServer.received));
    }

    [Fact]
    public void SpanishSystemGetsSpanishTexts()
    {
        // LANG is read on each access of Application.systemLanguage, so setting it before Load
        // switches the texts checked below to Spanish.
        Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
        DataBase.currency[1] = 5;
        scene.Load();
        scene.Get<InvocationManager>().ButtonInvocation(0);

        Assert.Equal("25 Gemas", Daily.textProductos[0].text);
        Assert.Equal("50000 Oro", Daily.textProductos[6].text);
        Assert.Equal("Racha: x0", Daily.textStreak.text);
        Assert.Equal("Nuevo!", scene.Get<InvocationManager>().newTexts[0].text);
    }
}
