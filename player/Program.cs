/*
 * Drives the game from the console. Main builds the scenes through Scenes.Start and prints the
 * first screen, then passes each input line to Command until Engine.quit is set or input ends.
 * Command clicks what the line names and runs the requested game time through Engine.Run. It then
 * returns any complaint followed by the text from Screen, which lists every active object's
 * labels, images and buttons.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: runs the frames, turns each typed command into clicks and prints the screen.
public static class Player
{
    public static void Main()
    {
        Scenes.Start();
        Console.Write(Command(""));
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // When input is piped, the typed text never shows on the console, so echoing each line
            // keeps the transcript readable.
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            Console.Write(Command(line));
        }
    }

    // A button's name clicks it, "wait S" lets S seconds of game time pass, "computer" clicks the computer in the room.
    public static string Command(string line)
    {
        var name = line.Trim();
        var words = name.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        // seconds stays 0 unless the line is exactly "wait" plus a number in invariant format:
        // "wait 2.5" waits 2.5 seconds, while "wait 2,5" fails to parse and falls through to the
        // complaint.
        bool wait = words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
        var computer = GameObject.Find("Computer");
        var button = Engine.Objects.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.isActiveAndEnabled && b.gameObject.name == name);
        string answer = "";
        // The computer is tried before buttons, so a button named "computer" can never be clicked
        // while the Computer object exists; an empty line or a valid wait still runs frames and
        // prints the screen.
        if (name == "computer" && computer != null)
        {
            Engine.ClickWorld(computer);
        }
        else if (button != null)
        {
            Engine.Click(button);
        }
        else if (!wait && name != "")
        {
            answer = "(nothing to click named '" + name + "'; commands: a button's name, wait S, computer)\n";
        }
        int scene = SceneManager.GetActiveScene().buildIndex;
        Engine.Run(seconds);
        // If the frames just run switched scenes, one extra frame runs in the new scene before the
        // screen is printed.
        if (SceneManager.GetActiveScene().buildIndex != scene)
        {
            Engine.Frame();
        }
        return answer + Screen();
    }

    public static string Screen()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        var images = new StringBuilder();
        var buttons = new StringBuilder();
        foreach (var gameObject in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var text = gameObject.GetComponent<Text>();
            var tmpText = gameObject.GetComponent<TMP_Text>();
            if (text != null && text.enabled)
            {
                screen.Append(gameObject.name + ": " + text.text + ColorName(text.color) + "\n");
            }
            if (tmpText != null && tmpText.enabled)
            {
                screen.Append(gameObject.name + ": " + tmpText.text + ColorName(tmpText.color) + "\n");
            }
            if (gameObject.GetComponent<Image>()?.enabled == true)
            {
                images.Append(" " + gameObject.name);
            }
            if (gameObject.GetComponent<Button>()?.enabled == true)
            {
                buttons.Append(" " + gameObject.name);
            }
        }
        return screen + "images:" + images + "\nbuttons:" + buttons + "\n\n";
    }

    static string ColorName(Color color)
    {
        // Only exact red (1,0,0,1) or green (0,1,0,1) add a tag; any other color adds nothing.
        return color.Equals(Color.red) ? " (red)" : color.Equals(Color.green) ? " (green)" : "";
    }
}
