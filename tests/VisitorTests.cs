/*
 * Checks the visitors: when each one asks, which answer changes which stats, and when the change
 * lands. It also checks the stat indicators and the characters' reputation. Game.Visit puts a
 * chosen character first in a chosen week with 5000 money, 50 popularity and 500 supporters. Each
 * answer is then followed by waits long enough for the visitor's delayed effect to apply. The
 * theory compares stat deltas, not absolute values. The reputation statics persist across tests,
 * so each test sets the one it reads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VisitorTests
{
    [Fact]
    public void AVisitorAsksAfterASecondAndTheAnswerMovesTheStatsTwoSecondsLater()
    {
        Game.Start();
        var screen = Game.Do("Play");
        // Right after Play no visitor is waiting yet; the question comes about a second later.
        Assert.DoesNotContain("Yes", Game.Buttons(screen));
        screen = Game.Do("wait 1.1");
        Assert.Contains("character2: Servus, žena ma vyhodila z domu a nemám na jedlo, pomôžeš mi? (50$)\n", screen);
        Assert.Equal(new[] { "Yes", "No" }, Game.Buttons(screen));

        screen = Game.Do("Yes", "wait 1.9");
        Assert.Contains("character2: Raz ti to oplatím!", screen);
        // At 1.9 seconds after the answer, the reply is shown but money has not moved yet.
        Assert.Equal(1000, Stats.money);
        screen = Game.Do("wait 0.2");
        // Popularity stays 100 although the indicator shows +10, because it is already capped; one
        // visitor also ends the day, giving day 2.
        Assert.Equal(new[] { 950, 100, 11, 2 }, new[] { Stats.money, Stats.popularity, Stats.supporters, Stats.day });
        Assert.Contains("PridaneMoney: -50 (red)\nPridanaPopularita: +10 (green)\nPridaniSupporters: +1 (green)\n", screen);
        Assert.Contains("DayCounter: 0 Týždeň Ut\n", screen);

        screen = Game.Do("wait 1");
        // The pattern accepts character3, 5, 7, 8, 1 or 10 as the next visitor.
        Assert.Matches("character([3578]|10?): ", screen);
        Assert.Equal(new[] { "Yes", "No" }, Game.Buttons(screen));
    }

    // Every character's branch for week 0 (ev 0), events 1-3 and the election (ev 4), with its reputation before.
    [Theory]
    [InlineData(0, "character1", 0, "No", 0, 0, 0, 0)]
    [InlineData(0, "character2", 0, "Yes", -50, 10, 1, 1)]
    [InlineData(0, "character2", 0, "No", 0, -10, -1, -1)]
    [InlineData(1, "character2", 0, "Yes", -100, 10, 10, 1)]
    [InlineData(1, "character2", 0, "No", 0, -20, -10, -1)]
    [InlineData(2, "character2", 0, "Yes", -1000, 10, 50, 1)]
    [InlineData(2, "character2", 0, "No", 0, -50, -50, -1)]
    [InlineData(3, "character2", 0, "Yes", -50, 10, 1, 1)]
    [InlineData(3, "character2", 0, "No", 0, -10, -1, -1)]
    [InlineData(4, "character2", 0, "Yes", 0, 10, 100, 1)]
    [InlineData(4, "character2", 0, "No", -100, -10, -1, -1)]
    [InlineData(4, "character2", -1, "Yes", -100, 0, 0, 1)]
    [InlineData(4, "character2", -1, "No", -1000, 0, -10, -1)]
    [InlineData(0, "character3", 0, "Yes", -50, 5, 10, 0)]
    [InlineData(0, "character3", 0, "No", 0, 0, 0, 0)]
    [InlineData(1, "character3", 0, "Yes Yes", -50, 5, 10, 0)]
    [InlineData(1, "character3", 0, "Yes No", -50, 5, 10, 0)]
    [InlineData(1, "character3", 0, "No", 0, 0, 0, 0)]
    [InlineData(2, "character3", 0, "Yes Yes", -50, 5, 10, 0)]
    [InlineData(2, "character3", 0, "Yes No", -50, 5, 10, 0)]
    [InlineData(2, "character3", 0, "No", 0, 0, 0, 0)]
    [InlineData(3, "character3", 0, "Yes Yes", -50, 5, 10, 0)]
    [InlineData(3, "character3", 0, "Yes No", -50, 5, 10, 0)]
    [InlineData(3, "character3", 0, "No", 0, 0, 0, 0)]
    [InlineData(4, "character3", 0, "Yes", -500, 50, 20, 0)]
    [InlineData(4, "character3", 0, "No", 0, 0, 0, 0)]
    [InlineData(4, "character3", -1, "Yes", -500, 0, 0, 1)]
    [InlineData(4, "character3", -1, "No", 0, -50, -50, -1)]
    [InlineData(1, "character4", 0, "Yes", -200, 5, 50, 1)]
    [InlineData(1, "character4", 0, "No", 0, -10, -10, -1)]
    [InlineData(2, "character4", 0, "Yes", -300, 5, 100, 1)]
    [InlineData(2, "character4", 0, "No", 0, -10, -10, -1)]
    [InlineData(3, "character4", 0, "Yes", -400, -10, 10, 1)]
    [InlineData(3, "character4", 0, "No", 0, -10, -10, -1)]
    [InlineData(0, "character5", 0, "Yes", 0, 50, 50, 1)]
    [InlineData(0, "character5", 0, "No", 300, -50, 0, -1)]
    [InlineData(1, "character5", 0, "Yes", 0, -10, 1, 1)]
    [InlineData(1, "character5", 0, "No", 0, 0, -1, -1)]
    [InlineData(2, "character6", 0, "Yes", -500, 50, 100, 1)]
    [InlineData(2, "character6", 0, "No", 0, -50, -10, -1)]
    [InlineData(4, "character6", 0, "Yes", 0, 5, 20, 1)]
    [InlineData(4, "character6", 0, "No", 0, -20, -10, -1)]
    [InlineData(0, "character7", 0, "Yes", 500, -50, 0, 1)]
    [InlineData(0, "character7", 0, "No", 0, 0, 0, -1)]
    [InlineData(3, "character7", 0, "Yes", 500, -50, 0, 1)]
    [InlineData(3, "character7", 0, "No", 0, 0, 0, -1)]
    [InlineData(4, "character7", 0, "Yes", 500, -50, 0, 1)]
    [InlineData(4, "character7", 0, "No", 0, 0, 0, -1)]
    [InlineData(0, "character8", 0, "Yes", 0, 0, -15, 1)]
    [InlineData(0, "character8", 0, "No", 0, 0, 0, -1)]
    [InlineData(1, "character8", 0, "Yes", 0, -20, 0, 1)]
    [InlineData(1, "character8", 0, "No", 0, -10, 20, -1)]
    [InlineData(2, "character8", 0, "Yes", 0, 0, -1, 1)]
    [InlineData(2, "character8", 0, "No", 0, 0, 1, -1)]
    [InlineData(1, "character9", 0, "Yes", 0, -10, 10, 1)]
    [InlineData(1, "character9", 0, "No", 0, 0, -1, -1)]
    [InlineData(3, "character9", 0, "Yes", -50, 10, 0, 1)]
    [InlineData(3, "character9", 0, "No", 0, -10, 0, -1)]
    [InlineData(4, "character9", 0, "Yes", -50, 50, 50, 1)]
    [InlineData(4, "character9", 0, "No", 0, -20, -20, -1)]
    [InlineData(0, "character10", 0, "Yes", 0, -10, 10, -1)]
    [InlineData(0, "character10", 0, "No", 0, 10, -10, 1)]
    [InlineData(3, "character10", 0, "Yes", 0, -10, 20, 1)]
    [InlineData(3, "character10", 0, "No", 0, 10, -20, -1)]
    [InlineData(4, "character10", 0, "Yes", 0, -10, 50, 1)]
    [InlineData(4, "character10", 0, "No", 0, 50, -10, -1)]
    public void EveryCharacterAnswersInItsWeekAndShowsTheChange(int ev, string character, int rep, string answers, int money, int popularity, int supporters, int repChange)
    {
        // "character" has 9 letters, so "character10" reads the field repCharacter10.
        var reputation = typeof(CharacterStats).GetField("repCharacter" + character.Substring(9));
        Game.Visit(ev, character);
        // Reputation is written once the visitor is already waiting, and before any answer is
        // given.
        reputation.SetValue(null, rep);
        // Visit set popularity to 50, so a change of up to +50 still lands within the 100 cap and
        // is measured fully.
        int moneyBefore = Stats.money, popularityBefore = Stats.popularity, supportersBefore = Stats.supporters;
        var visitor = Spawning.instance.GetComponent<MonoBehaviour>();
        foreach (var answer in answers.Split(' '))
        {
            Game.Do(answer, "wait 1");
            // One second after an answer, exactly one coroutine must be running for the visitor;
            // the further 1.5 seconds let its effect apply.
            Assert.Equal(1, Game.Coroutines(visitor));
            Game.Do("wait 1.5");
        }
        Assert.Equal(new[] { money, popularity, supporters, rep + repChange, 2 },
            new[] { Stats.money - moneyBefore, Stats.popularity - popularityBefore, Stats.supporters - supportersBefore, (int)reputation.GetValue(null), Stats.day });
        AssertIndicator("PridaneMoney", money);
        AssertIndicator("PridanaPopularita", popularity);
        AssertIndicator("PridaniSupporters", supporters);
    }

    static void AssertIndicator(string name, int change)
    {
        var indicator = GameObject.Find(name).GetComponent<Text>();
        // A zero change must leave the indicator disabled. Otherwise it shows the sign and size,
        // e.g. -50 as "-50" in red.
        Assert.Equal(change != 0, indicator.enabled);
        if (change != 0)
        {
            Assert.Equal((change > 0 ? "+" : "-") + Mathf.Abs(change), indicator.text);
            Assert.Equal(change > 0 ? Color.green : Color.red, indicator.color);
        }
    }

    [Fact]
    public void TheInterviewAsksItsSecondQuestionOnTheSameDay()
    {
        Game.Visit(1, "character3");
        Assert.Contains("character3: Zdar! Mám pár otázok k momentálnej situácii.. (50$)\n", Game.Do("wait 0.1"));
        var screen = Game.Do("Yes", "wait 1");
        Assert.Contains("character3: Výborne, poďme na to!\n", screen);
        Assert.DoesNotContain("Yes", Game.Buttons(screen));
        screen = Game.Do("wait 1.5");
        Assert.Contains("character3: Je pravdou, že je corona len výmysel?\n", screen);
        Assert.Equal(new[] { "Yes", "No" }, Game.Buttons(screen));
        // The 50$ of the accepted interview is not yet charged between the two questions, and the
        // day is still 1.
        Assert.Equal(new[] { 5000, 1 }, new[] { Stats.money, Stats.day });
        screen = Game.Do("Yes", "wait 1");
        Assert.Contains("character3: Vďaka za odpoveď!\n", screen);
        Assert.DoesNotContain("Yes", Game.Buttons(screen));
    }

    [Fact]
    public void TheOfferIsNotTakenWithoutFiftyMoney()
    {
        Game.Visit(0, "character3");
        Stats.money = 40;
        var screen = Game.Do("Yes", "wait 3");
        // With 40 money, a Yes to a 50$ offer changes nothing, the day stays 1, and the same offer
        // is asked again.
        Assert.Equal(new[] { 40, 500, 1 }, new[] { Stats.money, Stats.supporters, Stats.day });
        Assert.Contains("character3: Zdar! Ponúkam spoluprácu na tvoje zviditelnenie (50$)\n", screen);
        Game.Do("No", "wait 2.5");
        // Refusing the repeated offer ends the day without spending.
        Assert.Equal(new[] { 40, 2 }, new[] { Stats.money, Stats.day });
    }

    [Fact]
    public void ReputationFromAnEarlierAnswerDecidesTheElectionVisit()
    {
        CharacterStats.repCharacter2 = 0;
        Game.Visit(0, "character2");
        Game.Do("No", "wait 2.5");
        Assert.Equal(-1, CharacterStats.repCharacter2);
        // Game.Start resets only the Yes and No click counters, so the -1 reputation reaches the
        // election week and selects the threatening question.
        Game.Visit(4, "character2");
        Assert.Contains("character2: Servus, ak nezaplatíš, budeme blokovať volebné miestnosti! (100$)\n", Game.Do("wait 0.1"));
    }
}
