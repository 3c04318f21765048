/*
 * Builds each scene of the game as a tree of plain GameObjects and registers the builders with
 * Engine before loading the first. Each builder creates the game's own scripts, fills their public
 * fields with the nodes it makes, and wires button clicks straight to their methods. Every node
 * comes from the Node, Label, TmpLabel and AddButton helpers. Fields that cannot be named in code
 * here, such as the numbered character panels, are filled by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

// The scenes of the game in build order, built from the real scripts as Unity's scene files would:
// public fields set as in the inspector, buttons calling what OnClick would. Missing art is left out.
public static class Scenes
{
    public static void Start()
    {
        Engine.Reset();
        Engine.AddScene("Menu", BuildMenu);
        Engine.AddScene("Game", BuildGame);
        // Both end scenes share one builder and differ only in the title text.
        Engine.AddScene("Game_Over", () => BuildEnd("Prehral si!"));
        Engine.AddScene("Win", () => BuildEnd("Vyhral si voľby!"));
        Engine.LoadFirstScene();
    }

    static void BuildMenu()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        Label("Title", null, "How to pandemic");
        AddButton("Play", null, menu.PlayGame);
        AddButton("Quit", null, menu.QuitGame);
    }

    static void BuildEnd(string message)
    {
        var back = new GameObject("spat_do_menu").AddComponent<spat_do_menu>();
        Label("Title", null, message);
        AddButton("Change_scene", null, back.Change_scene);
    }

    static void BuildGame()
    {
        var stats = new GameObject("Stats").AddComponent<Stats>();
        stats._textPopularity = Label("Popularity", null, "");
        stats._textMoney = Label("Money", null, "");
        stats._textSupporters = Label("Supporters", null, "");
        stats._dayCounter = Label("DayCounter", null, "");
        stats._addedMoney = Label("PridaneMoney", null, "");
        stats._addedPop = Label("PridanaPopularita", null, "");
        stats._addedSupp = Label("PridaniSupporters", null, "");

        // The recap canvas starts active and is handed to NextWeek as UIcanvas; its NextWeek
        // button sits inside it, so hiding the canvas hides that button too.
        stats.RecapCanvas = Node("RecapCanvas", null, true);
        Label("Recap", stats.RecapCanvas, "Koniec týždňa");
        stats._textWeekPopularity = TmpLabel("WeekPopularity", stats.RecapCanvas);
        stats._textWeekMoney = TmpLabel("WeekMoney", stats.RecapCanvas);
        stats._textWeekSupporters = TmpLabel("WeekSupporters", stats.RecapCanvas);
        var nextWeekButton = Node("NextWeek", stats.RecapCanvas, true);
        var nextWeek = nextWeekButton.AddComponent<NextWeek>();
        nextWeek.UIcanvas = stats.RecapCanvas;
        // The clip named "next_week" goes through the stub AudioSource, which only logs the name.
        nextWeek.audioSource = nextWeekButton.AddComponent<AudioSource>();
        nextWeek.audioSource.clip = new AudioClip { name = "next_week" };
        nextWeekButton.AddComponent<Button>().onClick.AddListener(nextWeek._nextWeek);

        var events = new GameObject("GrandEvents").AddComponent<GrandEvents>();
        // Stats and GrandEvents get the same four panel objects, so a panel shown by either script
        // is the one the other sees. Each panel starts hidden, and its close button hides it
        // again.
        stats.covidPanel = events.covidPanel = EventPanel("covidPanel", "Vypukla pandémia covidu!", "CloseCovid");
        stats.zemetrasPanel = events.zemetrasPanel = EventPanel("zemetrasPanel", "Prišlo zemetrasenie!", "CloseZemetras");
        stats.imigrantPanel = events.imigrantPanel = EventPanel("imigrantPanel", "Prišli migranti!", "CloseImigrant");
        stats.volbyPanel = events.volbyPanel = EventPanel("volbyPanel", "Blížia sa voľby!", "CloseVolby");

        var c1 = Prefab<character1>("character1");
        var c2 = Prefab<character2>("character2");
        var c3 = Prefab<character3>("character3");
        var c4 = Prefab<character4>("character4");
        var c5 = Prefab<character5>("character5");
        var c6 = Prefab<character6>("character6");
        var c7 = Prefab<character7>("character7");
        var c8 = Prefab<character8>("character8");
        var c9 = Prefab<character9>("character9");
        var c10 = Prefab<character10>("character10");
        var spawning = new GameObject("Spawning").AddComponent<Spawning>();
        // Five lists of templates: c2 and c3 are in every list, c8 only in the first four, and c4
        // in all but the first.
        spawning.SpawnPrefab = new List<GameObject> { c2, c3, c5, c7, c8, c10, c1 };
        spawning.SpawnPrefabW1 = new List<GameObject> { c2, c3, c4, c5, c8, c9 };
        spawning.SpawnPrefabW2 = new List<GameObject> { c2, c3, c4, c6, c8 };
        spawning.SpawnPrefabW3 = new List<GameObject> { c2, c3, c4, c7, c9, c10 };
        spawning.SpawnPrefabW4 = new List<GameObject> { c2, c3, c6, c7, c9, c10, c1 };

        var pc = new GameObject("PCManager").AddComponent<PCManager>();
        // Alert starts hidden and carries an Image, so Screen lists it among images only after it
        // is activated.
        pc.Alert = Node("Alert", null, false);
        pc.Alert.AddComponent<Image>();
        var desktop = Node("Desktop", null, false);
        AddButton("OpenPc", desktop, pc.OpenPc);
        AddButton("OpenHalusky", desktop, pc.OpenHalusky);
        pc.PcPanel = Node("PcPanel", desktop, false);
        AddButton("ClosePC", pc.PcPanel, pc.ClosePC);
        // For each i from 1 to 10 this makes a hidden panel and a hidden button. For i = 3 they
        // are "Postava3Panel" and "postava3But", and clicking the button opens the panel. Both are
        // stored into the PCManager fields of the same names.
        for (int i = 1; i <= 10; i++)
        {
            var panel = Node("Postava" + i + "Panel", pc.PcPanel, false);
            Label("Postava" + i + "Panel", panel, "Postava " + i);
            Set(pc, "Postava" + i + "Panel", panel);
            // panel is declared inside the loop, so each lambda captures its own panel rather than
            // the last one.
            var button = AddButton("postava" + i + "But", pc.PcPanel, () => panel.SetActive(true)).gameObject;
            button.SetActive(false);
            Set(pc, "postava" + i + "But", button);
        }
        pc.HaluskyPanel = Node("HaluskyPanel", desktop, false);
        BuildHalusky(pc.HaluskyPanel);
        AddButton("CloseHalusky", pc.HaluskyPanel, pc.CloseHalusky);

        // Player's "computer" command finds this object by the name "Computer"; the desktop is its
        // canvas.
        new GameObject("Computer").AddComponent<Computer>()._canvasObject = desktop;
        new GameObject("EventSystem").AddComponent<EventSystem>();

        var intro = Node("IntroPanel", null, true);
        Label("IntroPanel", intro, "Intro video: How to pandemic");
        var video = new GameObject("Video");
        var controler = video.AddComponent<Video_controler>();
        controler.videoPlayer = video.AddComponent<VideoPlayer>();
        // The clip is 3 seconds long, so after about 3 seconds of frames the stub VideoPlayer
        // raises loopPointReached once. Video_controler holds the intro panel.
        controler.videoPlayer.clip = new VideoClip { name = "intro", length = 3 };
        controler.panel = intro;
    }

    static void BuildHalusky(GameObject panel)
    {
        var halusky = Node("Halusky", panel, true).AddComponent<Halusky>();
        // Every public TMP_Text field of Halusky gets a TextMeshPro label named after the field.
        // Every public Image field gets an active node whose Image is enabled only for
        // "hidderImage". Fields of other types are left unset.
        foreach (var field in typeof(Halusky).GetFields())
        {
            if (field.FieldType == typeof(TMP_Text))
            {
                field.SetValue(halusky, TmpLabel(field.Name, panel));
            }
            if (field.FieldType == typeof(Image))
            {
                var image = Node(field.Name, panel, true).AddComponent<Image>();
                image.enabled = field.Name == "hidderImage";
                field.SetValue(halusky, image);
            }
        }
        foreach (var method in new[] { "Virus", "BuyAutoclickerUpgrade", "BuyFacilityUpgrade", "BuySeparatorUpgrade", "BuyVirusMutationUpgrade", "BuyAnimalExperimentsUpgrade", "BuyrebornUpgrade", "BuyClickUpgrade" })
        {
            // CreateDelegate looks up the Halusky instance method by name and throws if none fits
            // UnityAction, so each name must match a parameterless void method exactly.
            AddButton(method, panel, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), halusky, method));
        }
    }

    static GameObject Prefab<T>(string name) where T : MonoBehaviour
    {
        // Templates start inactive; the game's scripts are expected to copy them rather than show
        // them directly.
        var prefab = Node(name, null, false);
        var script = prefab.AddComponent<T>();
        var message = Label(name, prefab, "");
        message.enabled = false;
        // _message, _yesButton and _noButton are set by name, so every character class must
        // declare public fields with these names.
        Set(script, "_message", message);
        var yes = Node("Yes", prefab, false);
        // The yes_button and no_button scripts sit on the button nodes themselves, and each Button
        // calls its own script's Click.
        yes.AddComponent<Button>().onClick.AddListener(yes.AddComponent<yes_button>().Click);
        Set(script, "_yesButton", yes);
        var no = Node("No", prefab, false);
        no.AddComponent<Button>().onClick.AddListener(no.AddComponent<no_button>().Click);
        Set(script, "_noButton", no);
        return prefab;
    }

    static GameObject EventPanel(string name, string text, string closeButton)
    {
        var panel = Node(name, null, false);
        Label(name, panel, text);
        AddButton(closeButton, panel, () => panel.SetActive(false));
        return panel;
    }

    static GameObject Node(string name, GameObject parent, bool active)
    {
        var node = new GameObject(name);
        // Top-level nodes pass null here and so stay at the root.
        node.transform.SetParent(parent?.transform);
        node.SetActive(active);
        return node;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Node(name, parent, true).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static TextMeshProUGUI TmpLabel(string name, GameObject parent)
    {
        return Node(name, parent, true).AddComponent<TextMeshProUGUI>();
    }

    static Button AddButton(string name, GameObject parent, UnityAction click)
    {
        var button = Node(name, parent, true).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static void Set(object target, string field, object value)
    {
        // GetField without binding flags finds only public instance fields. If the name does not
        // match one, it returns null and SetValue throws, which stops the scene build.
        target.GetType().GetField(field).SetValue(target, value);
    }
}
