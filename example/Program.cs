// The start: a console example that does the Unity engine's part. It sets the build list, builds each
// scene's objects as its scene file would, and turns typed lines into taps, contacts and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Game.quit is set when Application.quitting fires, and Main stops reading input once it is true.
/// Start sets it back to false, so each test begins with it cleared.
/// </summary>
public static class Game
{
    public static bool quit;
    /// <summary>
    /// Holds the objects that Panel made for the current scene, in the order they were made. Status
    /// lists the active ones under "showing", and Build empties the list before each scene is
    /// built.
    /// </summary>
    static List<GameObject> panels = new List<GameObject>();

    /// <summary>
    /// The static constructor runs once per process, so calling Start again (as every test does)
    /// never adds a second quitting handler.
    /// </summary>
    static Game()
    {
        Application.quitting += () => quit = true;
    }

    /// <summary>
    /// Loads the menu, then repeats one cycle until input ends or the game quits: read a line, run
    /// Step on it, then print Status.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.WriteLine(Status());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Script methods reached through SendMessage are called by reflection, so anything
            // they throw arrives wrapped in another exception. The handler prints the inner
            // message.
            try
            {
                Step(line);
            }
            catch (Exception e)
            {
                // As in the engine, an error is logged and the game goes on.
                Debug.LogError((e.InnerException ?? e).Message);
            }
            Console.WriteLine(Status());
        }
    }

    /// <summary>
    /// LoadLevel here only records which scene comes next. The RunFrame call that follows destroys
    /// the old objects, builds MainMenu through Build and calls Start on the new scripts.
    /// </summary>
    public static void Start()
    {
        quit = false;
        // Scene indices follow this order: MainMenu is 0, yazLevelSelect is 1, and the levels "1"
        // to "3" are 2 to 4.
        Application.levels = new[] { "MainMenu", "yazLevelSelect", "1", "2", "3" };
        Application.buildScene = Build;
        // As Unity's services setting does at start.
        Advertisement.Initialize("1234567", true);
        Application.LoadLevel("MainMenu");
        PlayerLoop.RunFrame();
    }

    // One typed line, then one frame.
    public static void Step(string line)
    {
        // The appended "" makes sure the words used below exist. "touch Enemy" becomes ["touch",
        // "Enemy", ""], so the second object falls back to Player. A blank line becomes [""], so
        // nothing is sent but a frame still runs. For "Menu PlayButton", "" is passed as the
        // argument to any method that takes one.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
        // Each line runs exactly one frame, except "wait n", which runs n frames. "wait 0" or a
        // negative count runs none.
        int frames = 1;
        if (words[0] == "move")
            CrossPlatformInputManager.SetAxis("Horizontal", float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (words[0] == "jump")
            CrossPlatformInputManager.SetButtonDown("Jump");
        else if (words[0] == "wait")
            frames = int.Parse(words[1]);
        else if (words[0] == "touch")
            Touch(Find(words[1]), Find(words[2] == "" ? "Player" : words[2]));
        else if (words[0] != "")
            Find(words[0]).SendMessage(words[1], words[2]);
        for (int i = 0; i < frames; i++)
            PlayerLoop.RunFrame();
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so hidden panels cannot be targeted. The
    /// exception thrown here is caught and logged by Main.
    /// </summary>
    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("No object '" + name + "' is showing");
    }

    /// <summary>
    /// Each side receives OnTriggerEnter2D and then OnTriggerStay2D, with a collider whose
    /// gameObject is the other side. One touch therefore runs the enter and stay handlers of both
    /// objects.
    /// </summary>
    static void Touch(GameObject one, GameObject other)
    {
        foreach (var method in new[] { "OnTriggerEnter2D", "OnTriggerStay2D" })
        {
            one.SendMessage(method, new Collider2D { gameObject = other });
            other.SendMessage(method, new Collider2D { gameObject = one });
        }
    }

    /// <summary>
    /// Parts are joined with " | ", and the second part is always "showing …", which the tests read
    /// by index. GameObject.scene also holds inactive objects, so every Text and Button is listed
    /// whether or not it is shown.
    /// </summary>
    public static string Status()
    {
        var parts = new List<string> { "scene " + Application.loadedLevelName, "showing " + string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)) };
        foreach (var text in GameObject.scene.Select(o => o.GetComponent<Text>()).Where(t => t != null))
            parts.Add(text.gameObject.name + " \"" + text.text + "\" " + text.color);
        foreach (var button in GameObject.scene.Select(o => o.GetComponent<Button>()).Where(b => b != null))
            parts.Add(button.gameObject.name + (button.interactable ? " on" : " off"));
        var playerObject = GameObject.Find("Player");
        if (playerObject != null)
            parts.Add("player " + playerObject.transform.position + " velocity " + playerObject.GetComponent<Rigidbody2D>().velocity
                + " | saw " + GameObject.Find("Saw").transform.position
                + " | rock " + (GameObject.Find("Rock").GetComponent<HingeJoint2D>().enabled ? "held" : "falling")
                + " | particles " + GameObject.scene.Count(o => o.name == "hpDownParticle(Clone)"));
        // Lists each key from "1" to "9" whose stored value is 1.
        parts.Add("keys " + string.Join(" ", Enumerable.Range(1, 9).Where(k => PlayerPrefs.GetInt(k.ToString()) == 1)));
        return string.Join(" | ", parts);
    }

    // Builds a scene's objects and wires their fields, as its scene file would.
    static void Build(string scene)
    {
        // Before this call, RunFrame has already destroyed every object of the previous scene.
        panels.Clear();
        if (scene == "MainMenu")
        {
            var menu = new GameObject("Menu");
            menu.AddComponent<mapSelectCtrl>();
            var controller = menu.AddComponent<mainmenucontroller>();
            controller.MenuButton = Panel("MenuButton");
            controller.QuitPopUp = Panel("QuitPopUp");
            controller.SettPopUp = Panel("SettPopUp");
            controller.InfoPopUp = Panel("InfoPopUp");
        }
        else if (scene == "yazLevelSelect")
        {
            var select = new GameObject("LevelSelect").AddComponent<LevelSelectController>();
            select.LevelOnePanel = Panel("LevelOnePanel");
            select.LevelTwoPanel = Panel("LevelTwoPanel");
            select.LevelThreePanel = Panel("LevelThreePanel");
            select.nextbutton = new GameObject("NextButton").AddComponent<Button>();
            select.backButton = new GameObject("BackButton").AddComponent<Button>();
        }
        else
            BuildLevel(int.Parse(scene));
    }

    static void BuildLevel(int level)
    {
        // Player has no Collider2D; contacts come only from Touch, which makes one for each call.
        var playerObject = Tagged("Player", "Player");
        playerObject.AddComponent<Rigidbody2D>();
        playerObject.AddComponent<CharControllScript>();
        var p = playerObject.AddComponent<player>();
        p.hpDownParticle = new GameObject("hpDownParticle");
        p.hpText = new GameObject("hpText").AddComponent<Text>();
        p.GoldText = new GameObject("GoldText").AddComponent<Text>();
        // The Water objects are named by their WaterRespawn index.
        p.WaterRespawn = new[] { Place("WaterRespawn0", 5, 0), Place("WaterRespawn1", 40, 0) };
        Tagged("0", "Water");
        Tagged("1", "Water");
        p.StarPanel = Panel("StarPanel");
        p.PauseMenu = Panel("PauseMenu");
        p.DeadPanel = Panel("DeadPanel");
        // PauseMenu and DeadPanel start hidden. Every other panel starts active until a script's
        // Start hides it.
        p.PauseMenu.SetActive(false);
        p.DeadPanel.SetActive(false);
        p.CompLvl = Panel("CompLvl");
        p.LvlBittiMiText = Panel("LvlBittiMiText");
        p.CharCanvas = Panel("CharCanvas");
        p.BoostHpADSButton = new GameObject("BoostHpADSButton").AddComponent<Button>();
        p.ContAdsButton = new GameObject("ContAdsButton").AddComponent<Button>();
        p.DoorLock = Panel("DoorLock");
        p.DoorLock.tag = "DoorLock";
        Tagged("Door", "Door");
        Tagged("Enemy", "Enemy");
        Tagged("Spikes", "EnemyDead");
        // Ten coins are named Gold1 to Gold10, all tagged Gold.
        for (int i = 1; i <= 10; i++)
            Tagged("Gold" + i, "Gold");
        var rock = new GameObject("Rock");
        rock.AddComponent<HingeJoint2D>();
        rock.AddComponent<Rock>().PlayerObj = playerObject;
        new GameObject("RockTrigger").AddComponent<RockTrigger>().Rock = rock;
        new GameObject("Mace").AddComponent<mace>().PlayerObject = playerObject;
        var saw = new GameObject("Saw").AddComponent<sawAI>();
        // Waypoint is a private field, so it is filled through reflection. The three points form
        // an up-then-across path: (20, 0), (20, 2), (24, 2).
        Serialized(saw, "Waypoint", new[] { Place("Waypoint0", 20, 0), Place("Waypoint1", 20, 2), Place("Waypoint2", 24, 2) });
        Serialized(saw, "MoveSpeed", 2f);
        Panel("Crate").AddComponent<removedObject>();
        Tagged("Bomb", "Destroy");
        // UnityADS and ReklamReward drive the same two buttons, so a level holds one of them.
        var ads = new GameObject("Ads");
        // Odd levels (1 and 3) get UnityADS. Level 2 gets the AdMob rewarded video plus the
        // interstitial.
        if (level % 2 == 1)
            ads.AddComponent<UnityADS>().PlayerObj = playerObject;
        else
        {
            ads.AddComponent<ReklamReward>().playerObject = playerObject;
            ads.AddComponent<ReklamInterstitial>();
        }
    }

    /// <summary>
    /// A panel is a plain object that Status reports while it is active.
    /// </summary>
    static GameObject Panel(string name)
    {
        panels.Add(new GameObject(name));
        return panels.Last();
    }

    /// <summary>
    /// Objects made here are not in the panel list, so Status never shows them.
    /// </summary>
    static GameObject Tagged(string name, string tag)
    {
        return new GameObject(name) { tag = tag };
    }

    static Transform Place(string name, float x, float y)
    {
        var place = new GameObject(name);
        place.transform.position = new Vector3(x, y, 0);
        return place.transform;
    }

    // Sets a [SerializeField] private field, as the engine's scene loader does.
    static void Serialized(object script, string field, object value)
    {
        // GetField with these flags finds only a non-public instance field declared on the
        // script's own type.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
