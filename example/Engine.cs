/*
 * Runs a console loop over a menu scene and a game scene that it builds itself, and turns each
 * input line into one call on the menu or game scripts. Run maps the line to a call, runs one
 * Update pass over the active objects, and then builds any scene that Application.LoadLevel
 * requested; Print then reports the current scene. Load clears both Menu and Game and builds
 * exactly one of them, and whichever is non-null decides which commands are accepted and what is
 * printed. Cars, Spots and the game's buttons share an index, so car i parks only in spot i.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the scenes "menu" and "game" as their scene files would, starts
/// them, and turns each typed command into the click or trigger that the engine would deliver,
/// followed by one frame.
/// </summary>
public static class Engine
{
    /// <summary>
    /// Printed instead of running anything whenever a line matches no accepted command with a valid
    /// number; no frame follows it.
    /// </summary>
    const string Commands = "commands: in the menu levels, main, level N; in the game park N, roll N, state NAME, lose, restart, menu, list, url";
    public static MenuManager Menu;
    public static GameManager Game;
    public static AirportManager Airport;
    public static GameObject[] Cars;
    public static GameObject[] Spots;
    public static GameObject HeadCam;
    /// <summary>
    /// The objects made through Part, in creation order; Load replaces the list before each build,
    /// so Active reports only the current scene.
    /// </summary>
    static List<GameObject> shown;

    public static void Main()
    {
        Load("menu");
        Print();
        string command;
        // ReadLine returns null at end of input, which ends the program; an empty line still goes
        // to Run and gets the help text.
        while ((command = Console.ReadLine()) != null)
        {
            Run(command);
            Print();
        }
    }

    /// <summary>
    /// Builds the scene and calls Start on its active objects.
    /// </summary>
    public static void Load(string scene)
    {
        // Application.LoadLevel already empties this list, but a direct Load, as the tests make,
        // needs this to drop the previous scene.
        GameObject.scene.Clear();
        // Without this reset, Run would find the old request after every later command and rebuild
        // the scene each time.
        Application.levelToLoad = null;
        // Only the scene being built sets its own manager again, so the checks in Run and Print
        // see exactly one of the two.
        Menu = null;
        Game = null;
        shown = new List<GameObject>();
        // Any name but "menu" builds the game scene.
        if (scene == "menu")
        {
            BuildMenu();
        }
        else
        {
            BuildGame();
        }
        // Start reaches only objects active at this moment, so anything Part built inactive gets
        // no Start.
        Send("Start");
    }

    /// <summary>
    /// Delivers one command, runs one frame and loads the scene that a script asked for.
    /// </summary>
    public static void Run(string command)
    {
        // Runs of spaces collapse, so "park   3" reads as park 3; a blank line gives no words and
        // a null verb, which matches no branch.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault();
        int n;
        // n is -1 when the number is missing or not an integer, and -1 fails every range check
        // below, so "park x" or a bare "level" prints the help text.
        if (words.Length < 2 || !int.TryParse(words[1], out n))
        {
            n = -1;
        }
        // Menu commands need the menu scene and game commands need the game scene, so "restart"
        // typed in the menu also prints the help text.
        if (Menu != null && verb == "levels")
        {
            Menu.ShowPanel(Menu.LevelMenu);
            Menu.HidePanel(Menu.MainMenu);
        }
        else if (Menu != null && verb == "main")
        {
            Menu.ShowPanel(Menu.MainMenu);
            Menu.HidePanel(Menu.LevelMenu);
        }
        else if (Menu != null && verb == "level" && n >= 1 && n <= Menu.lvlButton.Length)
        {
            // Only the button count is checked here (1 to 8 as built); whether the level is open
            // is left to LoadLevel, so "level 2" with nothing finished still runs a frame.
            Menu.LoadLevel(n);
        }
        else if (Game != null && (verb == "park" || verb == "roll") && n >= 0 && n < Cars.Length)
        {
            // roll passes speed 1 and park passes speed 0; for example, "roll 4" reaches car 4 in
            // spot 4 while it is moving.
            Trigger(n, verb == "roll" ? 1 : 0);
        }
        else if (Game != null && verb == "state" && words.Length == 2)
        {
            // state needs exactly one further word, which is passed to ChangeState as typed.
            Game.ChangeState(words[1]);
        }
        else if (Game != null && verb == "lose")
        {
            Game.Lose();
        }
        else if (Game != null && verb == "restart")
        {
            Game.LevelRestart();
        }
        else if (Game != null && verb == "menu")
        {
            Game.LoadMenu();
        }
        else if (Game != null && verb == "list")
        {
            Game.LoadMenulLevel();
        }
        else if (Game != null && verb == "url")
        {
            Game.OpenGameURL();
        }
        else
        {
            Console.WriteLine(Commands);
            return;
        }
        // Each accepted command costs one frame. If the command called Application.LoadLevel, the
        // scene list is already empty, so this Update reaches no object before the new scene is
        // built.
        Send("Update");
        if (Application.levelToLoad != null)
        {
            Load(Application.levelToLoad);
        }
    }

    /// <summary>
    /// Car n stands in its spot at the given speed. As in the engine, no trigger reaches an inactive
    /// object, nor any while time stands still.
    /// </summary>
    public static void Trigger(int n, float speed)
    {
        if (Time.timeScale != 0 && Cars[n].activeInHierarchy && Spots[n].activeInHierarchy)
        {
            // The velocity is set before the message so that the car's handler can read it: 0
            // stands still and 1 moves along x.
            Cars[n].GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
            // SendMessage calls OnTriggerStay on every enabled component of the car that has one,
            // with spot n's Collider as the argument.
            Cars[n].SendMessage("OnTriggerStay", Spots[n].GetComponent<Collider>());
        }
    }

    static void Send(string message)
    {
        // Iterates over a copy, because a handler that creates objects or calls LoadLevel changes
        // the scene list, and changing a list during its own enumeration throws.
        foreach (GameObject gameObject in GameObject.scene.ToArray())
        {
            // Checked for each object during the pass, so an object that an earlier handler in the
            // same pass deactivated gets no message.
            if (gameObject.activeInHierarchy)
            {
                gameObject.SendMessage(message);
            }
        }
    }

    static void Print()
    {
        if (Menu != null)
        {
            // The main panel counts as shown when MainMenu sits at the zero position; otherwise
            // the level list is reported.
            Console.WriteLine("menu: " + (Menu.MainMenu.anchoredPosition == Vector2.zero ? "main panel" : "level list") + ", loading text " + (Menu.textLoading.GetComponent<Text>().enabled ? "shown" : "hidden"));
            Console.WriteLine("levels:" + string.Concat(Enumerable.Range(0, Menu.lvlButton.Length).Select(i => " " + (i + 1) + ":" + LevelButton(i))));
        }
        else
        {
            // Reads the sprite of screenWin's child named Image, which BuildGame adds for this
            // purpose.
            Console.WriteLine("game: level " + Game.playerInfo.LevelCurrent + ", state " + Game.gameState + ", time scale " + Time.timeScale + ", WinPoints " + Airport.WinPoints + ", win image " + Game.screenWin.transform.Find("Image").GetComponent<Image>().sprite.name);
            Console.WriteLine("active: " + Active());
        }
    }

    /// <summary>
    /// How menu button i shows: "locked", or the name of its star sprite.
    /// </summary>
    public static string LevelButton(int i)
    {
        GameObject button = Menu.lvlButton[i];
        // Sprites compare by reference, so only the exact Menu.blocked instance reads as locked;
        // any other button reports its child Image's sprite name, such as stars2 or none.
        return button.GetComponent<Image>().sprite == Menu.blocked ? "locked" : button.transform.Find("Image").GetComponent<Image>().sprite.name;
    }

    /// <summary>
    /// The names of the game scene's gates, tutorials, aircraft points, car buttons and screens that are active.
    /// </summary>
    public static string Active()
    {
        // Uses activeSelf in creation order, so a level's expected string runs screens, gates,
        // tutorials, spots and then buttons.
        return string.Join(" ", shown.Where(o => o.activeSelf).Select(o => o.name));
    }

    static void BuildMenu()
    {
        Menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        Menu.MainMenu = new GameObject("MainMenu").AddComponent<RectTransform>();
        Menu.LevelMenu = new GameObject("LevelMenu").AddComponent<RectTransform>();
        Menu.blocked = Art("blocked");
        // Menu.star holds stars0 to stars3 at indexes 0 to 3 and the locked sprite at index 4.
        Menu.star = Stars().Append(Art("locked")).ToArray();
        Menu.lvlButton = new GameObject[8];
        for (int i = 0; i < Menu.lvlButton.Length; i++)
        {
            // The buttons, named Level1 to Level8, are children of LevelMenu, so Transform.Find on
            // each button reaches its Image and Text children.
            Menu.lvlButton[i] = new GameObject("Level" + (i + 1), Menu.LevelMenu.gameObject);
            Menu.lvlButton[i].AddComponent<Image>().sprite = Art("button");
            new GameObject("Image", Menu.lvlButton[i]).AddComponent<Image>().sprite = Art("none");
            new GameObject("Text", Menu.lvlButton[i]).AddComponent<Text>();
        }
        // The loading text starts disabled, so Print reports it hidden until a level load enables
        // it.
        Menu.textLoading = new GameObject("textLoading");
        Menu.textLoading.AddComponent<Text>().enabled = false;
        // LevelMax matches the eight buttons; a test lowers it to lock levels that the saved
        // progress would otherwise open.
        Menu.playerInfo.LevelMax = 8;
    }

    static void BuildGame()
    {
        GameObject manager = new GameObject("GameManager");
        // Both managers sit on one object, with GameManager added first, so a single SendMessage
        // pass calls GameManager's methods before AirportManager's.
        Game = manager.AddComponent<GameManager>();
        Airport = manager.AddComponent<AirportManager>();
        Airport.GM = Game;
        // Unlike the menu's array, this one holds only the four star sprites.
        Game.star = Stars().ToArray();
        Game.gameURL = "https://example.com/airport-parking";
        Game.screenGame = Part("screenGame", true);
        Game.screenPause = Part("screenPause", false);
        Game.screenWin = Part("screenWin", false);
        new GameObject("Image", Game.screenWin).AddComponent<Image>().sprite = Art("none");
        Game.screenLose = Part("screenLose", false);
        Airport.Gate1 = Part("Gate1", false);
        Airport.Gate2 = Part("Gate2", false);
        Airport.Gate3 = Part("Gate3", false);
        Airport.Tut1 = Part("Tut1", false);
        Airport.Tut2 = Part("Tut2", false);
        Airport.Tut3 = Part("Tut3", false);
        // Thirteen spots, all built inactive; Active shows which ones a level turns on.
        Spots = Enumerable.Range(0, 13).Select(i => Part("Aircraftpoint" + i, false)).ToArray();
        // Only buttons 0 to 2 go through Part and start active; buttons 3 to 12 are plain active
        // objects that Active never lists.
        GameObject[] buttons = Enumerable.Range(0, Spots.Length).Select(i => i < 3 ? Part("CarButton" + i, true) : new GameObject("CarButton" + i)).ToArray();
        Cars = new GameObject[Spots.Length];
        HeadCam = new GameObject("HeadCam");
        HeadCam.SetActive(false);
        for (int i = 0; i < Cars.Length; i++)
        {
            Spots[i].AddComponent<Collider>();
            // Spots stand 10 units apart along x at z 20, so spot 1 is at (10, 0, 20).
            Spots[i].transform.position = new Vector3(10 * i, 0, 20);
            Cars[i] = new GameObject("Car" + i);
            Cars[i].AddComponent<Rigidbody>();
            Cars[i].AddComponent<RCCCarControllerV2>();
            Strelka strelka = Cars[i].AddComponent<Strelka>();
            strelka.Target = Spots[i];
            // The arrow, RCam and Canvas are children of the car, so Transform.Find on the car
            // reaches them by name.
            strelka.StrelkaG = new GameObject("Arrow" + i, Cars[i]);
            strelka.RCam = new GameObject("RCam" + i, Cars[i]);
            strelka.Canvas = new GameObject("Canvas" + i, Cars[i]);
            strelka.HeadCam = HeadCam;
            strelka.Gates = new[] { Airport.Gate1, Airport.Gate2, Airport.Gate3 };
            strelka.ThisBTN = buttons[i];
        }
        // The 13 spots split into groups of 3, 5 and 5: indexes 0 to 2, 3 to 7 and 8 to 12.
        Airport.Aircraftpoints1 = Spots.Take(3).ToArray();
        Airport.Aircraftpoints2 = Spots.Skip(3).Take(5).ToArray();
        Airport.Aircraftpoints3 = Spots.Skip(8).ToArray();
        Airport.CarsBTN1 = buttons.Take(3).ToArray();
    }

    /// <summary>
    /// An object whose being active is printed after each command.
    /// </summary>
    static GameObject Part(string name, bool active)
    {
        GameObject part = new GameObject(name);
        part.SetActive(active);
        shown.Add(part);
        return part;
    }

    static IEnumerable<Sprite> Stars()
    {
        return Enumerable.Range(0, 4).Select(i => Art("stars" + i));
    }

    /// <summary>
    /// A blank placeholder for a sprite of the game's art.
    /// </summary>
    static Sprite Art(string name)
    {
        // Each call makes a new Sprite, so two calls with the same name still compare unequal.
        return new Sprite { name = name };
    }
}
