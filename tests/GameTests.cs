/*
 * Checks the game loop through the console player: starting a game, the stats bar, weekends with
 * their recap and grand events, the election outcome and losing conditions. Tests start with
 * Game.Start, then write Stats and GrandEvents statics directly to jump to a week, day or stat
 * value. The next "wait" runs frames in which the game reacts to those values. Because statics
 * survive between tests and scenes, the tests either reset what they rely on or assert only
 * relative changes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void PlayStartsAFreshGameInTheGameScene()
    {
        Game.Start();
        // Stale values are written before Play, so the screen check proves that Play resets them
        // to 100, 1000, 10 and week 0, Monday.
        Stats.popularity = 20;
        Stats.money = 3;
        Stats.week = 3;
        Stats.day = 4;
        var screen = Game.Do("Play");
        Assert.StartsWith("== Game ==\nPopularity: 100 %\nMoney: 1000\nSupporters: 10\nDayCounter: 0 Týždeň Pon\n", screen);
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        var output = new StringWriter();
        var console = System.Console.Out;
        // Nothing read after Quit may run. Stripping the menu's button line leaves only an echoed
        // Play command to match the second assertion.
        System.Console.SetIn(new StringReader("Quit\nPlay\n"));
        System.Console.SetOut(output);
        try
        {
            Player.Main();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        Assert.Contains("> Quit\n== Menu ==", output.ToString());
        Assert.DoesNotContain("Play\n", output.ToString().Replace("buttons: Play", ""));
    }

    [Fact]
    public void TheStatsBarShowsTheStatsWithPopularityCappedAndTheWeekday()
    {
        Game.Start();
        Game.Do("Play");
        Stats.popularity = 130;
        Stats.money = 777;
        Stats.supporters = 42;
        Assert.Contains("Popularity: 100 %\nMoney: 777\nSupporters: 42\n", Game.Do("wait 0.1"));
        // Popularity 130 must be shown as 100, and the static itself must be clamped to 100.
        Assert.Equal(100, Stats.popularity);
        var days = new[] { "Pon", "Ut", "Str", "Št", "Pia" };
        for (int day = 1; day <= 5; day++)
        {
            Stats.week = 2;
            Stats.day = day;
            // Days 1 to 5 map to the names at index day - 1, e.g. day 2 shows Ut.
            Assert.Contains("DayCounter: 2 Týždeň " + days[day - 1] + "\n", Game.Do("wait 0.1"));
        }
    }

    [Fact]
    public void TheWeekendShowsTheRecapAndAnEventAndNextWeekBringsItsVisitors()
    {
        Game.Start();
        Game.Do("Play");
        var screen = Game.PlayWeek();
        Assert.Contains("DayCounter: 1 Týždeň Pon\n", screen);
        // The recap shows how far each stat moved from the starting 1000 money and 10 supporters,
        // and popularity as it stands.
        Assert.Contains("WeekPopularity: " + Stats.popularity + "%\nWeekMoney: " + (Stats.money - 1000) + "\nWeekSupporters: " + (Stats.supporters - 10) + "\n", screen);
        // GrandEvents.Event 1, 2 or 3 picks the panel at index Event - 1.
        var panel = new[] { "covidPanel", "zemetrasPanel", "imigrantPanel" }[GrandEvents.Event - 1];
        Assert.Contains(panel + ": ", screen);
        Assert.Contains("NextWeek", Game.Buttons(screen));
        int money = Stats.money;

        screen = Game.Do("NextWeek");
        Assert.DoesNotContain("WeekMoney", screen);
        // Moving to the next week must add 100 money.
        Assert.Equal(money + 100, Stats.money);
        screen = Game.Do("wait 1.1");
        // Each event has its own visitor pool; event 2, for example, allows characters 2, 3, 4, 6
        // and 8.
        var visitors = new[] { new[] { 2, 3, 4, 5, 8, 9 }, new[] { 2, 3, 4, 6, 8 }, new[] { 2, 3, 4, 7, 9, 10 } }[GrandEvents.Event - 1];
        Assert.Contains(visitors, v => Spawning.instance.name == "character" + v + "(Clone)");
        Assert.Equal(new[] { "Yes", "No" }, Game.Buttons(screen).Where(b => b == "Yes" || b == "No"));
    }

    [Fact]
    public void TheWeekendsBringThreeDifferentEventsThenTheElection()
    {
        Game.Start();
        Game.Do("Play");
        var events = new List<int>();
        var panels = new[] { "covidPanel", "zemetrasPanel", "imigrantPanel", "volbyPanel" };
        var closers = new[] { "CloseCovid", "CloseZemetras", "CloseImigrant", "CloseVolby" };
        for (int week = 0; week < 4; week++)
        {
            // Day 6 makes the very next frames start the weekend, skipping the week's visitors.
            Stats.day = 6;
            var screen = Game.Do("wait 0.1");
            events.Add(GrandEvents.Event);
            Assert.Equal(new[] { panels[GrandEvents.Event - 1] }, panels.Where(p => screen.Contains(p + ": ")));
            Assert.DoesNotContain(panels[GrandEvents.Event - 1], Game.Do(closers[GrandEvents.Event - 1], "NextWeek"));
        }
        // The first three weekends must show events 1, 2 and 3 in some order, and the fourth the
        // election.
        Assert.Equal(new[] { 1, 2, 3 }, events.Take(3).OrderBy(e => e));
        Assert.Equal(4, events[3]);
    }

    /// <summary>
    /// Winning needs popularity of at least 80 and at least 60 supporters; one point less on either
    /// loses.
    /// </summary>
    [Theory]
    [InlineData(80, 60, "Win")]
    [InlineData(79, 60, "Game_Over")]
    [InlineData(80, 59, "Game_Over")]
    public void AfterTheElectionWeekTheGameIsWonOnlyWithPopularityAndSupporters(int popularity, int supporters, string scene)
    {
        Game.Start();
        Game.Do("Play");
        Stats.week = 4;
        GrandEvents.Event = 4;
        Stats.popularity = popularity;
        Stats.supporters = supporters;
        Stats.day = 6;
        Assert.StartsWith("== " + scene + " ==", Game.Do("wait 0.1"));
        Assert.StartsWith("== Menu ==", Game.Do("Change_scene"));
    }

    /// <summary>
    /// With 1 supporter and -999 money the game goes on; 0 supporters, or -1000 money, ends it.
    /// </summary>
    [Theory]
    [InlineData(1, -999, "Game")]
    [InlineData(0, 1000, "Game_Over")]
    [InlineData(10, -1000, "Game_Over")]
    public void TheGameIsLostWhenSupportersOrMoneyRunOut(int supporters, int money, string scene)
    {
        Game.Start();
        Game.Do("Play");
        Stats.supporters = supporters;
        Stats.money = money;
        Assert.StartsWith("== " + scene + " ==", Game.Do("wait 0.1"));
    }

    [Fact]
    public void AcceptingTheThreatLosesTheGame()
    {
        Game.Visit(0, "character1");
        Assert.StartsWith("== Game_Over ==", Game.Do("Yes", "wait 2.1"));
    }

    [Fact]
    public void PlayAfterAGameOverStartsAGameThatRunsAsTheFirst()
    {
        Game.Start();
        Game.Do("Play");
        for (int week = 0; week < 4; week++)
        {
            Stats.day = 6;
            Game.Do("wait 0.1", "NextWeek");
        }
        Stats.day = 6;
        // Four skipped weeks leave 10 supporters, below the 60 the election needs, so the game is
        // lost.
        Assert.StartsWith("== Game_Over ==", Game.Do("wait 0.1"));

        Game.Do("Change_scene", "Play", "wait 1.5");
        // The reputation static survives the new game, so it is reset before the first visitor is
        // answered.
        CharacterStats.repCharacter2 = 0;
        Game.Do("Yes", "wait 2.5");
        // A Yes to week 0's first visitor must give 950 money and 11 supporters, as in a first
        // game.
        Assert.Equal(new[] { 950, 11 }, new[] { Stats.money, Stats.supporters });
        var screen = Game.PlayWeek();
        Assert.Contains("WeekMoney: " + (Stats.money - 1000) + "\nWeekSupporters: " + (Stats.supporters - 10) + "\n", screen);
        Assert.InRange(GrandEvents.Event, 1, 3);
        Assert.Contains("Yes", Game.Buttons(Game.Do("NextWeek", "wait 1.5")));
        Assert.Equal(1, Stats.week);
    }
}
