/*
 * Checks InvocationManager's summon screen after a scene load: summons against the gem balance,
 * new heroes against duplicates turned into orbs, quest progress, the reveal, banner browsing, the
 * tutorial and the banner info panel. Drawn heroes are random, so the asserts test membership in
 * banner 5's pool and derive everything else from the drawn id.
 */
using System;
using System.Linq;
using Xunit;

public class InvocationTests : Screen
{
    // The pool of banner 5, the one active when the screen opens
    static readonly int[] banner5 = new[] { 69, 65, 66, 67, 68, 38, 39, 40, 41, 46, 47, 48, 49 }
        .Concat(Enumerable.Range(17, 8)).Concat(Enumerable.Range(34, 4)).ToArray();

    InvocationManager Invocation => scene.Get<InvocationManager>();

    /// <summary>
    /// Recovers the drawn hero id for a slot: animAllies holds one controller per id, so the index
    /// of the controller shown in that slot is the id.
    /// </summary>
    int Drawn(int slot) => Array.IndexOf(Invocation.animAllies, Invocation.animAllyInvoke[slot].runtimeAnimatorController);

    [Fact]
    public void SingleSummonStoresANewHero()
    {
        // A single summon costs 5 gems, so 30 leaves 25, and the hero goes into the first empty
        // slot, 0.
        DataBase.currency[1] = 30;
        scene.Load();
        Invocation.ButtonInvocation(0);

        int id = Drawn(0);
        Assert.Contains(id, banner5);
        Assert.Equal(25, DataBase.currency[1]);
        Assert.Equal(id, DataBase.allySlotId[0]);
        Assert.Equal("New!", Invocation.newTexts[0].text);
        Assert.True(Invocation.m_InvokeScene.activeSelf);
        int tier = InitManager.allyRoster.Single(a => a.Id == id).Tier;
        Assert.Equal("starSprites[" + tier + "]", Invocation.starImages[0].sprite.name);
        Assert.Equal(tier >= 3, Invocation.auras[0].activeSelf);
        Assert.Equal("spritesAllies[" + id + "]", scene.Get<MenuAlliesManager>().imgInvt[0].sprite.name);
        Assert.Equal("spritesAllies[" + id + "]", scene.Get<MenuKepperManager>().imgInvtKepper[0].sprite.name);
        Assert.Equal("25", scene.Get<MenuInventario>().textCurrency[1].text);
    }

    [Fact]
    public void SummonBelowFiveGemsChangesNothing()
    {
        // 24 gems is one short of the 25 that five summons cost, and 4 is one short of a single
        // summon; neither attempt takes gems or stores a hero.
        DataBase.currency[1] = 24;
        scene.Load();
        Invocation.ButtonInvocationx5();
        DataBase.currency[1] = 4;
        Invocation.ButtonInvocation(0);

        Assert.Equal(4, DataBase.currency[1]);
        Assert.All(DataBase.allySlotId, id => Assert.Equal(0, id));
        Assert.False(Invocation.m_InvokeScene.activeSelf);
    }

    [Fact]
    public void DuplicateGivesFiveOrbsOfItsClassAndTier()
    {
        // Banner 5's 25 ids fill slots 0 to 24, so any draw is a duplicate. For example, a tier 3
        // RNG hero credits orb slot 3 + 1 + 10 = 14, shown with orbSprites[13], and slot 25 stays
        // empty.
        banner5.CopyTo(DataBase.allySlotId, 0);
        DataBase.currency[1] = 5;
        scene.Load();
        Invocation.ButtonInvocation(0);

        Ally ally = InitManager.allyRoster.Single(a => a.Id == Drawn(0));
        int orbSlot = ally.Tier + 1 + 5 * Array.IndexOf(new[] { "STR", "DEX", "RNG", "WIS" }, ally.Class);
        Assert.Equal(5, DataBase.currency[orbSlot]);
        Assert.Equal(5, DataBase.currency.Skip(2).Sum());
        Assert.Equal("orbSprites[" + (orbSlot - 1) + "]", Invocation.orbImages[0].sprite.name);
        Assert.Equal("5", Invocation.orbTexts[0].text);
        Assert.Equal("", Invocation.newTexts[0].text);
        Assert.Equal(0, DataBase.allySlotId[banner5.Length]);
    }

    [Fact]
    public void FiveSummonsAdvanceTheQuests()
    {
        // Exactly 25 gems pays for five summons; quest 12, which starts at 9, reaches completed
        // state 2, quest 57 stays at 0, and quest 89 counts 1.
        DataBase.currency[1] = 25;
        DataBase.questCompleted[12] = 1;
        DataBase.questInt[12] = 9;
        DataBase.questCompleted[57] = 1;
        DataBase.questCompleted[89] = 1;
        scene.Load();
        Invocation.ButtonInvocationx5();

        Assert.Equal(0, DataBase.currency[1]);
        Assert.All(Enumerable.Range(0, 5), slot => Assert.Contains(Drawn(slot), banner5));
        Assert.Equal(2, DataBase.questCompleted[12]);
        Assert.Equal(0, DataBase.questInt[57]);
        Assert.Equal(1, DataBase.questInt[89]);
        Assert.Equal("animatorTablon[1]", scene.Get<QuestBehaviour>().animTablon.runtimeAnimatorController.name);
    }

    [Fact]
    public void RevealPostsPlaysAndShowsTheHero()
    {
        DataBase.currency[1] = 5;
        scene.Load();
        Invocation.ButtonInvocation(0);
        // The stub reports Play and each wait only as printed lines, so the reveal is checked
        // through its output.
        string printed = Printed(Invocation.ButtonAnimInvocation);

        Assert.Contains("sfxInvocation.Play()", printed);
        Assert.Contains("WaitForSeconds(1.1)", printed);
        // The reveal posts the saved game, with gold and gems both at 0 after the 5 gems were
        // spent.
        Assert.Contains("\"currency\":[0,0,", Assert.Single(scene.lobbyServer.received));
        Assert.True(Invocation.alliesObj[0].activeSelf);
        Assert.False(Invocation.alliesObj[1].activeSelf);
        Assert.True(Invocation.buttonsObj[1].activeSelf);
        Assert.False(Invocation.shineAnim[0].activeSelf);

        Invocation.ButtonCloseImgInvocation();
        Assert.False(Invocation.m_InvokeScene.activeSelf);
        Assert.False(Invocation.alliesObj[0].activeSelf);
    }

    [Fact]
    public void MutedRevealPlaysNoSound()
    {
        DataBase.muteSFX = true;
        scene.Load();

        Assert.DoesNotContain("Play()", Printed(Invocation.ButtonAnimInvocation));
    }

    [Fact]
    public void BrowsingSkipsHiddenBannersAndWraps()
    {
        scene.Load();
        // From banner 5 the next step wraps to banner 1, which shows as locked here; the next test
        // unlocks it through questCompleted[17].
        Invocation.SelectBanner(true);
        Assert.Equal(1, Invocation.bannerActive);
        Assert.True(Invocation.imgLocked.activeSelf);
        Assert.Equal("bannerSprites[1]", Invocation.bannerImg.sprite.name);

        // Two steps forward reach 4, skipping a hidden banner; two steps back return to 1, and one
        // more wraps to 5.
        Invocation.SelectBanner(true);
        Invocation.SelectBanner(true);
        Assert.Equal(4, Invocation.bannerActive);
        Assert.False(Invocation.imgLocked.activeSelf);

        Invocation.SelectBanner(false);
        Invocation.SelectBanner(false);
        Assert.Equal(1, Invocation.bannerActive);
        Invocation.SelectBanner(false);
        Assert.Equal(5, Invocation.bannerActive);
    }

    [Fact]
    public void BannerOneUnlocksWithQuestSeventeen()
    {
        DataBase.questCompleted[17] = 3;
        scene.Load();
        Invocation.SelectBanner(true);

        Assert.Equal(1, Invocation.bannerActive);
        Assert.False(Invocation.imgLocked.activeSelf);
    }

    [Fact]
    public void TutorialStoresAndRevealsThreeHeroes()
    {
        scene.Load();
        // Tutorial picks 0, 1 and 2 store heroes 2, 3 and 4 in the first three slots, and the
        // reveal shows exactly those three.
        Invocation.ButtonInvocationTutorial(0);
        Invocation.ButtonInvocationTutorial(1);
        Invocation.ButtonInvocationTutorial(2);
        Invocation.ButtonAnimInvocation();

        Assert.Equal(new[] { 2, 3, 4, 0 }, DataBase.allySlotId.Take(4));
        Assert.All(Invocation.newTexts.Take(3), text => Assert.Equal("New!", text.text));
        Assert.Equal(new[] { true, true, true, false, false }, Invocation.alliesObj.Select(o => o.activeSelf));
    }

    [Fact]
    public void BannerInfoLightsTheOwnedHeroesOfItsPool()
    {
        // Hero 66 is in banner 5's pool and hero 1 is not, so only 66 is drawn at full white in
        // imgBanner6, which is indexed by hero id; banner 5 opens infoBanner6.
        DataBase.allySlotId[0] = 66;
        DataBase.allySlotId[1] = 1;
        scene.Load();
        Invocation.OpenInfoBanners();

        Assert.True(Invocation.m_InfoBanners.activeSelf);
        Assert.True(Invocation.infoBanner6.activeSelf);
        Assert.False(Invocation.infoBanner1.activeSelf);
        Assert.Equal(new UnityEngine.Color(1, 1, 1, 1), Invocation.imgBanner6[66].color);
        Assert.NotEqual(new UnityEngine.Color(1, 1, 1, 1), Invocation.imgBanner6[1].color);

        Invocation.CloseInfoBanners();
        Assert.False(Invocation.m_InfoBanners.activeSelf);
    }
}
