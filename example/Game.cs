// The start: does the Unity player's part and no more. It builds the two scenes in code, as the
// Inspector set them, runs the frame loop and reads the player's input as typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Open already carries out the scene load, so this extra step is the first in which the Start
/// scene's components run Start; after it, each typed line is one command until input ends.
/// </summary>
public static class Game
{
    public static void Main()
    {
        Open();
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    /// <summary>Registers the scenes in build order and loads "Start", as the player does at launch.</summary>
    public static void Open()
    {
        // AddScene drops any earlier entry of the same name, so calling Open again, as the tests
        // do, still leaves two scenes; their order gives build index 0 to Start and 1 to
        // SampleScene.
        SceneManager.AddScene("Start", BuildStart);
        SceneManager.AddScene("SampleScene", BuildSampleScene);
        // LoadScene only marks the scene as pending; the step below carries out the load at its
        // end, clearing all objects and coroutines and running BuildStart, so the new components
        // have not started when Open returns.
        SceneManager.LoadScene("Start");
        Engine.Step();
    }

    /// <summary>Carries out one typed command; an unknown command or object is reported and the game goes on.</summary>
    public static void Command(string line)
    {
        // Blank or all-space input gives an empty array, whose first word is null and is ignored;
        // a missing argument throws IndexOutOfRangeException and a bad number a FormatException,
        // and the catch below prints both.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null: break;
                // Each step is 0.02 s of game time, so wait 50 runs one second; a count of zero or
                // less runs no step.
                case "wait": for (int i = int.Parse(w[1]); i > 0; i--) Engine.Step(); break;
                // A pressed name counts as down only during the next step, so a press is normally
                // followed by a wait.
                case "press": Input.Press(w[1]); break;
                case "axis": Input.SetAxis(w[1], Number(w[2])); break;
                case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
                case "spin": Input.gyro.rotationRate = new Vector3(Number(w[1]), Number(w[2]), Number(w[3])); break;
                // The optional number becomes the message argument, which SendMessage converts to
                // the receiver's parameter type; with none given, the receiver gets 0, so click
                // GameMainMenu LoadGame 1 passes 1.
                case "click": Find(w[1]).SendMessage(w[2], w.Length > 3 ? Number(w[3]) : null); break;
                case "touch":
                    GameObject other = Find(w[3]);
                    // Messages whose name starts with OnCollision get a Collision holding the
                    // other object; any other, such as OnTriggerEnter, gets the other object's
                    // Collider, so for touch Side0 OnTriggerEnter BottomPart, BottomPart must
                    // carry one.
                    Find(w[1]).SendMessage(w[2], w[2].StartsWith("OnCollision") ? new Collision(other) : other.GetComponent<Collider>());
                    break;
                case "show": Show(); break;
                default: Console.WriteLine($"unknown command: {w[0]}"); break;
            }
        }
        catch (Exception e) { Console.WriteLine(e.Message); }
    }

    /// <summary>
    /// Parsed with the invariant culture, so 0.3 reads the same under any system locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Only active objects are found, so an inactive target is reported just like an unknown name;
    /// the exception message is what the command prints.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException($"no object named {name}");

    /// <summary>
    /// Lists the active objects in creation order, each with its Text, else its Image fill to two
    /// decimals, else its name alone.
    /// </summary>
    static void Show()
    {
        Console.WriteLine(SceneManager.GetActiveScene().name);
        foreach (GameObject g in GameObject.FindObjectsOfType<GameObject>())
        {
            Text text = g.GetComponent<Text>();
            Image image = g.GetComponent<Image>();
            Console.WriteLine(text != null ? $"  {g.name}: {text.text}" : image != null ? $"  {g.name}: {image.fillAmount:0.00}" : $"  {g.name}");
        }
    }

    /// <summary>
    /// The parent is set before activation, so an object under an inactive parent is not active in
    /// the hierarchy even when its own flag is true; Find, the frame loop and Show all skip it.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Makes a new object carrying one T and returns the component, not the object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    /// <summary>
    /// Both scenes use the same loading object: an Animator and a Loading component on one object.
    /// </summary>
    static GameObject LoadingObject(string name)
    {
        GameObject g = Obj(name);
        g.AddComponent<Animator>();
        g.AddComponent<Loading>();
        return g;
    }

    /// <summary>
    /// Three objects, NAME0 to NAME2, each with an Image and each created inactive, so none is
    /// shown until something activates it; for Game_1_Star the names are Game_1_Star0, Game_1_Star1
    /// and Game_1_Star2.
    /// </summary>
    static Image[] Stars(string name) => Enumerable.Range(0, 3).Select(i => Obj(name + i, null, false).AddComponent<Image>()).ToArray();

    /// <summary>
    /// Objects are created in the order in which the frame loop later calls their Start and Update.
    /// The EventSystem comes first, and its constructor makes it EventSystem.current for every
    /// component added after it.
    /// </summary>
    static void BuildStart()
    {
        GameObject events = Obj("EventSystem");
        events.AddComponent<EventSystem>();
        events.AddComponent<ControllerRefocus>();
        GameMainMenu menu = Add<GameMainMenu>("GameMainMenu");
        menu.Controller_Label = Add<Text>("Controller_Label");
        menu.LoadScene = LoadingObject("LoadScene");
        Menu_HighScores scores = Add<Menu_HighScores>("Menu_HighScores");
        scores.Game_1 = Add<Text>("Game_1");
        scores.Game_2 = Add<Text>("Game_2");
        scores.Game_1_Stars = Stars("Game_1_Star");
        scores.Game_2_Stars = Stars("Game_2_Star");
        Add<Button>("PlayButton").gameObject.AddComponent<FocusOn>();
        Add<DebugPic>("DebugPic");
    }

    /// <summary>
    /// GameScene and Player are parallel arrays: index 0 is the chopping pair and 1 the frying
    /// pair, the same numbers the tests pass to LoadGame; the sceneries are made first so each game
    /// can place its objects under them.
    /// </summary>
    static void BuildSampleScene()
    {
        MiniGameManager manager = Add<MiniGameManager>("MiniGameManager");
        GameObject chopping = Obj("ChoppingScenery");
        GameObject frying = Obj("FryingScenery");
        manager.GameScene = new[] { chopping, frying };
        manager.LoadingOBJ = LoadingObject("LoadingOBJ");
        manager.Player = new[] { Chopping(chopping), Frying(frying) };
    }

    /// <summary>A game's camera object, tagged MainCamera, with its countdown and panels.</summary>
    static StartScript CameraObject(string name)
    {
        // Tagged MainCamera and given a Camera, so Camera.main returns this object while it is
        // active.
        GameObject cam = Obj(name);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        StartScript start = cam.AddComponent<StartScript>();
        start.StartScene = Obj("StartScene", cam);
        // PlayScene starts inactive, as does AfterBeginStuff below, which holds the countdown
        // label; StartScene and FinishScene start active.
        start.PlayScene = Obj("PlayScene", cam, false);
        start.FinishScene = Obj("FinishScene", cam);
        start.BeginStuff = Obj("BeginStuff", start.StartScene);
        start.AfterBeginStuff = Obj("AfterBeginStuff", start.StartScene, false);
        start.CountDown_label = Add<Text>("CountDown_label", start.AfterBeginStuff);
        start.Count = 3;
        return start;
    }

    static GameObject Chopping(GameObject scenery)
    {
        // The camera object also holds the game: StartScript and ChoppingMiniGame sit on the same
        // object, so one click on ChoppingMiniGame reaches both components when both have the
        // method.
        StartScript start = CameraObject("ChoppingMiniGame");
        ChoppingMiniGame game = start.gameObject.AddComponent<ChoppingMiniGame>();
        game.KnifeAnim = Add<Animator>("Knife", scenery).gameObject;
        game.CuttingItem = new[] { Obj("CuttingItem0", scenery), Obj("CuttingItem1", scenery), Obj("CuttingItem2", scenery) };
        game.TotalChops_label = Add<Text>("TotalChops_label", start.PlayScene);
        game.Countdown_Label = Add<Text>("Countdown_Label", start.PlayScene);
        game.BubbleChopSpeedFill_Image = Add<Image>("BubbleChopSpeedFill_Image", start.PlayScene);
        game.bubblechopinfo = Add<Animator>("bubblechopinfo", start.PlayScene);
        game.ChopFinish = new AudioClip();
        game.ChoppingEffect = new AudioClip();
        // The chopping test waits 1500 steps, which is 30 s at 0.02 s a step, for the round to
        // finish.
        game.countdown = 30;
        game.KnifePosAmount = 0.5f;
        game.KnifeStartPos = -0.5f;
        // The finish label sits under FinishScene and is given the play scene's chop label as its
        // CopyFromText source.
        CopyText chops = Add<Text>("FinalChops_label", start.FinishScene).gameObject.AddComponent<CopyText>();
        chops.CopyFromText = game.TotalChops_label;
        return start.gameObject;
    }

    static GameObject Frying(GameObject scenery)
    {
        StartScript start = CameraObject("FryingMiniGame");
        Player player = start.gameObject.AddComponent<Player>();
        // Pan is a child of the PanFlip object that holds the Animator; the PanCol tag goes on the
        // child, not on the animated parent.
        player.Pan = Obj("Pan", Add<Animator>("PanFlip", scenery).gameObject);
        player.Pan.tag = "PanCol";
        Add<Collider>("BottomPart", scenery);
        player.OilObj = Add<Collider>("Oil", scenery).gameObject;
        // The holder is inactive, so the steak prefabs under it run no Start or Update and Find
        // cannot reach them; Instantiate copies a root that is itself active and has no parent, so
        // each copy, named Steak(Clone), runs.
        GameObject prefabs = Obj("Prefabs", scenery, false);
        player.SteakPrefabs = new[] { SteakPrefab(prefabs), SteakPrefab(prefabs) };
        // Six materials and six heat values, one per steak side, matching the Sides numbered 0 to
        // 5 in SteakPrefab.
        player.SteakMats = Enumerable.Range(0, 6).Select(i => new Material()).ToArray();
        player.DefColor = new Color(0.8f, 0.3f, 0.3f);
        player.RawSteak_Texture = new Texture();
        player.CookedSteak_Texture = new Texture();
        player.StartPanel = Obj("StartPanel", start.gameObject);
        player.PlayingPanel = Obj("PlayingPanel", start.gameObject);
        player.FinishPanel = Obj("FinishPanel", start.gameObject);
        player.FinishPanel_Box = Obj("FinishPanel_Box", player.FinishPanel);
        player.Timer_Label = Add<Text>("Timer_Label", player.PlayingPanel);
        player.EndlessCount_Label = Add<Text>("EndlessCount_Label", player.PlayingPanel);
        player.Cooked_Label = Add<Text>("Cooked_Label", player.PlayingPanel);
        player.BestTime_Label = Add<Text>("BestTime_Label", player.FinishPanel);
        player.BestEndlessCount_Label = Add<Text>("BestEndlessCount_Label", player.FinishPanel);
        player.Stats_Label = Add<Text>("Stats_Label", player.FinishPanel_Box);
        player.Raw_Label = Add<Text>("Raw_Label", player.FinishPanel_Box);
        player.Good_Label = Add<Text>("Good_Label", player.FinishPanel_Box);
        player.Burned_Label = Add<Text>("Burned_Label", player.FinishPanel_Box);
        player.HishAudio = Add<AudioSource>("HishAudio", scenery);
        player.PanOilAudio = Add<AudioSource>("PanOilAudio", scenery);
        player.Cooked_sfx = new AudioClip();
        player.CookedFinish_sfx = new AudioClip();
        player.OilBubblesParticle = Add<ParticleSystem>("OilBubbles", player.OilObj);
        player.SteakSpawnPos = Obj("SteakSpawnPos", scenery).transform;
        player.CameraPanPos = Obj("CameraPanPos", scenery).transform;
        player.SteakPlate = Obj("SteakPlate", scenery).transform;
        player.CameraPlate = Obj("CameraPlate", scenery).transform;
        player.SteakHeat = new float[6];
        player.AngleLimit = 0.5f;
        // After ten steps of endless play the test reads 19.8, which is 20 minus 10 × 0.02.
        player.EndlessStartTime = 20;

        // The network score, and the two players that a hosting NetworkManager spawns: the host's own, and a client's.
        Network_Man score = Add<Network_Man>("NetworkScore", scenery);
        // On the NetworkBehaviour here these flags are plain settable values, so they hold only
        // what is assigned below.
        score.isServer = true;
        // The score's Text is on the NetworkScore object itself, so the tests read the score label
        // under that name.
        score.EnemyPoints_label = score.gameObject.AddComponent<Text>();
        foreach (bool local in new[] { true, false })
        {
            Network_Player networkPlayer = Add<Network_Player>("Player(Clone)", scenery);
            networkPlayer.isServer = true;
            // Only the first of the two players is local.
            networkPlayer.isLocalPlayer = local;
        }
        return start.gameObject;
    }

    static GameObject SteakPrefab(GameObject holder)
    {
        // The tag SteakObj, the Rigidbody and the ParticleSystem all go on the steak root, and the
        // Steak component gets that same particle system as SteakSteam.
        GameObject steak = Obj("Steak", holder);
        steak.tag = "SteakObj";
        steak.AddComponent<Rigidbody>();
        steak.AddComponent<Steak>().SteakSteam = steak.AddComponent<ParticleSystem>();
        // Six child objects, Side0 to Side5, each with a Sides component whose side number equals
        // its suffix, the names the tests use in touch Side3 OnTriggerEnter BottomPart.
        for (int i = 0; i < 6; i++) Add<Sides>("Side" + i, steak).side = i;
        return steak;
    }
}
