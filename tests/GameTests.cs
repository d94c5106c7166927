/*
 * Drives the two scenes only through Game.Command strings and the stub frame loop, then checks
 * labels, which objects are active and the stored PlayerPrefs. The constructor reloads the Start
 * scene and clears the prefs before any Start runs, and each wait step advances time by 0.02 s.
 * Pick, Go and Chop wrap the usual sequences of loading a game, waiting out its countdown and
 * chopping once per step. The engine, the scene list and the prefs are all static, so parallel
 * test runs are turned off.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes that example/ builds through the frame loop and typed commands, as the game runs.</summary>
public class GameTests
{
    /// <summary>
    /// Open ends with the step that builds the Start scene but has not yet run any Start, so the
    /// prefs cleared here are the ones the menu reads on the first wait; DeleteAll only resets the
    /// table in memory.
    /// </summary>
    public GameTests()
    {
        Game.Open();
        PlayerPrefs.DeleteAll();
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands) Game.Command(command);
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so an inactive or missing name throws
    /// NullReferenceException here rather than giving null.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string Label(string name) => Get<Text>(name).text;
    /// <summary>
    /// True only while an object of that name is active in the hierarchy, which needs its own flag
    /// and every parent's.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Counts the shown objects among NAME0 to NAME2, the star objects that Game creates inactive.
    /// </summary>
    static int Stars(string name) => Enumerable.Range(0, 3).Count(i => Shown(name + i));
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// 50 steps is 1 s, enough for the load: the first test finds the scene still Start after 40
    /// steps and SampleScene after 50.
    /// </summary>
    static void Pick(int game) => Run($"click GameMainMenu LoadGame {game}", "wait 50");
    /// <summary>
    /// 155 steps, 3.1 s, gets past the countdown: the countdown test sees GO! but no play after 131
    /// steps, and play after 156.
    /// </summary>
    static void Go(string game) => Run($"click {game} Begin", "wait 155");

    static void Chop(int times)
    {
        // Each press is down for the next step only, so one step per press gives separate chops.
        for (int i = 0; i < times; i++) Run("press Submit", "wait 1");
    }

    [Fact]
    public void MenuPickLoadsOnlyThatGameAfterTheLoadAnimation()
    {
        string[] cameras = { "ChoppingMiniGame", "FryingMiniGame" }, sceneries = { "ChoppingScenery", "FryingScenery" };
        for (int game = 0; game < 2; game++)
        {
            Game.Open();
            // After 40 steps, 0.8 s, the scene must still be Start; 10 steps later it must be
            // SampleScene, with only the chosen game's camera and scenery active.
            Run($"click GameMainMenu LoadGame {game}", "wait 40");
            Assert.Equal("Start", Scene);
            Run("wait 10");
            Assert.Equal("SampleScene", Scene);
            Assert.True(Shown(cameras[game]) && Shown(sceneries[game]));
            Assert.False(Shown(cameras[1 - game]) || Shown(sceneries[1 - game]));
        }
    }

    [Fact]
    public void CancelAndButtonChangeToggleTheControlsAndTheChoiceIsReadBack()
    {
        // With the prefs cleared, the first step shows Gyroscope; Cancel and the ButtonChange
        // message each flip the label and store ControllsOption as 1 or 0.
        Run("wait 1");
        Assert.Equal("Gyroscope", Label("Controller_Label"));
        Run("press Cancel", "wait 1");
        Assert.Equal("Analog Stick", Label("Controller_Label"));
        Assert.Equal(1, PlayerPrefs.GetInt("ControllsOption"));
        Run("click GameMainMenu ButtonChange", "wait 1");
        Assert.Equal("Gyroscope", Label("Controller_Label"));
        Assert.Equal(0, PlayerPrefs.GetInt("ControllsOption"));

        // Setting the pref and reopening checks that the stored choice is read back at Start.
        PlayerPrefs.SetInt("ControllsOption", 1);
        Game.Open();
        Run("wait 1");
        Assert.Equal("Analog Stick", Label("Controller_Label"));
    }

    [Fact]
    public void MenuShowsStoredHighScoresWithStarsOrNotSet()
    {
        Run("wait 1");
        Assert.Equal("Not Set", Label("Game_1"));
        Assert.Equal("Not Set", Label("Game_2"));
        // The stored values show as HS: 21 and HS: 45.50, the time with two decimals; 21 cuts
        // light two stars and 45.5 s lights one.
        PlayerPrefs.SetInt("Chopping_High_Score", 21);
        PlayerPrefs.SetFloat("Frying_Best_Time", 45.5f);
        Game.Open();
        Run("wait 1");
        Assert.Equal("HS: 21", Label("Game_1"));
        Assert.Equal("HS: 45.50", Label("Game_2"));
        Assert.Equal(2, Stars("Game_1_Star"));
        Assert.Equal(1, Stars("Game_2_Star"));
    }

    [Fact]
    public void DebugPicLoadsBuildIndexOneWithThatGame()
    {
        // Build index 1 is SampleScene, the second scene Open registers, and the frying game must
        // be the one shown; the load happens at the end of a step, so two steps are run.
        Run("click DebugPic StartGame 1", "wait 2");
        Assert.Equal("SampleScene", Scene);
        Assert.True(Shown("FryingMiniGame") && !Shown("ChoppingMiniGame"));
    }

    [Fact]
    public void BeginCountsDownToGoThenPlaysAndFinishShowsTheFinishScene()
    {
        Pick(0);
        StartScript start = Get<StartScript>("ChoppingMiniGame");
        // One step after Begin the label reads 3; 131 steps in it reads GO! while play has not
        // started, and by step 156 PlayScene is active and StartScene hidden.
        Run("click ChoppingMiniGame Begin", "wait 1");
        Assert.Equal("3", Label("CountDown_label"));
        Run("wait 130");
        Assert.Equal("GO!", Label("CountDown_label"));
        Assert.False(start.StartGame || Shown("PlayScene"));
        Run("wait 25");
        Assert.True(start.StartGame && Shown("PlayScene") && !Shown("StartScene"));
        // FinishB is set directly rather than through play; one step later FinishScene must have
        // replaced PlayScene.
        start.FinishB = true;
        Run("wait 1");
        Assert.True(Shown("FinishScene") && !Shown("PlayScene"));
    }

    [Fact]
    public void ChoppingCutsOnlyAfterGoAndKeepsTheBestCountThenCancelQuits()
    {
        Pick(0);
        ChoppingMiniGame game = Get<ChoppingMiniGame>("ChoppingMiniGame");
        // A chop before Go must leave CuttingPart at 0.
        Chop(1);
        Assert.Equal(0, game.CuttingPart);
        Go("ChoppingMiniGame");
        // After Go, two chops must leave only CuttingItem2 shown; two more must count one cut and
        // show CuttingItem1 again.
        Chop(2);
        Assert.True(Shown("CuttingItem2") && !Shown("CuttingItem0") && !Shown("CuttingItem1"));
        Chop(2);
        Assert.Equal(1, game.Cuts);
        Assert.True(Shown("CuttingItem1"));

        // 1500 steps cover the 30 s countdown that Game sets; the single cut must then be saved as
        // the high score.
        Run("wait 1500");
        Assert.True(game.finish);
        Assert.Equal(1, PlayerPrefs.GetInt("Chopping_High_Score"));
        // A higher score stored after the finish must survive the next step, so the finished game
        // must not write its count over it again.
        PlayerPrefs.SetInt("Chopping_High_Score", 5);
        Run("wait 1");
        Assert.Equal(5, PlayerPrefs.GetInt("Chopping_High_Score"));

        Run("press Cancel", "wait 50");
        Assert.Equal("Start", Scene);
    }

    [Fact]
    public void TimedFryingHeatsTheSideOnThePanFinishesWhenAllSixAreCookedAndRestarts()
    {
        Pick(1);
        Player player = Get<Player>("FryingMiniGame");
        Go("FryingMiniGame");
        Assert.True(Shown("Steak(Clone)"));
        // The steak is first put in collision with the Pan; side 0 on the bottom part must then
        // gain heat over 50 steps, 1 s.
        Run("touch Steak(Clone) OnCollisionStay Pan", "touch Side0 OnTriggerEnter BottomPart", "wait 50");
        float dry = player.SteakHeat[0];
        Assert.True(dry > 0);
        // With side 1 down and the steak in the oil, its heat after the same 50 steps must be
        // under half of side 0's dry heat.
        Run("touch Side1 OnTriggerEnter BottomPart", "touch Steak(Clone) OnTriggerStay Oil", "wait 50");
        Assert.Equal(1, player.SteakSide);
        Assert.True(player.SteakHeat[1] < dry / 2);

        // Out of the oil, each side in turn gets 120 steps, 2.4 s, on the pan; after all six the
        // game must finish as Perfect, with six good sides and its timer saved as the best time.
        Run("touch Steak(Clone) OnTriggerExit Oil");
        for (int side = 0; side < 6; side++) Run($"touch Side{side} OnTriggerEnter BottomPart", "wait 120");
        Assert.True(player.Finish);
        Assert.Equal("Perfect!", Label("Stats_Label"));
        Assert.Equal("6", Label("Good_Label"));
        Assert.Equal(player.Timer, PlayerPrefs.GetFloat("Frying_Best_Time"));

        // RestartButton reloads SampleScene, so the Player is looked up again and the new one is
        // not finished.
        Run("click FryingMiniGame RestartButton", "wait 50");
        Assert.Equal("SampleScene", Scene);
        Assert.False(Get<Player>("FryingMiniGame").Finish);
    }

    [Fact]
    public void EndlessFryingAddsTimeForEachCookedSteakAndSavesTheCountAtTimeOut()
    {
        Pick(1);
        Player player = Get<Player>("FryingMiniGame");
        Go("FryingMiniGame");
        // StartButton 0 starts endless mode; ten steps later the timer must read about 19.8, the
        // 20 s EndlessStartTime minus 10 × 0.02 s.
        Run("click FryingMiniGame StartButton 0", "wait 10");
        Assert.InRange(player.Timer, 19.7f, 19.9f);
        // Two sides of 120 steps each, 4.8 s in all, cook one steak, yet the timer must end near
        // 22, above its earlier 19.8, so time was added for that steak.
        Run("touch Steak(Clone) OnCollisionStay Pan", "touch Side3 OnTriggerEnter BottomPart", "wait 120");
        Run("touch Side4 OnTriggerEnter BottomPart", "wait 120");
        Assert.Equal(1, player.EndlessCount);
        Assert.InRange(player.Timer, 21.9f, 22.1f);

        // 1200 steps, 24 s, let the timer run out; the count of one must then be stored.
        Run("wait 1200");
        Assert.True(player.Finish);
        Assert.Equal(1, PlayerPrefs.GetInt("Frying_Best_Endless_Count"));
    }

    [Fact]
    public void NextGameGoesFromChoppingToFryingAndQuitReturnsToTheMenu()
    {
        Pick(0);
        // NextGame must switch from chopping to frying within one step, and Quit must return to
        // Start within 50 steps.
        Run("click MiniGameManager NextGame", "wait 1");
        Assert.True(Shown("FryingMiniGame") && Shown("FryingScenery"));
        Assert.False(Shown("ChoppingMiniGame") || Shown("ChoppingScenery"));
        Run("click MiniGameManager Quit", "wait 50");
        Assert.Equal("Start", Scene);
    }

    [Fact]
    public void NetworkLabelShowsEachPlayersOwnEndlessCount()
    {
        Pick(1);
        // The Player's count is set directly; after two steps the score label must show it as p1.
        Get<Player>("FryingMiniGame").EndlessCount = 2;
        Run("wait 2");
        Assert.Equal("p1 2 vs p2 0", Label("NetworkScore"));
        // CmdScore is called directly on the second player, and the NetworkBehaviour here runs it
        // where it is called; one step later the label must show 5 for p2.
        Get<Network_Player>("Net_Player_2").CmdScore(5);
        Run("wait 1");
        Assert.Equal("p1 2 vs p2 5", Label("NetworkScore"));
    }

    [Fact]
    public void FocusIsSetAtStartAndBroughtBackAndCopyTextCopiesTheChops()
    {
        // After the first step PlayButton must be selected; clearing the selection and stepping
        // again must bring it back.
        Run("wait 1");
        GameObject button = GameObject.Find("PlayButton");
        Assert.Same(button, EventSystem.current.currentSelectedGameObject);
        EventSystem.current.SetSelectedGameObject(null);
        Run("wait 1");
        Assert.Same(button, EventSystem.current.currentSelectedGameObject);

        Pick(0);
        Go("ChoppingMiniGame");
        // Three chops and a countdown forced to 0 end the round; the finish label must then show
        // 1, copied from the play label.
        Chop(3);
        Get<ChoppingMiniGame>("ChoppingMiniGame").countdown = 0;
        Run("wait 3");
        Assert.Equal("1", Label("FinalChops_label"));
    }

    [Fact]
    public void FinishVerdictsFollowTheCountsOfRawGoodAndBurnedSides()
    {
        // Each case replaces the six side heats and presses Done, then reads the verdict: all six
        // at 0.7 gives RIP!, three at 0.7 gives Burned!, five at 0.1 gives Raw!, and all six at
        // 0.3 gives Perfect!.
        var cases = new (string verdict, float[] heat)[]
        {
            ("Burned!", new[] { 0.7f, 0.7f, 0.7f, 0.3f, 0.3f, 0.3f }),
            ("Raw!", new[] { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.3f }),
            ("Good!", new[] { 0.55f, 0.3f, 0.3f, 0.3f, 0.3f, 0.1f }),
            ("Perfect!", new[] { 0.3f, 0.3f, 0.3f, 0.3f, 0.3f, 0.3f }),
            ("RIP!", new[] { 0.7f, 0.7f, 0.7f, 0.7f, 0.7f, 0.7f }),
        };
        foreach (var (verdict, heat) in cases)
        {
            // Reopening rebuilds the menu, so each case starts fresh from the menu.
            Game.Open();
            Pick(1);
            Go("FryingMiniGame");
            Get<Player>("FryingMiniGame").SteakHeat = heat;
            Run("click FryingMiniGame DoneButton", "wait 1");
            Assert.Equal(verdict, Label("Stats_Label"));
        }
    }

    [Fact]
    public void StarsLightAtTheirEdges()
    {
        // Each pair sits on one side of a star edge: more than 10, 20 and 50 cuts, and less than
        // 50, 40 and 25 seconds, light one, two and three stars.
        foreach (var (cuts, seconds, stars) in new[] { (10, 50f, 0), (11, 49.9f, 1), (20, 40f, 1), (21, 39.9f, 2), (50, 25f, 2), (51, 24.9f, 3) })
        {
            PlayerPrefs.SetInt("Chopping_High_Score", cuts);
            PlayerPrefs.SetFloat("Frying_Best_Time", seconds);
            Game.Open();
            Run("wait 1");
            Assert.Equal(stars, Stars("Game_1_Star"));
            Assert.Equal(stars, Stars("Game_2_Star"));
        }
    }

    [Fact]
    public void TiltBeyondTheAngleLimitIsLeftOut()
    {
        Run("tilt 0 0 0");
        Pick(1);
        Player player = Get<Player>("FryingMiniGame");
        Run("tilt 0.3 0.2 0", "wait 1");
        Assert.Equal((0.3f, 0.2f), (player.GyroScopeAngle.x, player.GyroScopeAngle.y));
        // With AngleLimit 0.5 from Game, x at 0.9 is out of range and keeps its last value of 0.3,
        // while y at -0.4 is taken; each axis is checked on its own.
        Run("tilt 0.9 -0.4 0", "wait 1");
        Assert.Equal((0.3f, -0.4f), (player.GyroScopeAngle.x, player.GyroScopeAngle.y));
    }

    [Fact]
    public void ChopSpeedFillsWithFastChopsAndEasesBack()
    {
        Pick(0);
        Go("ChoppingMiniGame");
        Image fill = Get<Image>("BubbleChopSpeedFill_Image");
        // The fill starts empty in play; five chops must raise it to about 0.2, and 300 steps, 6
        // s, without chops must bring it back near 0.
        Assert.Equal(0, fill.fillAmount);
        Chop(5);
        Assert.InRange(fill.fillAmount, 0.15f, 0.25f);
        Run("wait 300");
        Assert.InRange(fill.fillAmount, 0, 0.01f);
    }
}
