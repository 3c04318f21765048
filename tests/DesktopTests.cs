/*
 * Plays the in-game computer through Game.Do commands and checks the resulting screen text, its
 * button list and its image list. Each test starts from the menu with Game.Start, then clicks
 * named buttons or waits whole game seconds. The computer tests cover opening and closing the PC
 * with its character list, and the rule that a UI click must not open it. The clicker tests cover
 * the virus clicker, its upgrades, the autoclicker and the reborn trade. Some tests write Halusky
 * fields directly to reach large virus counts without clicking.
 */
using UnityEngine;
using Xunit;

public class DesktopTests
{
    [Fact]
    public void ThePcListsTheCharactersMetSoFar()
    {
        Game.Start();
        var screen = Game.Do("Play", "wait 1");
        Assert.Contains("Alert", Game.Images(screen));
        // The PC button must already be offered after the Alert image has shown.
        Assert.Contains("OpenPc", Game.Buttons(Game.Do("computer")));
        screen = Game.Do("OpenPc");
        Assert.DoesNotContain("Alert", Game.Images(screen));
        // The range takes only the first four buttons, so their order is fixed while any later
        // buttons go unchecked.
        Assert.Equal(new[] { "OpenPc", "OpenHalusky", "ClosePC", "postava2But" }, Game.Buttons(screen)[..4]);
        Assert.Contains("Postava2Panel: Postava 2\n", Game.Do("postava2But"));
        screen = Game.Do("ClosePC");
        Assert.DoesNotContain("postava2But", Game.Buttons(screen));
        Assert.DoesNotContain("Postava2Panel", screen);
    }

    [Fact]
    public void OnlyAClickOnTheComputerOutsideTheUiOpensIt()
    {
        Game.Start();
        Game.Do("Play", "wait 1.1");
        // A click on the Yes button goes through the UI, and the computer must stay closed.
        Assert.DoesNotContain("OpenPc", Game.Buttons(Game.Do("Yes")));
        // ClickWorld sends OnMouseDown to the current visitor and marks the pending click as
        // outside the UI; the wait that follows runs the frames that read it.
        Engine.ClickWorld(Spawning.instance);
        Assert.DoesNotContain("OpenPc", Game.Buttons(Game.Do("wait 0.1")));
        Assert.Contains("OpenPc", Game.Buttons(Game.Do("computer")));
    }

    [Fact]
    public void TheClickerCountsVirusesAndTheAutoclickerAddsThemOverTime()
    {
        Game.Start();
        var screen = Game.Do("Play", "computer", "OpenHalusky");
        Assert.Equal(new[] { "Alert", "achievementImage", "hidderImage" }, Game.Images(screen));
        for (int click = 0; click < 15; click++)
        {
            screen = Game.Do("Virus");
        }
        Assert.Contains("virusText: 15\n", screen);
        // The 15 clicked viruses are exactly spent, the next price must read 19, and the second
        // achievement image appears.
        screen = Game.Do("BuyAutoclickerUpgrade");
        Assert.Contains("virusText: 0\n", screen);
        Assert.Contains("autoclickerText: 19\n", screen);
        Assert.Contains("scientCountText: 1\n", screen);
        Assert.Contains("achievementImage2", Game.Images(screen));
        // With 0 viruses left, one autoclicker must have added exactly one virus within 3 seconds.
        Assert.Contains("virusText: 1\n", Game.Do("wait 3"));
        Assert.DoesNotContain("virusText", Game.Do("CloseHalusky"));
    }

    [Theory]
    [InlineData("BuyFacilityUpgrade", 100, "facilityUpgradeText: 130\n", "researchCountText: 1\n", 2)]
    [InlineData("BuySeparatorUpgrade", 1000, "separatorUpgradeText: 1250\n", "separatorCountText: 1\n", 16)]
    [InlineData("BuyVirusMutationUpgrade", 5000, "virusMutatuionUpgradeText: 6250\n", "virusmCountText: 1\n", 50)]
    [InlineData("BuyAnimalExperimentsUpgrade", 13000, "animalExperimentUpgradeText: 16250\n", "animalCountText: 1\n", 100)]
    public void AnUpgradeCostsVirusesRaisesItsCostAndAddsVirusesEverySecond(string upgrade, int cost, string newCost, string count, int perSecond)
    {
        Game.Start();
        Game.Do("Play", "computer", "OpenHalusky");
        var halusky = Object.FindObjectOfType<Halusky>();
        // One virus short of the price, the purchase must leave the count unchanged.
        halusky.viruses = cost - 1;
        Assert.Contains("virusText: " + (cost - 1) + "\n", Game.Do(upgrade));
        halusky.viruses = cost;
        // At exactly the price, the balance drops to 0, so one second later the screen shows just
        // the upgrade's per-second income.
        var screen = Game.Do(upgrade, "wait 1");
        Assert.Contains(newCost, screen);
        Assert.Contains(count, screen);
        Assert.Contains("virusText: " + perSecond + "\n", screen);

        halusky.viruses = 2 * cost;
        Game.Do(upgrade);
        // The expected text is built before the wait runs, so it reads the balance left after the
        // second purchase and adds a second of income from two upgrades. For example, a balance of
        // 70 with perSecond 2 must show 74.
        Assert.Contains("virusText: " + (halusky.viruses + 2 * perSecond) + "\n", Game.Do("wait 1"));
        halusky.viruses = halusky.rebornCost;
        // After a reborn, two seconds must add nothing, so the upgrade income is expected to be
        // gone.
        Assert.Contains("virusText: 0\n", Game.Do("BuyrebornUpgrade", "wait 2"));
    }

    [Fact]
    public void RebornTradesTheUpgradesForAnUltraVirusThatBuysStrongerClicks()
    {
        Game.Start();
        Game.Do("Play", "computer", "OpenHalusky");
        var halusky = Object.FindObjectOfType<Halusky>();
        // 1015 covers the 15-virus autoclicker and leaves 1000 for the reborn purchase.
        halusky.viruses = 1015;
        Game.Do("BuyAutoclickerUpgrade");
        var screen = Game.Do("BuyrebornUpgrade");
        Assert.Contains("virusText: 0\n", screen);
        Assert.Contains("ultraVirusText: 1\n", screen);
        // The reborn resets the autoclicker price to 15 and its count to 0.
        Assert.Contains("autoclickerText: 15\n", screen);
        Assert.Contains("scientCountText: 0\n", screen);
        Assert.Contains("rebornUpgradeText: 3000\n", screen);
        Assert.Contains("achievementImage4", Game.Images(screen));

        screen = Game.Do("BuyClickUpgrade", "Virus");
        // After the click upgrade, a single click must yield 2 viruses.
        Assert.Contains("virusText: 2\n", screen);
        Assert.Contains("pandemicCountText: 2\n", screen);
        Assert.Contains("clickUpgradeText: 2\n", screen);
        Assert.DoesNotContain("hidderImage", Game.Images(screen));
        // One more click past 499 must unlock the third achievement image.
        halusky.clicks = 499;
        Assert.Contains("achievementImage3", Game.Images(Game.Do("Virus")));
    }

    [Fact]
    public void TheIntroPanelHidesWhenTheVideoEnds()
    {
        Game.Start();
        Assert.Contains("IntroPanel: ", Game.Do("Play", "wait 2.9"));
        // The intro panel must still be up at 2.9 seconds and gone by 3.1.
        Assert.DoesNotContain("IntroPanel: ", Game.Do("wait 0.2"));
    }
}
