/*
 * Drives the main menu from a fresh run: its defaults, the setup panel's dice, pawn and seat
 * choices, starting or continuing a match, sound, links, the house ad and the background. Choices
 * that must outlive a run are checked by starting again with the PlayerPrefs file the first
 * Game.Start returned.
 */
using System;
using Gameplay;
using MainMenu;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MenuStartReadsTheDefaultsCountsThePlayAndEscapeLeavesTheSetupPanel()
    {
        Game.Start();
        // A fresh PlayerPrefs file gives two dice, four pawns and one user seat against three CPU
        // seats, and counts this as the first play.
        Assert.Equal(2, GameData.Instance.NumberOfDice);
        Assert.Equal(4, GameData.Instance.NumberOfPawn);
        Assert.Equal(new[] { StartSpaceStatus.User, StartSpaceStatus.CPU, StartSpaceStatus.CPU, StartSpaceStatus.CPU }, GameData.Instance.startSpacesStatus);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(1, PlayerPrefs.GetInt("KEY_PLAY_COUNT"));
        Assert.Contains("[analytics] view SCENE_MAINMENU", Game.Output.ToString());

        // Two Escapes after opening the setup panel take the menu back to its first group, and the
        // last line written is the top banner shown again.
        string said = Game.Do("click NewGame", "key Escape", "key Escape");
        Assert.True(Game.Obj("Group1").activeSelf);
        Assert.Null(Game.Obj("Group2"));
        Assert.EndsWith("banner 1 shown at UpperCenter", said.Trim());
    }

    [Fact]
    public void NewGameOpensTheSetupPanelAndHidesTheBanner()
    {
        Game.Start();
        // Cleared first, so the assertion below shows that the click sets it.
        GameData.Instance.IsNewGame = false;
        string said = Game.Do("click NewGame");
        Assert.True(Game.Obj("Group2").activeSelf);
        Assert.False(CanvasController.Instance.group1.activeSelf);
        Assert.Contains("banner 1 hidden", said);
        Assert.True(GameData.Instance.IsNewGame);
    }

    /// <summary>
    /// An option counts as marked when its first child object is active.
    /// </summary>
    static bool Marked(string name) { return Game.Obj(name).transform.GetChild(0).gameObject.activeSelf; }

    [Fact]
    public void DiceCountIsKeptAndMarkedWhenThePanelOpensAgain()
    {
        string prefs = Game.Start();
        Game.Do("click NewGame", "wait 0.02");
        // Two dice is the default, so Dice2 starts marked.
        Assert.True(Marked("Dice2"));
        Game.Do("click Dice1");
        Assert.Equal(1, GameData.Instance.NumberOfDice);
        Assert.True(Marked("Dice1"));
        Assert.False(Marked("Dice2"));

        // A new run on the same PlayerPrefs file keeps one die and marks it.
        Game.Start(prefs);
        Game.Do("click NewGame", "wait 0.02");
        Assert.Equal(1, GameData.Instance.NumberOfDice);
        Assert.True(Marked("Dice1"));
        Assert.False(Marked("Dice2"));
    }

    [Fact]
    public void PawnCountIsKeptAndMarked()
    {
        string prefs = Game.Start();
        Game.Do("click NewGame", "click Pawn3");
        Assert.True(Marked("Pawn3"));
        Assert.False(Marked("Pawn4"));

        Game.Start(prefs);
        Game.Do("click NewGame", "wait 0.02");
        Assert.Equal(3, GameData.Instance.NumberOfPawn);
        Assert.True(Marked("Pawn3"));
    }

    /// <summary>
    /// Reads the status held by the named seat's controller.
    /// </summary>
    static StartSpaceStatus Seat(string name) { return Game.Get<SelectStartSpaceStatusController>(name).startSpaceStatus; }

    [Fact]
    public void SeatsCycleWithAtMostTwoNoneAndAreKept()
    {
        string prefs = Game.Start();
        // Green starts as CPU; one click makes it a user seat and lights the second UserOn object.
        Game.Do("click NewGame", "click Green");
        Assert.Equal(StartSpaceStatus.User, Seat("Green"));
        Assert.True(Game.Obj("UserOn", 1).activeSelf);
        // A second click makes Green None, and two clicks take Red from CPU through User to None;
        // a None seat shows neither of its first two children.
        Game.Do("click Green", "click Red", "click Red");
        Assert.Equal(StartSpaceStatus.None, Seat("Green"));
        Assert.Equal(StartSpaceStatus.None, Seat("Red"));
        Assert.False(Marked("Red") || Game.Obj("Red").transform.GetChild(1).gameObject.activeSelf);

        // With two seats already None, Yellow goes from CPU to User and back to CPU, skipping
        // None, and Blue below goes from User straight to CPU.
        Game.Do("click Yellow", "click Yellow");
        Assert.Equal(StartSpaceStatus.CPU, Seat("Yellow"));
        Assert.Equal(StartSpaceStatus.User, Seat("Blue"));
        Game.Do("click Blue");
        Assert.Equal(StartSpaceStatus.CPU, Seat("Blue"));

        Game.Start(prefs);
        // The next run reads the seats back as CPU, None, None, CPU.
        Assert.Equal(new[] { StartSpaceStatus.CPU, StartSpaceStatus.None, StartSpaceStatus.None, StartSpaceStatus.CPU }, GameData.Instance.startSpacesStatus);
    }

    [Fact]
    public void StartGameShowsLoadingAndLoadsGameplayWithTheBottomBanner()
    {
        Game.Start();
        // Two pawns on four seats give 2 × 4 = 8 pawns.
        string said = Game.Do("click NewGame", "click Pawn2");
        Assert.Null(Game.Obj("Loading"));
        said = Game.Do("click StartGame");
        Assert.Contains("banner 1 shown at LowerCenter", said);
        Assert.NotNull(Game.Obj("GameplayManager"));
        Assert.Null(Game.Obj("MainMenuManager"));
        Game.Do("wait 0.1");
        Assert.Equal(8, PawnManager.Instance.pawns.Count);
    }

    [Fact]
    public void ContinueShowsOnlyWithASavedGameAndLoadsIt()
    {
        string prefs = Game.Start();
        // Continue is absent without a saved game; starting a match and waiting is enough to save
        // one.
        Assert.Null(Game.Obj("Continue"));
        Game.Do("click NewGame", "click StartGame", "wait 2");

        Game.Start(prefs);
        Game.Do("click Continue");
        Assert.False(GameData.Instance.IsNewGame);
        Assert.NotNull(Game.Obj("GameplayManager"));
    }

    [Fact]
    public void SoundSwitchesInTheMenuAndInTheGameAndIsKept()
    {
        string prefs = Game.Start();
        // Taken before the switch, so the same source is checked once sound is off.
        AudioSource click = UISoundManager.Instance.click;
        Game.Do("click Sound");
        Assert.False(Config.Instance.IsSoundOn);
        Assert.True(Game.Obj("SoundOff").activeSelf);
        Assert.Null(Game.Obj("SoundOn"));
        Assert.Equal(Color.gray, Game.Get<Image>("Sound").color);
        click.Stop();
        Game.Do("click Rate");
        Assert.False(click.isPlaying);

        Game.Start(prefs);
        Assert.False(Config.Instance.IsSoundOn);
        // In the match the dice roll, but their sound stays silent.
        Game.Do("click NewGame", "click StartGame", "wait 5");
        Assert.True(DiceManager.Instance.dicesAreDiccing);
        Assert.False(GameplaySound.Instance.dice.isPlaying);
        Game.Do("click Setting", "wait 0.02");
        Assert.False(Marked("SoundSetting"));
        // Turning sound on in the match settings stores 1 under the sound key, and closing then
        // plays the click.
        Game.Do("click SoundSetting");
        Assert.True(Config.Instance.IsSoundOn);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Game.Do("click SettingClose");
        Assert.True(UISoundManager.Instance.click.isPlaying);
    }

    [Fact]
    public void LinksOpenTheStorePagesAndFacebookFallsBackToTheWebPage()
    {
        Game.Start();
        Assert.Contains("OpenURL: market://details?id=com.example.ludo", Game.Do("click Rate"));
        Assert.Contains("OpenURL: market://details?id=com.example.towerdefense", Game.Do("click MoreGames"));
        // Facebook first opens the app link; the web page follows only after a further wait.
        string said = Game.Do("click Facebook", "wait 0.3");
        Assert.Contains("OpenURL: fb://page/", said);
        Assert.DoesNotContain("http://facebook.com", said);
        Assert.Contains("OpenURL: http://facebook.com/", Game.Do("wait 0.3"));
    }

    [Fact]
    public void HouseAdIsOfferedOncePerRunUntilTapped()
    {
        string prefs = Game.Start();
        // The house ad shows at the first menu of a run; once closed, a match and a return to the
        // menu do not bring it back.
        Assert.True(Game.Obj("AdsPanel").activeSelf);
        Game.Do("click AdsClose");
        Assert.Null(Game.Obj("AdsPanel"));
        Game.Do("click NewGame", "click StartGame", "wait 1", "click Back", "click Quit", "wait 0.1");
        Assert.Null(Game.Obj("AdsPanel"));

        Game.Start(prefs);
        // A new run offers it again; tapping it opens its store page and removes the panel and the
        // blur, and later runs no longer offer it.
        Assert.Contains("OpenURL: market://details?id=com.example.house", Game.Do("click AdsPanel"));
        Assert.Null(Game.Obj("AdsPanel"));
        Assert.Null(Game.Obj("Blur"));

        Game.Start(prefs);
        Assert.Null(Game.Obj("AdsPanel"));
    }

    [Fact]
    public void MenuBackgroundFollowsTheLocalHour()
    {
        Game.Start();
        // Hours 19 to 23 and 0 to 5 give night, hours 6 to 18 day; for example 18 gives day and 19
        // night.
        int hour = DateTime.Now.Hour;
        Assert.Equal(hour > 18 || hour < 6 ? "night" : "day", Game.Get<Image>("Background").sprite.name);
    }
}
