/*
 * Drives the main menu the way a player would: each test begins from a deleted prefs file, types
 * click and key commands through Run, then reads back PlayerPrefs and the objects Game finds by
 * name. Restart checks what survives a relaunch through the saved prefs. Click chains that load a
 * race also carry the tests into the racing scene and back. The small helpers below turn tween
 * state, button colours and the shop component into values one assertion can compare.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    /// <summary>
    /// Reads which way a panel's tween last ran; the assertions expect "forward" for an opening
    /// animation.
    /// </summary>
    static string Played(string name) { return Game.Named(name).GetComponent<DOTweenAnimation>().played; }

    /// <summary>
    /// Joins the normal colours of the tilt, touch and steering buttons in that order, so "green
    /// white white" means tilt is highlighted.
    /// </summary>
    static string Colors()
    {
        return string.Join(" ", new[] { "TiltButton", "TouchButton", "SteeringButton" }.Select(b => Game.Named(b).GetComponent<Button>().colors.normalColor));
    }

    /// <summary>
    /// Gives access to the shop's price tags and button labels, which have no named object of their
    /// own.
    /// </summary>
    static CarSelection Shop() { return Game.Named("CarSelection").GetComponent<CarSelection>(); }

    [Fact]
    public void FirstRunSavesDefaultsAndLaterRunsShowCashAndUnlockedRaces()
    {
        Assert.Equal(1f, PlayerPrefs.GetFloat("VOLUME"));
        Assert.Equal(1, Pref("BUTTON_HANDLE"));
        Assert.Equal("0  $", Text("MenuCash"));
        Assert.True(Shown("Lock2"));
        // With COMPLETED_RACE at 3, the locks for races 2 and 3 hide and the lock for race 4
        // stays, so race n is open when n is at most the completed value.
        PlayerPrefs.SetInt("COMPLETED_RACE", 3);
        PlayerPrefs.SetInt("TOTAL_CASH", 700);
        // The menu applies locks and cash when it starts, so the prefs only show after a restart.
        Restart();
        Assert.False(Shown("Lock2") || Shown("Lock3"));
        Assert.True(Shown("Lock4"));
        Assert.Equal("700  $", Text("MenuCash"));
        Run("click UIManager GaragePanelActive");
        Assert.Equal("700  $", Text("GarageCash"));
    }

    [Fact]
    public void EachPanelShowsAloneWithItsAnimation()
    {
        // These panels must all be hidden while another one is showing; RacePanel is not in the
        // list, so for it the loop only checks that all seven are hidden.
        string[] panels = { "MenuPanel", "GaragePanel", "SettingPanel", "ExitPanel", "TimeAttackPanel", "ExpertZonePanel", "ModePanel" };
        Assert.Equal("forward", Played("PlayButton"));
        // MenuPanelActive comes last so the menu is open when Escape is pressed below.
        foreach (var (method, panel) in new[] { ("GaragePanelActive", "GaragePanel"), ("SettingPanelActive", "SettingPanel"), ("ExitPanelActive", "ExitPanel"), ("TimeRacePanelActive", "TimeAttackPanel"), ("CheckpointRacePanelActive", "ExpertZonePanel"), ("WinningRacePanelActive", "RacePanel"), ("ModePanelActive", "ModePanel"), ("MenuPanelActive", "MenuPanel") })
        {
            Run("click UIManager " + method);
            Assert.True(Shown(panel), panel);
            // Fails if any listed panel other than the current one is shown.
            Assert.DoesNotContain(panels.Where(p => p != panel), Shown);
            if (panel == "SettingPanel") Assert.Equal("forward", Played("SettingsBox"));
            // Time attack and expert zone share one section label and image, and each sets its own
            // text, list tween and sprite.
            if (panel == "TimeAttackPanel") Assert.Equal("Time Attack forward TimeAttack", Text("RaceSection") + " " + Played("TimeAttackList") + " " + Game.Named("RaceSectionImage").GetComponent<Image>().sprite.name);
            if (panel == "ExpertZonePanel") Assert.Equal("Expert Zone forward ExpertZone", Text("RaceSection") + " " + Played("ExpertZoneList") + " " + Game.Named("RaceSectionImage").GetComponent<Image>().sprite.name);
            if (panel == "RacePanel") Assert.Equal("Winning", Text("RaceSection"));
            if (panel == "ModePanel") Assert.Equal("forward", Played("CareerButton"));
        }
        // Escape on the menu opens the exit panel in place of the menu.
        Run("key Escape");
        Assert.True(Shown("ExitPanel"));
        Assert.False(Shown("MenuPanel"));
    }

    [Fact]
    public void ControlModeIsSavedAndHighlightedAgainOnTheNextStart()
    {
        // Tilt saves mode 0 and turns only the first button green.
        Run("click UIManager SettingPanelActive", "click UIManager TiltControlSelection");
        Assert.Equal(0, Pref("BUTTON_HANDLE"));
        Assert.Equal("green white white", Colors());
        // Steering saves mode 2; after the restart the highlight is restored from that pref.
        Run("click UIManager SteeringControlSelection");
        Restart();
        Run("click UIManager SettingPanelActive");
        Assert.Equal(2, Pref("BUTTON_HANDLE"));
        Assert.Equal("white white green", Colors());
        Run("click UIManager ButtonControlSelection");
        Assert.Equal(1, Pref("BUTTON_HANDLE"));
        Assert.Equal("white green white", Colors());
    }

    [Fact]
    public void ShopMovesThePreviewBuysWhatTheCashCoversAndSelectsOwnedCars()
    {
        Run("click UIManager GaragePanelActive");
        Assert.False(Shown("LeftArrow"));
        // The preview starts at car 1 with no left arrow; five presses reach car 6, where the
        // right arrow hides, so the preview holds six cars.
        for (int i = 0; i < 5; i++) Run("click RightArrow RightButtonPressed");
        Assert.False(Shown("RightArrow"));
        Assert.True(Shown("PreviewCar6") && Shown("CarDetails6") && !Shown("PreviewCar5"));
        Run("click LeftArrow LeftButtonPressed");
        Assert.True(Shown("LeftArrow") && Shown("RightArrow") && Shown("PreviewCar5"));

        // With no cash the first click on car 2 buys nothing.
        Run("click CarSelection Car2");
        Assert.Equal(0, Pref("CAR_2"));
        // With 6000 the purchase leaves 1000, so car 2 costs 5000; buying hides its price tag but
        // keeps car 1 selected.
        PlayerPrefs.SetInt("TOTAL_CASH", 6000);
        Run("click CarSelection Car2");
        Assert.Equal(1, Pref("CAR_2"));
        Assert.Equal(1000, Pref("TOTAL_CASH"));
        Assert.False(Shop()._carPriceList[0].activeSelf);
        Assert.Equal(1, Pref("SELECTED_CAR"));
        // Clicking a car already owned selects it and moves on to the mode panel.
        Run("click CarSelection Car2");
        Assert.Equal(2, Pref("SELECTED_CAR"));
        Assert.True(Shown("ModePanel"));
    }

    [Fact]
    public void ChoosingCar5AfterCar6LeavesCar6Reading_Select()
    {
        PlayerPrefs.SetInt("CAR_5", 1);
        PlayerPrefs.SetInt("CAR_6", 1);
        PlayerPrefs.SetInt("SELECTED_CAR", 6);
        // Restart lets the shop read the owned cars and the selection from the prefs.
        Restart();
        Run("click CarSelection Car5");
        Assert.Equal(5, Pref("SELECTED_CAR"));
        // Selecting car 5 changes the label on car 6's button to "Select".
        Assert.Equal("Select", Shop()._buy6Text.text);
    }

    [Fact]
    public void PickedCareerRaceOnAFreshInstallLoadsThatRace()
    {
        // On a fresh install, menu button 7 opens the popup for the 4th race, with its own image
        // and SELECTED_ENV 4.
        Run("click 7 CarrearRaceSelectionFunction");
        Assert.Equal("This is 4th Chase Race", Text("CarrearRaceText"));
        Assert.Equal("CarrearView4", Game.Named("CarrearRaceImage").GetComponent<Image>().sprite.name);
        Assert.Equal(4, Pref("SELECTED_ENV"));
        Run("click CarrearRaceSelection CancelRace");
        Assert.False(Shown("CarrearRacePopUp"));

        // Race 1 is open on a fresh install, and loading it shows only the race-1 waypoints and
        // start point.
        Run("click 1 CarrearRaceSelectionFunction", "click CarrearRaceSelection LoadCarrearRace");
        Assert.Equal("SYVELIN_RACING", Scene());
        Assert.True(Shown("Waypoints1") && Shown("StartEndPoint1") && !Shown("Waypoints2"));
        // The car spawns one unit above the race's spawn point.
        Assert.Equal((Game.Named("SpawnPoint1").transform.position + Vector3.up).ToString(), Game.Named("Player").transform.position.ToString());
        // The clock label pads minutes to two digits and puts two spaces before the colon.
        Assert.Equal("01  : 29", Text("TimeText"));
    }

    [Fact]
    public void NextCareerRaceStaysLockedUntilTheOneBeforeIsFinished()
    {
        // Race 2 is still locked, so loading it leaves the menu scene active.
        Run("click 2 CarrearRaceSelectionFunction", "click CarrearRaceSelection LoadCarrearRace");
        Assert.Equal("MainMenu", Scene());
        // The wait of 3.1 seconds lets the finish sequence complete, and the finish raises
        // COMPLETED_RACE to 2, which opens race 2 at the next load.
        Run("click 1 CarrearRaceSelectionFunction", "click CarrearRaceSelection LoadCarrearRace", "enter Player FinishLine1", "wait 3.1", "click GamePlayUIManager GoToHome");
        Run("click 2 CarrearRaceSelectionFunction", "click CarrearRaceSelection LoadCarrearRace");
        Assert.Equal("SYVELIN_RACING", Scene());
        Assert.True(Shown("Waypoints2"));
    }

    [Fact]
    public void ChaseRacePickedByNumberLoadsItsRaceOnceUnlocked()
    {
        // The chase selector takes the race number as its argument; race 3 shows its popup, but
        // the load is refused while it is locked.
        Run("click ChaseRaceSelection ChaseRaceSelectionFunction 3");
        Assert.Equal("This is 3th Chase Race", Text("ChaseRaceText"));
        Assert.Equal("ChaseView3", Game.Named("ChaseRaceImage").GetComponent<Image>().sprite.name);
        Assert.Equal(4, Pref("SELECTED_ENV"));
        Run("click ChaseRaceSelection LoadChaseRace");
        Assert.Equal("MainMenu", Scene());
        Run("click ChaseRaceSelection CancelRace");
        Assert.False(Shown("ChaseRacePopUp"));

        Run("click ChaseRaceSelection ChaseRaceSelectionFunction 1", "click ChaseRaceSelection LoadChaseRace");
        Assert.Equal("SYVELIN_RACING", Scene());
        Assert.True(Shown("Waypoints1"));
    }

    [Fact]
    public void SoundIsOnByDefaultAndTheToggleFlipsIt()
    {
        var music = Game.Named("SoundManager").GetComponent<AudioSource>();
        Run("click UIManager SettingPanelActive");
        Assert.True(music.isPlaying && Shown("SoundDot"));
        // Each toggle saves SOUND as 0 or 1 and sets the music and the dot to match.
        Run("click SoundManager PlayStopSound");
        Assert.Equal(0, Pref("SOUND"));
        Assert.False(music.isPlaying || Shown("SoundDot"));
        Run("click SoundManager PlayStopSound");
        Assert.Equal(1, Pref("SOUND"));
        Assert.True(music.isPlaying && Shown("SoundDot"));
    }

    [Fact]
    public void WatchedVideoAddsFreeCashAndAnUnfinishedOneNothing()
    {
        // A finished video adds 500 to TOTAL_CASH and refreshes the menu label.
        Run("click UIManager FreeCashWatchVideo");
        Assert.Equal(500, Pref("TOTAL_CASH"));
        Assert.Equal("500  $", Text("MenuCash"));
        // Skipped and failed results pay nothing, so the total stays at 500.
        UnityAds20._UnityAdInstance.HandleShowResult(ShowResult.Skipped);
        UnityAds20._UnityAdInstance.HandleShowResult(ShowResult.Failed);
        Assert.Equal(500, Pref("TOTAL_CASH"));
    }

    [Fact]
    public void LeaderboardOpens()
    {
        Assert.Contains("Google Play: leaderboard YOUR_LEADERBOARD_ID shown", Run("click UIManager WhereIM"));
    }

    [Fact]
    public void UnlockButtonRaisesCompletedRaceUpToTwelve()
    {
        // Each press raises COMPLETED_RACE by one from 1; thirteen presses would reach 14, so the
        // value stops at 12.
        Run("click UIManager DevelopingCompletedChaseRace");
        Assert.Equal(2, Pref("COMPLETED_RACE"));
        for (int i = 0; i < 12; i++) Run("click UIManager DevelopingCompletedChaseRace");
        Assert.Equal(12, Pref("COMPLETED_RACE"));
    }

    [Fact]
    public void ExitQuitsWhenNoAdTakesTheBackPress()
    {
        Run("click UIManager Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RatePrivacyAndMoreGamesOpenTheirAddresses()
    {
        // Each button prints an "open" line with its store or site address.
        var opened = Run("click UIManager RateIt", "click UIManager PrivacyPolicy", "click UIManager MoreGames");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.studio.carracing", opened);
        Assert.Contains("open https://sites.google.com/view/", opened);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=", opened);
    }

    [Fact]
    public void AdManagerIsKeptAcrossScenesStartsOnceAndShowsItsAds()
    {
        // Running no commands collects the lines printed during start-up, including the ad
        // manager's init.
        var printed = Run();
        Race(1);
        // The one-second wait lets the menu scene finish loading.
        printed += Run("click GamePlayUIManager GoToHome", "wait 1");
        Assert.Equal("MainMenu", Scene());
        // After the menu loads a second time there is still only one ad manager root, and its init
        // is printed only once.
        Assert.Single(Engine.Roots(), g => g.name == "StartAppAdManager");
        Assert.Single(printed.Split('\n'), l => l.Contains("StartApp: init"));
        Assert.Contains("interstitial shown", printed);
        Race(1);
        // Restarting a race shows an interstitial as well as going home.
        Assert.Contains("interstitial shown", Run("click GamePlayUIManager RestartAll"));
        Assert.Contains("BOTTOM", Run("click StartAppAdManager ShowStartAppBanner"));
        // The banner goes to the bottom by default and to the top once TopOK is set.
        StartAppAdManager._startAppInstance.TopOK = true;
        Assert.Contains("banner added at TOP", Run("click StartAppAdManager ShowStartAppBanner"));
        Assert.Contains("banner removed at TOP", Run("click StartAppAdManager HideStartAppBanner"));
    }
}
