/*
 * Plays the race scene: Play.Race saves the car as selected and unlocked and the level as
 * unlocked, runs any given menu commands, clicks through the car, level and steering choices and
 * waits one second into the race. Tests then move or speed up the car, report its hits on named
 * objects and let time pass, checking what is shown, the clock text, physics and component state
 * and the saved preferences.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The race scene, and the faults its branches catch.</summary>
public class RaceTests
{
    static Rigidbody Car => Play.Object("Car").GetComponent<Rigidbody>();

    [Fact]
    public void RaceStartsWithTheChosenCarSteeringAndTheLevelsGoal()
    {
        Play.Race(1, 2, "Steering");
        // Race cars are named in lower case, and only the saved car 2 is active.
        Assert.Equal(new[] { "cars2" }, Engine.objects.Where(o => o.name.StartsWith("cars") && o.activeInHierarchy).Select(o => o.name));
        // Play.Race saved only Level1 as unlocked, so starting level 1 has saved Level2 as well.
        Assert.Equal("unlocked", PlayerPrefs.GetString("Level2"));
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal("(108.54, 2, -68.2)", Play.Object("Destination").transform.position.ToString());
        // The clock reads 00:44 a second into level 1; levels 2 and 3 show 00:54 and 01:04 at that
        // point, ten seconds more each.
        Assert.Equal("00:44", Play.Text("TimeDisplay"));
        Assert.Equal("128", Play.Text("Distance"));
        Assert.True(Play.Shown("traffic"));
        Assert.False(Play.Shown("Barriers"));
    }

    [Fact]
    public void LevelsFromSixOnClearBothTrafficsAndRaiseTheBarriers()
    {
        Play.Race(6);
        Assert.False(Play.Shown("traffic"));
        Assert.False(Play.Shown("traffic1"));
        Assert.True(Play.Shown("Barriers"));
    }

    [Fact]
    public void CountdownShowsTheLevelThenThreeTwoOneGoThenTheControls()
    {
        Play.Race(2);
        Assert.Equal("Level - 2", Play.Text("Info"));
        Assert.True(Play.Shown("_3"));
        Assert.Equal(0, Play.Object("ControlCanvas").GetComponent<CanvasGroup>().alpha);
        foreach (string step in new[] { "_2", "_1", "_Go" })
        {
            // Each wait of 2.05 seconds passes one two-second step with a little room; the four
            // waits take 8.2 seconds in all.
            Play.Run("wait 2.05");
            Assert.True(Play.Shown(step));
        }
        Play.Run("wait 2.05");
        Assert.Equal(1, Play.Object("ControlCanvas").GetComponent<CanvasGroup>().alpha);
        Assert.False(Play.Shown("LevelInfoOnStart"));
    }

    [Fact]
    public void ClockShowsMinutesAndSecondsAsTheyRunDown()
    {
        Play.Race(3);
        Assert.Equal("01:04", Play.Text("TimeDisplay"));
        Play.Run("wait 4");
        // From 01:04, four seconds give 01:00 and one more 00:59, so the minutes roll over while
        // both fields keep two digits.
        Assert.Equal("01:00", Play.Text("TimeDisplay"));
        Play.Run("wait 1");
        Assert.Equal("00:59", Play.Text("TimeDisplay"));
    }

    [Fact]
    public void RunningOutOfTimeFailsTheRaceAndHidesTheCar()
    {
        Play.Race(1);
        // The 45 seconds exceed the 44 left, and the clock stops at 00:00 rather than going below.
        Play.Run("wait 45");
        Assert.Equal("00:00", Play.Text("TimeDisplay"));
        Assert.True(Play.Shown("LevelFailed"));
        Assert.False(Play.Shown("Car"));
    }

    [Fact]
    public void ReachingTheGoalCompletesTheLevelAndNextStartsTheNextOne()
    {
        Play.Race(1);
        // The point (106, 2, -66) lies about 3.36 units from the goal at (108.54, 2, -68.2), since
        // the offset is (2.54, 0, -2.2).
        Play.Run("move Car 106 2 -66", "wait 0.1");
        Assert.True(Play.Shown("LevelComplete"));
        Assert.True(Play.Shown("secondryCamera"));
        Assert.False(Play.Shown("MainCamera"));
        // Waiting out more than the 44 seconds shows the clock no longer fails a completed level.
        Play.Run("wait 45");
        Assert.False(Play.Shown("LevelFailed"));
        Play.Run("click Next", "wait 0.2");
        Assert.True(Play.Shown("Loading"));
        Play.Run("wait 1");
        Assert.Equal("Race", Engine.sceneName);
        Assert.Equal("Level - 2", Play.Text("Info"));
        Assert.Equal("00:54", Play.Text("TimeDisplay"));
    }

    [Fact]
    public void PauseStopsTheRaceAndResumeGivesItBack()
    {
        Play.Race(1);
        // Pausing prints the Android call; with time stopped during the two-second wait, the clock
        // still reads 00:44.
        Assert.Contains("Android: currentActivity.OnPanelCha()", Play.Run("click Pause", "wait 2"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(Play.Shown("PauseMenu"));
        Assert.False(Play.Shown("ControlCanvas"));
        Assert.False(Play.Object("MainCamera").GetComponent<RCC_Camera>().enabled);
        Assert.Equal("00:44", Play.Text("TimeDisplay"));
        Play.Run("click Resume", "wait 0.2");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(Play.Shown("PauseMenu"));
        Assert.True(Play.Shown("ControlCanvas"));
        Assert.True(Play.Object("MainCamera").GetComponent<RCC_Camera>().enabled);
        Play.Run("wait 1");
        Assert.Equal("00:43", Play.Text("TimeDisplay"));
    }

    [Fact]
    public void RestartRunsTheRaceAgainAndMainMenuLeavesIt()
    {
        Play.Race(1);
        // Restart after three seconds reloads the race with its clock back at 00:44.
        Play.Run("wait 3", "click Pause", "click Restart", "wait 0.2");
        Assert.True(Play.Shown("Loading"));
        Play.Run("wait 1");
        Assert.Equal("Race", Engine.sceneName);
        Assert.Equal("00:44", Play.Text("TimeDisplay"));
        Play.Run("click Pause", "click MainMenu", "wait 1");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void AudioToggleInThePauseMenuTurnsTheSoundOffAndOn()
    {
        Play.Race(1);
        Play.Run("click Pause", "click AudioController");
        // The pause menu saves lower-case off but capitalised On, where the main menu's button
        // saves Off and On.
        Assert.Equal("off", PlayerPrefs.GetString("Audio"));
        Assert.Equal("Off", Play.Object("AudioController").GetComponent<Image>().sprite.name);
        Assert.True(Play.Object("GamePlay").GetComponent<AudioSource>().mute);
        Play.Run("click AudioController");
        Assert.Equal("On", PlayerPrefs.GetString("Audio"));
        Assert.False(Play.Object("GamePlay").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void CarIsHeardWithSoundOnAndTheCountdownAndCarAreMutedWithSoundOff()
    {
        Play.Race(1);
        Assert.False(Play.Object("AudioSource0").GetComponent<AudioSource>().mute);
        // The second Race relaunches and clicks Sound in the menu first, so the sound is off when
        // this race starts.
        Play.Race(1, 0, "Button", "click Sound");
        Assert.True(Play.Object("_3").GetComponent<AudioSource>().mute);
        Assert.True(Play.Object("AudioSource0").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void BarrelFallsWhenTheCarIsNearAndShowsItsEffectWhenHit()
    {
        Play.Race(1);
        Assert.True(Play.Object("Barrel").GetComponent<Rigidbody>().isKinematic);
        // At (42, 0, 0) the car is near enough for the barrel to stop being kinematic; the hit
        // then shows Effect.
        Play.Run("move Car 42 0 0", "wait 0.1", "hit cars0 Barrel");
        Assert.False(Play.Object("Barrel").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Play.Shown("Effect"));
    }

    [Fact]
    public void HangingObjectDropsWhenTheCarIsNearAndGoesFourSecondsAfterItsHit()
    {
        Play.Race(1);
        Play.Run("move Car 0 0 42", "wait 0.1");
        Assert.True(Play.Object("DistanceAction").GetComponent<Rigidbody>().useGravity);
        // The 3.9 and 0.2 second waits bracket the four seconds after the hit: still there at 3.9,
        // gone at 4.1.
        Play.Run("hit cars0 DistanceAction", "wait 3.9");
        Assert.True(Play.Shown("DistanceAction"));
        Play.Run("wait 0.2");
        Assert.False(Play.Shown("DistanceAction"));
    }

    [Fact]
    public void GateMovesOnlyWhileTheCarIsNear()
    {
        Play.Race(1);
        // The gate's animator runs with the car at (-42, 0, 0) and stops once the car is back at
        // the origin.
        Play.Run("move Car -42 0 0", "wait 0.1");
        Assert.True(Play.Object("GateDistance").GetComponent<Animator>().enabled);
        Play.Run("move Car 0 0 0", "wait 0.1");
        Assert.False(Play.Object("GateDistance").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void FanPushesTheCarAwayHarderTheFasterItGoes()
    {
        Play.Race(1);
        // The car moving at 10 along x meets an explosion force of 160 and is thrown past 70 along
        // z and upward.
        Play.Run("move Car 0 0 -45", "speed Car 10 0 0", "hit cars0 FanForce");
        Assert.Equal(160, Play.Object("FanForce").GetComponent<FanForce>().explosionForce);
        Assert.True(Car.velocity.z > 70 && Car.velocity.y > 0);
    }

    [Fact]
    public void FanStartsTurningWithinOneAndAHalfSeconds()
    {
        Play.Race(1);
        // 1.2 seconds lies within the one and a half seconds the fan may take to start.
        Play.Run("wait 1.2");
        Assert.True(Play.Object("FanForce").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void JumpLaunchesAFastCarAndGivesGravityBackAfterOneSecond()
    {
        Play.Race(1);
        // A hit at speed 20 sets the vertical velocity to 2000 and turns gravity off; 1.1 seconds
        // later gravity is back.
        Play.Run("speed Car 20 0 0", "hit cars0 JumpForce");
        Assert.Equal(2000, Car.velocity.y);
        Assert.False(Car.useGravity);
        Play.Run("wait 1.1");
        Assert.True(Car.useGravity);
    }

    [Fact]
    public void ParachuteStartsItsPathWhenTheCarEnters()
    {
        Play.Race(1);
        Assert.StartsWith("Car", Play.Run("hit cars0 ParachuteStart"));
        Assert.True(Play.Object("ParachuteStart").GetComponent<SWS.splineMove>().enabled);
    }

    [Fact]
    public void WalkerHitByTheCarStopsAndIsKnockedBack()
    {
        Play.Race(1);
        Play.Run("hit cars0 EventCollisionTrigger");
        GameObject walker = Play.Object("EventCollisionTrigger");
        Assert.False(walker.GetComponent<SWS.navMove>().walking);
        Assert.False(walker.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        Assert.False(walker.GetComponent<Collider>().isTrigger);
        Assert.True(walker.GetComponent<Rigidbody>().velocity.y > 0);
    }

    [Fact]
    public void AeroplaneIsHeardOnlyNearTheCar()
    {
        Play.Race(1);
        AudioSource plane = Play.Object("AeroplaneAudio").GetComponent<AudioSource>();
        Assert.False(plane.enabled);
        Assert.False(plane.mute);
        Play.Run("move Car 200 0 0", "wait 0.1");
        Assert.True(plane.enabled);
    }

    [Fact]
    public void CloudsScrollWithTime()
    {
        Play.Race(1);
        Play.Run("wait 1");
        // The offset tracks total time, so at Time.time 10 it is 0.1, checked to four decimal
        // places.
        Assert.Equal(Time.time * 0.01f, Play.Object("CloudsMovement").GetComponent<Renderer>().material.mainTextureOffset.x, 4);
    }
}
