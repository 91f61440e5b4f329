/*
 * Plays single rounds of the gameplay scene and checks the clock, the score, pause, the end
 * dialogs and the scenes that the buttons load. Game.Level leaves a round waiting for StartOk.
 * Game.Round also waits 20 frames, by which time the extra UI is hidden, and then presses StartOk.
 * Several end states stop time about two seconds later, which the checks at 119 and 121 frames
 * bracket.
 */
using UnityEngine;
using Xunit;

public class RoundTests
{
    [Fact]
    public void LevelStartPlacesTheSelectedCarShowsTheLevelAndWaitsForStartOk()
    {
        var ui = Game.Level(5);
        Assert.Same(ui.Cars[0], Game.Player);
        // Level 5 uses spawn 2 and the level data at index 2, with 250 seconds and a target of
        // 1000.
        Assert.Equal(ui.spawns[2].position, Game.Player.transform.position);
        Assert.True(ui.Leveltexts[2].activeSelf && ui.Levelsdata[2].activeSelf && !ui.Levelsdata[3].activeSelf);
        Assert.Equal(250, ui.TotalGameTime);
        Assert.Equal(1000, ui.targetScore);
        Assert.True(ui.startDiaanim.GetBool("Exit") && ui.rcccan.activeSelf && ui.UIExtras[0].activeSelf);
        Game.Frames(20);
        Assert.False(ui.UIExtras[0].activeSelf);
        ui.StartOk();
        Assert.True(InGameUI.isGameStart && ui.UIExtras[0].activeSelf);
        Assert.False(ui.startDiaanim.GetBool("Exit"));

        // Car 1 replaces car 0, which is turned off. Level 14 takes its position from spawn 23 but
        // its rotation from spawn 11.
        ui = Game.Level(14, 1);
        Assert.Same(ui.Cars[1], Game.Player);
        Assert.False(ui.Cars[0].activeSelf);
        Assert.Equal(ui.spawns[23].position, Game.Player.transform.position);
        Assert.Equal(ui.spawns[11].eulerAngles, Game.Player.transform.eulerAngles);
        Assert.Equal(300, ui.TotalGameTime);
    }

    [Fact]
    public void ClockRunsOnlyWhileStartedAndNotPausedThenTimesUpOnce()
    {
        var ui = Game.Level(3);
        // The clock does not run before StartOk, so 60 frames leave it at 200.
        Game.Frames(60);
        Assert.Equal(200, ui.TotalGameTime);
        ui.StartOk();
        Game.Frames(90);
        // Ninety frames are 1.5 s, which leaves 198.5, and the label shows it as 198.
        Assert.Equal("198", ui.TimeRemaining.text);
        ui.BtnPause();
        Game.Frames(60);
        Assert.Equal("198", ui.TimeRemaining.text);
        ui.BtnResume();
        ui.TotalGameTime = 0.5f;
        // Twenty-nine frames use about 0.483 of the 0.5 s left, so the label reads 0 but time is
        // not yet up. Two more frames cross zero.
        Game.Frames(29);
        Assert.Equal("0", ui.TimeRemaining.text);
        Assert.False(ui.timeupAnim.GetBool("Exit"));
        Game.Frames(2);
        Assert.True(ui.timeupAnim.GetBool("Exit"));
        Assert.False(Game.Player.GetComponent<RCCCarControllerV2>().engineSoundOn.enabled);
        // After 121 frames, just over two seconds past time up, the time scale is 0 and the ad
        // counter has gone up once.
        Game.Frames(121);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, GameManager.Instance.adcount);
    }

    [Fact]
    public void BonusParkAndMinusChangeTheScoreThatTheLabelShows()
    {
        var ui = Game.Round(3);
        Game.Player.transform.position = new Vector3(0, 1.5f, 20);
        Game.Frames(2);
        Assert.Null(GameObject.FindGameObjectWithTag("Bonus"));
        // The bonus at z 20 is picked up and removed, which gives 200. ParkScore and then
        // ScoreMinus bring the label to 1000.
        Assert.Equal("200", ui.LevelScore.text);
        ui.ParkScore();
        ui.ScoreMinus();
        Game.Frames(1);
        Assert.Equal("1000", ui.LevelScore.text);
    }

    [Fact]
    public void DamageEndsTheRoundAndOnlyTheFirstEndDialogCounts()
    {
        var ui = Game.Round(3);
        ui.DiaDamaged();
        Assert.True(ui.damegedanim.GetBool("Exit") && InGameUI.isGameOver);
        Assert.False(Game.Player.GetComponent<RCCCarControllerV2>().engineSoundOn.enabled);
        // Damage has already ended the round, so the later time-up and success calls open nothing
        // and do not count another ad.
        ui.DiaTimeUp();
        ui.DiaLogSuccess();
        Assert.False(ui.timeupAnim.GetBool("Exit") || ui.sucessDiaAnim.GetBool("Exit"));
        Assert.Equal(1, GameManager.Instance.adcount);
        Game.Frames(119);
        Assert.Equal(1, Time.timeScale);
        Game.Frames(2);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeAfterTwoSecondsAndResumeRunsItAgain()
    {
        var ui = Game.Level(3);
        ui.BtnPause();
        // Pausing before StartOk has no effect.
        Assert.False(ui.Pauseanim.GetBool("Exit"));
        Game.Frames(20);
        ui.StartOk();
        ui.BtnPause();
        Assert.True(ui.Pauseanim.GetBool("Exit") && InGameUI.isGamePaused && !ui.UIExtras[0].activeSelf);
        Game.Frames(121);
        Assert.Equal(0, Time.timeScale);
        ui.BtnResume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(InGameUI.isGameStart && ui.UIExtras[0].activeSelf && Game.Player.GetComponent<RCCCarControllerV2>().engineSoundOn.enabled);
        Assert.False(ui.Pauseanim.GetBool("Exit"));
        ui.BtnPause();
        // Resuming within 60 frames cancels the pending stop, so time still runs 90 frames later.
        Game.Frames(60);
        ui.BtnResume();
        Game.Frames(90);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartMenuLevelsAndNextLoadTheirScenes()
    {
        var ui = Game.Round(3);
        ui.TimeScaleZero();
        ui.BtnRestart();
        // Restart puts the time scale back to 1 before it loads the scene.
        Assert.True(Time.timeScale == 1 && ui.loading.activeSelf);
        Game.Frames(1);
        Assert.NotSame(ui, Game.Find<InGameUI>());
        Game.Find<InGameUI>().BtnNext();
        Game.Frames(1);
        // Next from level 3 stores 4, while Next from level 14 goes to the level selection.
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Assert.True(Game.Find<InGameUI>().Leveltexts[1].activeSelf);
        PlayerPrefs.SetInt("Level", 14);
        Game.Find<InGameUI>().BtnNext();
        Game.Frames(1);
        Assert.Equal(2, Application.loadedLevel);

        Game.Round(3).BtnLevels();
        Game.Frames(1);
        Assert.Equal(2, Application.loadedLevel);
        Game.Round(3);
        GameManager.Instance.adcount = 3;
        Game.Find<InGameUI>().BtnMenu();
        Game.Frames(1);
        Assert.Equal(1, Application.loadedLevel);
        // Going to the menu keeps the single GameManager and its ad count of 3.
        Assert.Equal(3, Game.Find<GameManager>().adcount);
        Assert.Single(Object.FindObjectsOfType<GameManager>());
    }

    [Fact]
    public void EndDialogsAlternateTheAdsAndButtonsLoadAdMobOnEvenCounts()
    {
        var ui = Game.Round(3);
        // Damage raises the counter to 1, an odd count, which shows the Chartboost ad, so Restart
        // loads no AdMob interstitial. Time up then makes it 2 and shows the AdMob ad, and Next
        // loads one.
        Assert.Contains("Chartboost shown", Game.Output(ui.DiaDamaged));
        Assert.DoesNotContain("AdMob interstitial loaded", Game.Output(ui.BtnRestart));
        Game.Frames(1);
        ui = Game.Find<InGameUI>();
        ui.StartOk();
        Assert.Contains("AdMob interstitial shown", Game.Output(ui.DiaTimeUp));
        Assert.Equal(2, GameManager.Instance.adcount);
        Assert.Contains("AdMob interstitial loaded", Game.Output(ui.BtnNext));
    }
}
