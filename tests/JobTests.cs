/*
 * Plays the menu and game scenes through Engine, mostly with typed commands, and checks what they
 * leave behind: panel positions, button sprites, active object names, scores, game states and
 * saved PlayerPrefs. Every test starts from empty prefs. StartLevel reaches a level the way a
 * player does, by saving a finished-level count and then choosing the level in the menu, so Run
 * builds the game scene. ParkAll parks the car of each active spot, which lets a test stop one car
 * short of a win.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each job of the menu and the game, played through the scenes that the console program builds.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        // PlayerPrefs is static; DeleteAll replaces its in-memory table, so the saved file is not
        // read back and earlier tests' values are gone.
        PlayerPrefs.DeleteAll();
    }

    static void StartLevel(int level, int ended)
    {
        // Saved before the menu loads so that its Start sees it; callers pass level - 1, which
        // makes the chosen level the next open one.
        PlayerPrefs.SetInt("LevelEnded", ended);
        Engine.Load("menu");
        // When the level is open, this Run ends with the game scene built and Engine.Game set.
        Engine.Run("level " + level);
    }

    /// <summary>
    /// Parks a car in every active spot, the last one only when all is true.
    /// </summary>
    static void ParkAll(bool all)
    {
        // Chosen by each spot's activeSelf; car i is the one that parks in spot i.
        int[] open = Enumerable.Range(0, Engine.Spots.Length).Where(i => Engine.Spots[i].activeSelf).ToArray();
        // SkipLast(1) leaves the highest-numbered active spot empty.
        foreach (int car in all ? open : open.SkipLast(1))
        {
            Engine.Run("park " + car);
        }
    }

    [Fact]
    public void MenuOpensOnTheMainPanelOrOnTheLevelListAskedFor()
    {
        Engine.Load("menu");
        Assert.Equal(Vector2.zero, Engine.Menu.MainMenu.anchoredPosition);
        Assert.NotEqual(Vector2.zero, Engine.Menu.LevelMenu.anchoredPosition);

        // Asks the menu to open on the level list; the test expects the value to be reset to 0
        // once used.
        PlayerPrefs.SetInt("param_level", 1);
        Engine.Load("menu");
        Assert.Equal(Vector2.zero, Engine.Menu.LevelMenu.anchoredPosition);
        Assert.NotEqual(Vector2.zero, Engine.Menu.MainMenu.anchoredPosition);
        Assert.Equal(0, PlayerPrefs.GetInt("param_level"));
    }

    [Fact]
    public void LevelButtonsShowSavedStarsTheNextLevelAndLockedLevels()
    {
        // LevelEnded 3 opens levels 1 to 4. Level 1 shows its 3 stars, level 3's saved 7 is
        // expected to leave the none sprite, levels 2 and 4 show stars0, and level 5 is locked.
        PlayerPrefs.SetInt("LevelEnded", 3);
        PlayerPrefs.SetInt("lvl1", 3);
        PlayerPrefs.SetInt("lvl3", 7);
        Engine.Load("menu");

        Assert.Equal(new[] { "stars3", "stars0", "none", "stars0", "locked" }, Enumerable.Range(0, 5).Select(Engine.LevelButton));
        // A locked button's child Image is expected to show index 4 of Menu.star, and its Text is
        // disabled while an open button's Text stays enabled.
        Assert.Equal("locked", Engine.Menu.lvlButton[4].transform.Find("Image").GetComponent<Image>().sprite.name);
        Assert.False(Engine.Menu.lvlButton[4].transform.Find("Text").GetComponent<Text>().enabled);
        Assert.True(Engine.Menu.lvlButton[3].transform.Find("Text").GetComponent<Text>().enabled);

        // Lowering LevelMax and resending Start locks level 3, even though LevelEnded still opens
        // it.
        Engine.Menu.playerInfo.LevelMax = 2;
        Engine.Menu.gameObject.SendMessage("Start");
        Assert.Equal("locked", Engine.LevelButton(2));
    }

    [Fact]
    public void OnlyAnOpenLevelStartsAndItIsSaved()
    {
        Engine.Load("menu");
        // Run accepts 2 as a button number, but with nothing finished the menu is expected to
        // refuse it, so the menu scene stays.
        Engine.Run("level 2");
        Assert.NotNull(Engine.Menu);
        Assert.False(PlayerPrefs.HasKey("LevelCurrent"));

        // Kept because loading the game sets Engine.Menu to null, yet the old menu's loading text
        // is checked after the switch.
        MenuManager menu = Engine.Menu;
        Engine.Run("level 1");
        Assert.True(menu.textLoading.GetComponent<Text>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCurrent"));
        Assert.Equal(1, Engine.Game.playerInfo.LevelCurrent);
    }

    [Fact]
    public void NoLevelPastLevelMaxStarts()
    {
        PlayerPrefs.SetInt("LevelEnded", 8);
        Engine.Load("menu");
        // Called directly because Run rejects 9 before the menu sees it, since there are only
        // eight buttons.
        Engine.Menu.LoadLevel(9);
        Assert.Null(Application.levelToLoad);
        Assert.False(PlayerPrefs.HasKey("LevelCurrent"));
    }

    [Theory]
    [InlineData(1, "screenGame Gate1 Tut1 Aircraftpoint1 CarButton1")]
    [InlineData(2, "screenGame Gate1 Tut2 Aircraftpoint0 Aircraftpoint1 Aircraftpoint2 CarButton0 CarButton1 CarButton2")]
    [InlineData(4, "screenGame Gate1 Tut2 Aircraftpoint0 Aircraftpoint1 Aircraftpoint2 CarButton0 CarButton1 CarButton2")]
    [InlineData(3, "screenGame Gate1 Gate2 Tut3 Aircraftpoint0 Aircraftpoint1 Aircraftpoint2 Aircraftpoint3 Aircraftpoint4 Aircraftpoint5 Aircraftpoint6 Aircraftpoint7 CarButton0 CarButton1 CarButton2")]
    [InlineData(5, "screenGame Gate1 Gate2 Tut3 Aircraftpoint0 Aircraftpoint1 Aircraftpoint2 Aircraftpoint3 Aircraftpoint4 Aircraftpoint5 Aircraftpoint6 Aircraftpoint7 CarButton0 CarButton1 CarButton2")]
    [InlineData(6, "screenGame Gate1 Gate2 Tut3 Aircraftpoint0 Aircraftpoint1 Aircraftpoint2 Aircraftpoint3 Aircraftpoint4 Aircraftpoint5 Aircraftpoint6 Aircraftpoint7 CarButton0 CarButton1 CarButton2")]
    [InlineData(7, "screenGame Gate1 Gate2 Gate3 Tut3 Aircraftpoint0 Aircraftpoint1 Aircraftpoint2 Aircraftpoint3 Aircraftpoint4 Aircraftpoint5 Aircraftpoint6 Aircraftpoint7 Aircraftpoint8 Aircraftpoint9 Aircraftpoint10 Aircraftpoint11 Aircraftpoint12 CarButton0 CarButton1 CarButton2")]
    public void EachLevelOpensItsGroupsGatesSpotsButtonsAndTutorial(int level, string active)
    {
        // Level 1 opens one spot and one button; levels 2 and 4 open the first group; levels 3, 5
        // and 6 open two groups with Gate2; level 7 opens all three groups with Gate3.
        StartLevel(level, level - 1);
        Assert.Equal(active, Engine.Active());
    }

    [Fact]
    public void AStoppedCarInItsSpotScoresOnceAndAMovingOneNot()
    {
        StartLevel(1, 0);
        // Read before spot 1 is moved to (500, 0, 0).
        Vector3 start = Engine.Spots[1].transform.position;
        Engine.Spots[1].transform.position = new Vector3(500, 0, 0);
        // roll gives speed 1, so the car is in its spot but moving, and it must score nothing.
        Engine.Run("roll 1");
        Assert.Equal(0, Engine.Airport.WinPoints);
        GameObject arrow = Engine.Cars[1].transform.Find("Arrow1").gameObject;
        // The arrow is expected to face spot 1's original place; for an arrow at the origin that
        // is (10, 0, 20) normalized, about (0.447, 0, 0.894).
        Assert.Equal((start - arrow.transform.position).normalized, arrow.transform.forward);

        // Trigger is called directly, so no Update frame runs between the calls; two stopped
        // triggers must add only one point.
        Engine.Trigger(1, 0);
        Engine.Trigger(1, 0);
        Assert.Equal(1, Engine.Airport.WinPoints);
        Assert.False(Engine.Cars[1].GetComponent<RCCCarControllerV2>().enabled);
        Assert.False(Engine.Cars[1].transform.Find("RCam1").gameObject.activeSelf);
        Assert.True(Engine.HeadCam.activeSelf);
        Assert.False(arrow.activeSelf);
        Assert.False(Engine.Cars[1].transform.Find("Canvas1").gameObject.activeSelf);
        Assert.False(Engine.Airport.CarsBTN1[1].activeSelf);
        Assert.True(Engine.Airport.Gate2.activeSelf && Engine.Airport.Gate3.activeSelf);
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 3)]
    [InlineData(4, 3)]
    [InlineData(3, 8)]
    [InlineData(5, 8)]
    [InlineData(6, 8)]
    [InlineData(7, 13)]
    public void ReachingTheGroupsTargetWinsAndRaisesTheProgress(int level, int target)
    {
        StartLevel(level, level - 1);
        // With all but one car parked, the score is short of the target and the game stays in
        // Play.
        ParkAll(false);
        Assert.Equal(GameManager.GameState.Play, Engine.Game.gameState);

        ParkAll(true);
        // The target is the spot count of the open groups: 1, 3, 3 + 5 = 8, or 3 + 5 + 5 = 13.
        Assert.Equal(target, Engine.Airport.WinPoints);
        Assert.Equal(GameManager.GameState.Win, Engine.Game.gameState);
        Assert.True(Engine.Game.screenWin.activeSelf);
        Assert.False(Engine.Game.screenGame.activeSelf);
        // A plain win like this is expected to earn zero stars, saved as lvl N = 0, and LevelEnded
        // becomes the level just played.
        Assert.Equal("stars0", Engine.Game.screenWin.transform.Find("Image").GetComponent<Image>().sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("lvl" + level));
        Assert.Equal(level, Engine.Game.playerInfo.LevelEnded);
        Assert.Equal(target >= 8, Engine.Airport.Gate2.activeSelf);
        Assert.Equal(target >= 13, Engine.Airport.Gate3.activeSelf);
    }

    [Fact]
    public void AWinKeepsHigherSavedStarsAndAHigherLevelEnded()
    {
        // A saved 2 beats this zero-star win and LevelEnded 4 beats level 1, so both values are
        // expected to stay.
        PlayerPrefs.SetInt("lvl1", 2);
        StartLevel(1, 4);
        ParkAll(true);
        Assert.Equal(2, PlayerPrefs.GetInt("lvl1"));
        Assert.Equal(4, Engine.Game.playerInfo.LevelEnded);

        StartLevel(1, 4);
        // A star count of 9 is expected to save as 3 and show stars3, the last of the game's four
        // star sprites.
        Engine.Game.playerInfo.Star = 9;
        ParkAll(true);
        Assert.Equal(3, PlayerPrefs.GetInt("lvl1"));
        Assert.Equal("stars3", Engine.Game.screenWin.transform.Find("Image").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void LosingShowsTheLoseScreen()
    {
        StartLevel(1, 0);
        Engine.Run("lose");
        Assert.Equal(GameManager.GameState.Lose, Engine.Game.gameState);
        Assert.True(Engine.Game.screenLose.activeSelf);
        Assert.False(Engine.Game.screenGame.activeSelf);
    }

    [Theory]
    [InlineData("restart", "game")]
    [InlineData("menu", "main")]
    [InlineData("list", "list")]
    public void LeavingTheLevelSavesTheProgressAndLoadsTheRightScene(string command, string opens)
    {
        StartLevel(1, 0);
        ParkAll(true);
        // Pausing stops time, and each way out is expected to set the time scale back to 1.
        Engine.Run("state Pause");
        // restart reloads the game in Play, menu opens the main panel and list opens the level
        // list; in the menu, level 2 now shows stars0 rather than locked.
        Engine.Run(command);

        Assert.Equal(1, PlayerPrefs.GetInt("LevelEnded"));
        Assert.Equal(1, Time.timeScale);
        if (opens == "game")
        {
            Assert.Equal(1, Engine.Game.playerInfo.LevelEnded);
            Assert.Equal(GameManager.GameState.Play, Engine.Game.gameState);
        }
        else
        {
            Assert.Equal(opens == "main", Engine.Menu.MainMenu.anchoredPosition == Vector2.zero);
            Assert.Equal(opens == "list", Engine.Menu.LevelMenu.anchoredPosition == Vector2.zero);
            Assert.Equal("stars0", Engine.LevelButton(1));
        }
    }

    [Fact]
    public void TheGamesAddressIsOpened()
    {
        StartLevel(1, 0);
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Output is captured to read the printed address, then restored before the assertion so
        // that a failure leaves the console as it was.
        Console.SetOut(output);
        Engine.Run("url");
        Console.SetOut(console);
        Assert.Contains("Open URL: " + Engine.Game.gameURL, output.ToString());
    }
}
