/*
 * Plays level scenes through the Play harness by sending click, walk and wait commands to the
 * host. Each test then checks which objects are shown, the timer text, Time.timeScale,
 * PlayerPrefs, and how often an ad message appears in the captured console. Most tests start with
 * Enter, which leaves the countdown running past the instructions. The first two tests stop at the
 * instruction overlay instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void InstructionsShowFirstAndSkipStartsThePlay()
    {
        // Lock at 6 opens the Levels 1 button, and the 4.1 second wait outlasts the four-second
        // load that LevelToLoading starts.
        PlayerPrefs.SetInt("Lock", 6);
        Do("click Levels 1", "click LevelToLoading", "wait 4.1");
        Assert.True(Shows("diss"));
        // Each name is passed as the assertion message, so a failure names the control or result
        // panel that showed through the overlay.
        foreach (string hidden in new string[] { "playscreen", "map", "touch", "joystick", "joystick2", "joystick_player0", "pause", "clear", "fail", "OtherChance" })
        {
            Assert.False(Shows(hidden), hidden);
        }
        Do("click skip_button");
        Assert.True(Shows("playscreen") && Shows("map") && Shows("touch") && Shows("joystick") && Shows("joystick2") && Shows("joystick_player0"));
        Assert.False(Shows("diss"));
        // The instruction button toggles the overlay, so two clicks bring play back.
        Do("click instruction");
        Assert.True(Shows("diss"));
        Do("click instruction");
        Assert.False(Shows("diss"));
    }

    [Fact]
    public void WalkingWhileTheJoystickIsHiddenMovesNothing()
    {
        PlayerPrefs.SetInt("Lock", 6);
        // Without a skip_button click the joystick stays hidden, so the walk must leave player0 at
        // x 0 and the list unshown.
        Do("click Levels 1", "click LevelToLoading", "wait 4.1", "walk WifePoint");
        Assert.Equal(0, host.Find("player0").transform.position.x);
        Assert.False(Shows("list"));
    }

    [Fact]
    public void TimerBarCountsDown()
    {
        Enter(1);
        // Enter leaves the timer at 01:59, and 60.5 seconds later it reads 00:59, one displayed
        // second per second waited.
        Assert.Equal("01:59", Text("TimerBar"));
        Do("wait 60.5");
        Assert.Equal("00:59", Text("TimerBar"));
    }

    [Fact]
    public void SecondChanceGives45SecondsOnceThenTheLevelFails()
    {
        Enter(1);
        // 120.1 seconds runs the timer out, which must bring OtherChance and stop time.
        Do("wait 120.1");
        Assert.True(Shows("OtherChance"));
        Assert.False(Shows("playscreen"));
        Assert.Equal(0, Time.timeScale);
        // Printed counts occurrences of the text in the console, so exactly one rewarded-ad call
        // is expected.
        Do("click RewardVideo", "wait 3");
        Assert.Equal(1, Printed("RewardedAdShowMultiple"));
        Assert.False(Shows("fail"));
        Do("click yesBtn");
        Assert.False(Shows("OtherChance"));
        Assert.True(Shows("playscreen"));
        // Accepting gives 45 seconds, which reads 00:44 straight away.
        Assert.Equal("00:44", Text("TimerBar"));
        Do("wait 45.1");
        Assert.False(Shows("OtherChance"));
        // When the extra time ends, the chance is not offered again, time keeps running, and the
        // fail panel follows about two seconds later.
        Assert.Equal(1, Time.timeScale);
        Do("wait 2.1");
        Assert.True(Shows("fail"));
        // Past the watch limit, the ad option fails the level though the chance holds time at 0.
        PlayerPrefs.SetInt("Watch", 4);
        // Restart reloads the level with its instructions, hence skip_button before the 120.1
        // second wait.
        Do("click Restart", "click skip_button", "wait 120.1", "click RewardVideo", "wait 1.1");
        Assert.True(Shows("fail"));
    }

    [Fact]
    public void PauseHoldsTheCountdownAndPendingInvokes()
    {
        Enter(1);
        // Walking to WifePoint shows the list, and pausing at once tests that its pending hide
        // waits while time is stopped.
        Do("walk WifePoint", "click Paused");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("pause"));
        Assert.False(Shows("map") || Shows("playscreen") || Shows("joystick") || Shows("joystick2") || Shows("joystick_player0"));
        Assert.Equal(1, Printed("PauseAdCall"));
        string shown = Text("TimerBar");
        Do("wait 10");
        Assert.Equal(shown, Text("TimerBar"));
        Assert.True(Shows("list"));
        Do("click Resume");
        Assert.False(Shows("pause"));
        Assert.True(Shows("map") && Shows("playscreen") && Shows("joystick") && Shows("joystick2"));
        // 5.1 seconds of running time after Resume lets the held hide happen and moves the timer
        // again.
        Do("wait 5.1");
        Assert.False(Shows("list"));
        Assert.NotEqual(shown, Text("TimerBar"));
    }

    [Fact]
    public void RestartMenuAndNextLoadTheirScenes()
    {
        Enter(1);
        Do("click Restart");
        // Restart reloads build index 1 with its instructions, Next loads index 2, and
        // ResumeToMenu loads the scene named Menu.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shows("diss"));
        Do("click Next");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Do("click ResumeToMenu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FailingStopsTimeAndCallsTheAdOncePerLoad()
    {
        Enter(1);
        PlayerPrefs.SetInt("Watch", 4);
        // With Watch at 4 the ad option fails the level, and the 0.9 and 0.2 split puts the fail
        // panel about one second after the clicks.
        Do("click RewardVideo", "click RewardVideo", "wait 0.9");
        Assert.False(Shows("fail"));
        Do("wait 0.2");
        Assert.True(Shows("fail"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Printed("LevelFailedAdCall"));
        // A later click neither restarts time nor prints a second LevelFailedAdCall.
        Do("click RewardVideo", "wait 1.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Printed("LevelFailedAdCall"));
    }

    [Fact]
    public void ClearingAddsPointsAndLockOnceThoughClearRunsTwice()
    {
        Enter(4);
        // In level 4, storpoint, a 10.1 second wait, then homepoint opens clear between 2.9 and
        // 3.1 seconds after arrival.
        Do("walk storpoint", "wait 10.1", "walk homepoint", "wait 2.9");
        Assert.False(Shows("clear"));
        Do("wait 0.2");
        Assert.True(Shows("clear"));
        // Score 100 and one LevelCompleteAdCall show the rewards ran once, and Lock ends at 4
        // though Enter set 6.
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
        Assert.Equal(4, PlayerPrefs.GetInt("Lock"));
        Assert.Equal(1, Printed("LevelCompleteAdCall"));
    }

    [Fact]
    public void FadeOverlaysClearAtTheirSpeeds()
    {
        Enter(6);
        Do("walk storepoint", "wait 2");
        // GUI.drawn[0] is compared to two decimals: 0.8 two seconds after storepoint, 0.9 two
        // seconds after homepoint.
        Assert.Equal(0.8f, GUI.drawn[0], 2);
        Do("wait 3.1", "walk homepoint", "wait 2");
        Assert.Equal(0.9f, GUI.drawn[0], 2);
    }
}
