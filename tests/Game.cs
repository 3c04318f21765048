using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the console player's own commands; static fields carry over, so each start resets them.
static class Game
{
    public static string Start()
    {
        yes_button.clicked = 0;
        no_button.clicked = 0;
        Scenes.Start();
        return Player.Command("");
    }

    public static string Do(params string[] commands)
    {
        string screen = "";
        foreach (var command in commands)
        {
            screen = Player.Command(command);
            // The first command whose screen reports nothing to click fails the test, so no later
            // assertion runs on a stale screen.
            Assert.DoesNotContain("nothing to click", screen);
        }
        // Only the last command's screen is returned, and an empty string when no command is
        // given.
        return screen;
    }

    // From the menu into event ev's week (0 = week 0, 4 = the election), with the named character as its first visitor.
    public static void Visit(int ev, string character)
    {
        Start();
        Engine.Click(GameObject.Find("Play").GetComponent<Button>());
        // Events 1 to 3 all fall in week 1 (ev 2 gives week 1); only 0 and 4 keep their own
        // number.
        Stats.week = ev == 0 ? 0 : ev == 4 ? 4 : 1;
        GrandEvents.Event = ev;
        // These are set after Play is clicked because starting from Play replaces these stats with
        // fresh values.
        Stats.popularity = 50;
        Stats.money = 5000;
        Stats.supporters = 500;
        Engine.Frame();
        var spawning = Object.FindObjectOfType<Spawning>();
        // Indexing by ev throws for any ev outside 0 to 4; Single throws when the character is
        // missing or listed twice.
        var list = new[] { spawning.SpawnPrefab, spawning.SpawnPrefabW1, spawning.SpawnPrefabW2, spawning.SpawnPrefabW3, spawning.SpawnPrefabW4 }[ev];
        var prefab = list.Single(p => p.name == character);
        list.Remove(prefab);
        list.Insert(0, prefab);
        Do("wait 1.5");
    }

    // Answers every visitor of the week (No to the threat and to character8, Yes to the rest) until the weekend.
    public static string PlayWeek()
    {
        int week = Stats.week;
        string screen = "";
        // This loops until the week number changes, so a week that never ends hangs the test.
        while (Stats.week == week)
        {
            Do("wait 1.5");
            var name = Spawning.instance.name;
            Do(name.StartsWith("character1(") || name.StartsWith("character8(") ? "No" : "Yes");
            screen = Do("wait 2.5");
        }
        return screen;
    }

    // The coroutines that the stand-in runs for the behaviour.
    public static int Coroutines(MonoBehaviour owner)
    {
        var running = (IList)typeof(Engine).GetField("coroutines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        var ownerField = typeof(Coroutine).GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
        return running.Cast<Coroutine>().Count(c => ownerField.GetValue(c) == owner);
    }

    public static string[] Buttons(string screen)
    {
        // Single requires exactly one buttons line; Skip drops the label itself.
        return screen.Split('\n').Single(l => l.StartsWith("buttons:")).Split(' ').Skip(1).ToArray();
    }

    public static string[] Images(string screen)
    {
        return screen.Split('\n').Single(l => l.StartsWith("images:")).Split(' ').Skip(1).ToArray();
    }
}
