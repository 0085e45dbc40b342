/*
 * Plays races by unlocking them in the prefs and loading them from the career menu. Each test then
 * enters triggers, reports collisions, presses keys and advances game time with wait. Checks read
 * the clock text, the prefs, static fields on gameplay classes and which panels show. Since wait
 * moves time by exact amounts, delayed panels, countdowns and hit cooldowns can be checked at
 * precise offsets.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
    /// <summary>
    /// A car becomes kinematic once the race stops it after a finish or a failure.
    /// </summary>
    static bool Kinematic(string name) { return Game.Named(name).GetComponent<Rigidbody>().isKinematic; }
    /// <summary>
    /// Reads the timer's own text field, which uses the "00  : 19" form until the time runs out.
    /// </summary>
    static string Clock() { return Game.Named("LevelTimerAndReward").GetComponent<LevelTimerAndReward>()._showLeftTimeTxt.text; }

    [Fact]
    public void TrackShowsTheSelectedRaceWithItsSkyTexturesAndCheckpoints()
    {
        // Race 7 shows only its own waypoints, start point and checkpoint, with the fourth skybox.
        Race(7, 7);
        Assert.True(Shown("Waypoints7") && Shown("StartEndPoint7") && Shown("CheckPoint7"));
        Assert.False(Shown("Waypoints1"));
        Assert.Equal("Skybox4", RenderSettings.skybox.name);
        // Scenery is marked static and batched when a race loads.
        Assert.True(Game.Named("Tree").isStatic && Game.Named("Rock").GetComponent<MeshRenderer>().isPartOfStaticBatch);
        Run("click GamePlayUIManager GoToHome");
        // Race 2 uses the autumn road and mountain textures, and race 1 the snow ones with the
        // first skybox.
        Race(2, 7);
        Assert.Equal("RoadAutumn MountainAutumn", Scenes.Road.mainTexture.name + " " + Scenes.Mountain.mainTexture.name);
        Run("click GamePlayUIManager GoToHome");
        Race(1, 7);
        Assert.Equal("RoadSnow MountainSnow Skybox1", Scenes.Road.mainTexture.name + " " + Scenes.Mountain.mainTexture.name + " " + RenderSettings.skybox.name);
        Assert.False(Shown("CheckPoint7"));
    }

    [Fact]
    public void SelectedCarSpawnsOneUnitAboveTheRaceSpawnPoint()
    {
        PlayerPrefs.SetInt("SELECTED_CAR", 3);
        Race(5, 5);
        Assert.Equal("Car3(Clone)", Game.Named("Player").name);
        // Race 5's spawn point is at (0, 0, 50), and the car appears one unit above it.
        Assert.Equal("(0, 1, 50)", Game.Named("Player").transform.position.ToString());
    }

    [Fact]
    public void ClockCountsDownPausesTakesMoreTimeAndFailsTheRaceAtZero()
    {
        Race(11, 11);
        // Race 11 pays 7000 and 1100 XP and starts with 19 seconds shown.
        Assert.Equal(7000, LevelTimerAndReward._levelGivenReward);
        Assert.Equal(1100, LevelTimerAndReward.XP);
        Assert.Equal("00  : 19", Clock());
        // Escape pauses the race, and five seconds of waiting leave the clock unchanged.
        Run("key Escape", "wait 5");
        Assert.True(Shown("PausePanel"));
        Assert.Equal("00  : 19", Clock());
        // AddMoreTime adds ten seconds: 19 + 10 − 1 second of play = 28.
        Run("click GamePlayUIManager ResumePause", "click LevelTimerAndReward AddMoreTime", "wait 1");
        Assert.Equal("00  : 28", Clock());
        // After 28.5 more seconds there is still time left, and one second later the race has
        // failed with the clock at "0 : 0".
        Run("wait 28.5");
        Assert.False(LevelFailedScript._levelFailed);
        Run("wait 1");
        Assert.True(LevelFailedScript._levelFailed);
        Assert.Equal("0 : 0", Clock());
        // The time-out panel appears only after a delay, and is showing 2.5 seconds later.
        Assert.False(Shown("TimeOutPanel"));
        Run("wait 2.5");
        Assert.True(Shown("TimeOutPanel"));
    }

    [Fact]
    public void CheckpointAddsItsSecondsOnce()
    {
        Race(7, 7);
        // The checkpoint adds 10 seconds to the race's time of just under 30, giving just under
        // 40.
        Run("enter Player CheckPoint7");
        Assert.Equal("+ 10 sec", Text("float_ad_time"));
        Assert.InRange(LevelTimerAndReward._levelGivenTime, 39.9f, 40f);
        // A second entry adds nothing, so the time only keeps draining below 39.95.
        Run("enter Player CheckPoint7");
        Assert.InRange(LevelTimerAndReward._levelGivenTime, 39.9f, 39.95f);
    }

    [Fact]
    public void DistanceShowsTheRouteAndFollowsCheckpointsBothWays()
    {
        Race(1);
        // Race 1's route length is shown as 10 km.
        Assert.Equal("10 km", Text("DistanceText"));
        // Inside trigger 2 the slider follows the car's position: 0.5 at x = 500.
        Run("enter DistanceCalculator 2", "move Player 500 1 10", "wait 0.2");
        Assert.Equal(0.5f, Game.Named("DistanceSlider").GetComponent<Slider>().value, 3);
        // After moving back to x = 300 and leaving the trigger, the slider reads 0.3.
        Run("move Player 300 1 10", "wait 0.2", "leave DistanceCalculator 2", "wait 0.2");
        Assert.Equal(0.3f, Game.Named("DistanceSlider").GetComponent<Slider>().value, 3);
        Assert.Contains("Direction  1", Run("key D"));
    }

    [Fact]
    public void FinishPaysTheRaceUnlocksTheNextAndShowsTheResult()
    {
        // Scores are only submitted while the login flag is connected.
        vGPGS_LoginScript.isConnected = true;
        Race(1);
        // Finishing race 1 after 5 seconds pays 1000 cash and 100 XP, raises COMPLETED_RACE to 2
        // and submits 100 as the score.
        Run("wait 5", "enter Player FinishLine1");
        Assert.Equal(1000, Pref("TOTAL_CASH"));
        Assert.Equal(100, Pref("TOTAL_XP"));
        Assert.Equal(2, Pref("COMPLETED_RACE"));
        Assert.Equal("Score Submit Successful 100", _GoogleService._scoreSubmit);
        // The car keeps moving and no panel shows until about three seconds after the finish.
        Assert.False(Kinematic("Player") || Shown("CompletePanel"));
        Run("wait 3.1");
        Assert.True(Kinematic("Player"));
        Assert.Equal("1000  $", Text("RewardValue"));
        Assert.Equal("00  : 5", Text("TimeValue"));
    }

    [Fact]
    public void FinishUnlocksOnlyAfterTheNewestRaceAndNeverPastTwelve()
    {
        Race(3, 5);
        // Finishing an older race leaves COMPLETED_RACE at 5, and finishing race 12 leaves it at
        // 12.
        Run("enter Player FinishLine3");
        Assert.Equal(5, Pref("COMPLETED_RACE"));
        Run("click GamePlayUIManager GoToHome");
        Race(12, 12);
        Run("enter Player FinishLine12");
        Assert.Equal(12, Pref("COMPLETED_RACE"));
    }

    [Fact]
    public void PlayerFirstAcrossAWinLineEndsTheRaceAndStopsTheClock()
    {
        Race(1);
        Run("enter Player FinishLine1", "click GamePlayUIManager GoToHome");
        Race(15, 15);
        Run("wait 2");
        // Race 15's clock shows 01 : 37 two seconds in.
        Assert.Equal("01  : 37", Clock());
        Run("enter Player FinishLine15", "wait 3.1");
        Assert.True(Shown("CompletePanel") && Kinematic("Player"));
        // Once the player has won, the clock stops, so 100 more seconds bring neither a time-out
        // nor a failure.
        Run("wait 100");
        Assert.False(Shown("TimeOutPanel") || LevelFailedScript._levelFailed);
        Assert.True(Shown("CompletePanel"));
    }

    [Fact]
    public void AiCarFirstAcrossAWinLineEndsTheRaceTheSameWay()
    {
        Race(13, 13);
        // The rival crosses first and is stopped; the player's later crossing does not stop the
        // player.
        Run("enter AIRival13 FinishLine13", "enter Player FinishLine13", "wait 3.1");
        Assert.True(Shown("CompletePanel") && Kinematic("AIRival13"));
        Assert.False(Kinematic("Player"));
        Run("wait 200");
        Assert.False(Shown("TimeOutPanel"));
    }

    [Fact]
    public void PauseStopsTimeAndTheControlSwitchSetsTheCarController()
    {
        Race(7, 7);
        // GamePause sets timeScale to 0, so two seconds pass with the clock still at 29.
        Run("click GamePlayUIManager GamePause", "wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Assert.Equal("00  : 29", Clock());
        // Each control choice turns on at most one of the tilt and steering-wheel flags, and
        // steering also saves mode 2.
        Run("click GamePlayUIManager TiltControlSelection");
        Assert.True(RCC_Settings.instance.useAccelerometerForSteering && !RCC_Settings.instance.useSteeringWheelForSteering);
        Run("click GamePlayUIManager SteeringControlSelection");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering && !RCC_Settings.instance.useAccelerometerForSteering);
        Assert.Equal(2, Pref("BUTTON_HANDLE"));
        Run("click GamePlayUIManager ButtonControlSelection");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering || RCC_Settings.instance.useAccelerometerForSteering);
        // After resuming, two seconds take the clock from 29 to 27.
        Run("click GamePlayUIManager ResumePause", "wait 2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("00  : 27", Clock());
        // ResetFloatTextValue clears the checkpoint text and plays its tween backwards.
        Run("enter Player CheckPoint7", "click GamePlayUIManager ResetFloatTextValue");
        Assert.Equal("", Text("float_ad_time"));
        Assert.Equal("backwards", Game.Named("float_ad_time").GetComponent<DG.Tweening.DOTweenAnimation>().played);
    }

    [Fact]
    public void RestartNextRaceAndHomeLeaveTheRace()
    {
        Race(1, 2);
        var car = Game.Named("Player");
        // The loading screen shows after one second, and by 2.1 seconds race 1 has reloaded with a
        // new player object.
        Run("click GamePlayUIManager RestartAll", "wait 1");
        Assert.True(Shown("LoadingScreen"));
        Run("wait 1.1");
        Assert.NotSame(car, Game.Named("Player"));
        Assert.True(Shown("Waypoints1"));
        // Next level moves to race 2 and stores an environment of 1 or 2.
        Run("click GamePlayUIManager PlayeNextLevel", "wait 2.1");
        Assert.Equal(2, Pref("SELECTED_RACE"));
        Assert.InRange(Pref("SELECTED_ENV"), 1, 2);
        Assert.True(Shown("Waypoints2"));
        // With COMPLETED_RACE at 2, next level from race 2 returns to the menu scene.
        Run("click GamePlayUIManager PlayeNextLevel");
        Assert.Equal("MainMenu", Scene());
        Race(1, 2);
        Run("click GamePlayUIManager GoToHome");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void FiftyCrashesEmptyTheBarAndFailTheRace()
    {
        Race(1);
        // An enemy-car hit leaves the player health bar full.
        Run("hit Player EnemyCar");
        Assert.Equal(1f, Fill("PlayerHealthFill"));
        // Each other hit takes 0.02, so 49 hits leave 0.02 and the fiftieth fails the race and
        // stops the car.
        for (int i = 0; i < 49; i++) Run("hit Player Wall");
        Assert.Equal(0.02f, Fill("PlayerHealthFill"), 3);
        Assert.False(LevelFailedScript._levelFailed);
        Run("hit Player Wall");
        Assert.True(LevelFailedScript._levelFailed && Kinematic("Player"));
        // On failure all four race panels are hidden.
        Assert.False(Shown("GamePlayPanel") || Shown("PausePanel") || Shown("TimeOutPanel") || Shown("CompletePanel"));
    }

    [Fact]
    public void EnemyHitsASecondApartLowerTheBarAndTheEleventhFailsTheRace()
    {
        Race(1);
        // Ten enemy hits 1.1 seconds apart take 0.1 each, emptying the enemy bar, and the eleventh
        // hit fails the race.
        for (int i = 1; i <= 10; i++) Run("hit Player EnemyCar", "wait 1.1");
        Assert.Equal(0f, Fill("EnemyHealthFill"));
        Assert.False(LevelFailedScript._levelFailed);
        Run("hit Player EnemyCar");
        Assert.True(LevelFailedScript._levelFailed);
        Assert.False(Shown("GamePlayPanel") || Shown("PausePanel") || Shown("TimeOutPanel") || Shown("CompletePanel"));
    }

    [Fact]
    public void EnemyHitsWithinOneSecondCountOnce()
    {
        Race(1);
        // The second hit comes within a second of the first and is ignored, leaving 0.9.
        Run("hit Player EnemyCar", "wait 0.5", "hit Player EnemyCar");
        Assert.Equal(0.9f, Fill("EnemyHealthFill"), 3);
    }

    [Fact]
    public void EnemyHitsAfterTheFinishFailNothing()
    {
        Race(1);
        Run("enter Player FinishLine1");
        // Once the race is finished, enemy hits cannot fail it.
        for (int i = 0; i < 11; i++) Run("hit Player EnemyCar", "wait 1.1");
        Assert.False(LevelFailedScript._levelFailed);
        Assert.True(Shown("CompletePanel"));
    }

    [Fact]
    public void WatchedVideoRepairsTheSpawnedCar()
    {
        Race(1);
        // Repairing prints the repair of the spawned car and sets VIDEO_AD to 2.
        Assert.Contains("RCC: Car1(Clone) repaired", Run("click PlayerCarGenerator RepairMyCar"));
        Assert.Equal(2, Pref("VIDEO_AD"));
    }

    [Fact]
    public void HomeGoesBackToTheMenu()
    {
        Race(1);
        Run("click PlayerCarGenerator Home");
        Assert.Equal("MainMenu", Scene());
        Assert.True(Shown("MenuPanel"));
    }

    [Fact]
    public void StuntTriggerSetsSlowMotionForHalfASecond()
    {
        Race(1);
        // The stunt flag is set on entry and is clear again 0.6 seconds later.
        Run("enter Player SlowMotionStunt");
        Assert.True(SlowMotionStunt._slowMotionStunt);
        Run("wait 0.6");
        Assert.False(SlowMotionStunt._slowMotionStunt);
    }

    [Fact]
    public void PathGizmosJoinThePointsWithLinesAndSpheres()
    {
        Race(1);
        // The path draws green lines between consecutive points and red spheres of radius 0.5, but
        // none at the first point.
        var drawn = Run("gizmos");
        Assert.Contains("gizmo line (0, 0, 10) (0, 0, 20) green", drawn);
        Assert.Contains("gizmo line (0, 0, 30) (0, 0, 40) green", drawn);
        Assert.Contains("gizmo sphere (0, 0, 40) 0.5 red", drawn);
        Assert.DoesNotContain("gizmo sphere (0, 0, 10)", drawn);
    }

    [Fact]
    public void GooglePlayCallsTellHowTheyCameBack()
    {
        _GoogleService.DebugRefresh();
        // A submit while disconnected records the unsuccessful result.
        _GoogleService.SubmitScore(5, "board");
        Assert.Equal("Score Submit UnSuccessful :ERROR:", _GoogleService._scoreSubmit);
        Assert.False(_GoogleService.isConnected());
        // isConnected reflects the login script's flag, and every call records its own result
        // string.
        vGPGS_LoginScript.isConnected = true;
        Assert.True(_GoogleService.isConnected());
        _GoogleService.SubmitScore(5, "board");
        _GoogleService.UnlockAchievement("a");
        _GoogleService.ShowLockedAchievement("b");
        _GoogleService.IncrementalAchievement(3, "c");
        Assert.Equal("Score Submit Successful 5", _GoogleService._scoreSubmit);
        Assert.Equal("Achievement UnLock Successful", _GoogleService._unlockAch);
        Assert.Equal("Show Locked Achievement Successful", _GoogleService._showlockedAch);
        Assert.Equal("Incremental Achievement Successful. Steps: 3", _GoogleService._incAch);
        _GoogleService.ShowAchievement();
        Assert.Contains("Google Play: achievements shown", Run());
        // DebugRefresh resets every result string to "Not Used".
        _GoogleService.DebugRefresh();
        Assert.Equal("Not Used Not Used", _GoogleService._scoreSubmit + " " + _GoogleService._incAch);
    }
}
