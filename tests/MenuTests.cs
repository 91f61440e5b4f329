/*
 * Drives the main menu and the level selection through their public button methods, then checks
 * the loaded scene, PlayerPrefs and animator flags. Each test first calls Game.Start, which loads
 * scene 1 afresh. A scene change asked for by a button shows only after one Game.Frames(1), so
 * every check of the new scene comes after such a frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartKeepsOneGameManagerAndOpensTheMenu()
    {
        Game.Start();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Single(Object.FindObjectsOfType<MainMenuScript>());
        Assert.Same(GameManager.Instance, Game.Find<GameManager>());
    }

    [Fact]
    public void SettingsOpenByThemselvesUntilFirstTimeAndSetTheControls()
    {
        Game.Start();
        var menu = Game.Find<MainMenuScript>();
        Assert.True(menu.anim2.GetBool("Exit"));
        // The triple reads MobileControll, TiltCont and Steeringcont in that order, and a fresh
        // start has steering on and tilt off.
        Assert.Equal(new[] { 1, 0, 1 }, Controls());
        menu.Tilt();
        Assert.Equal(new[] { 1, 1, 0 }, Controls());
        Assert.False(menu.anim2.GetBool("Exit"));
        menu.SettingBtn();
        Assert.True(menu.anim2.GetBool("Exit"));
        // Buttons clears both tilt and steering but leaves MobileControll at 1, giving 1, 0, 0.
        menu.Buttons();
        Assert.Equal(new[] { 1, 0, 0 }, Controls());
        menu.SettingBtn();
        menu.SettingClose();
        Assert.False(menu.anim2.GetBool("Exit"));
        menu.Steering();
        Assert.Equal(new[] { 1, 0, 1 }, Controls());

        // Once FirstTime is set, the menu reached back from the level selection no longer opens
        // the settings panel by itself, unlike the fresh start above.
        PlayerPrefs.SetInt("FirstTime", 1);
        menu.Play();
        Game.Frames(1);
        Game.Find<LevelSelection>().Back();
        Game.Frames(1);
        Assert.False(Game.Find<MainMenuScript>().anim2.GetBool("Exit"));
    }

    static int[] Controls()
    {
        return new[] { PlayerPrefs.GetInt("MobileControll"), PlayerPrefs.GetInt("TiltCont"), PlayerPrefs.GetInt("Steeringcont") };
    }

    [Fact]
    public void EscapeOpensTheExitDialogNoClosesItYesQuits()
    {
        Game.Start();
        var menu = Game.Find<MainMenuScript>();
        // A key held in pressedKeys is read during the next frame, so the dialog opens only after
        // Frames(1).
        Input.pressedKeys.Add(KeyCode.Escape);
        Game.Frames(1);
        Assert.True(menu.anim.GetBool("Exit"));
        menu.NoBtn();
        Assert.False(menu.anim.GetBool("Exit"));
        Assert.Contains("quits", Game.Output(menu.YesBtn));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MoreOpensTheStorePage()
    {
        Game.Start();
        Assert.Contains("opens page: https://play.google.com/store/apps/developer?id=Example+Studio", Game.Output(Game.Find<MainMenuScript>().More));
    }

    [Fact]
    public void PlayOpensTheLevelSelection()
    {
        Game.Start();
        Game.Find<MainMenuScript>().Play();
        Game.Frames(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Empty(Object.FindObjectsOfType<MainMenuScript>());
    }

    [Fact]
    public void LevelSelectionUnlocksUpToTheProgressResetsTheAdCountAndShowsAnAd()
    {
        // Progress n unlocks buttons 0 to n: 0 leaves only the first open, 3 opens the first four,
        // and 20 opens every button.
        Assert.Equal(new[] { true, false, false }, Unlocked(0)[..3]);
        Assert.Equal(new[] { true, true, true, true, false }, Unlocked(3)[..5]);
        Assert.All(Unlocked(20), Assert.True);
    }

    static bool[] Unlocked(int progress)
    {
        Game.Start();
        PlayerPrefs.SetInt("unlockLevel", progress);
        GameManager.Instance.adcount = 5;
        Game.Find<MainMenuScript>().Play();
        // An ad counter of 5 is used up on entering the selection: the interstitial is shown in
        // the first frame and the counter drops to 0.
        Assert.Contains("AdMob interstitial shown", Game.Output(() => Game.Frames(1)));
        Assert.Equal(0, GameManager.Instance.adcount);
        var levels = Game.Find<LevelSelection>().levels;
        var unlocked = new bool[levels.Length];
        for (int i = 0; i < levels.Length; i++)
        {
            unlocked[i] = levels[i].interactable;
            // An open button has no Image on its first child and a locked one has one, so the two
            // checks must agree.
            Assert.Equal(unlocked[i], levels[i].transform.GetChild(0).GetComponent<Image>() == null);
        }
        return unlocked;
    }

    [Fact]
    public void OpenLevelStoresItAndOpensTheGameplayBackReturnsToTheMenu()
    {
        Game.Start();
        Game.Find<MainMenuScript>().Play();
        Game.Frames(1);
        var selection = Game.Find<LevelSelection>();
        // OpenLevel stores the level and shows the loading panel at once, while scene 3 appears
        // only after the next frame.
        Assert.Contains("AdMob interstitial loaded", Game.Output(() => selection.OpenLevel(5)));
        Assert.Equal(5, PlayerPrefs.GetInt("Level"));
        Assert.True(selection.loading.activeSelf);
        Game.Frames(1);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Single(Object.FindObjectsOfType<InGameUI>());

        Game.Start();
        Game.Find<MainMenuScript>().Play();
        Game.Frames(1);
        Game.Find<LevelSelection>().Back();
        Game.Frames(1);
        Assert.Equal(1, Application.loadedLevel);
    }
}
