/*
 * Moves between the screens through their settings buttons and checks which screen and engine
 * layer are current after each step. It also checks the toggles stored in PlayerPrefs and the
 * messages logged by the share, leaderboard, store and ad calls. Some tests first finish a
 * near-complete game to reach the game over screen.
 */
using System.Linq;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    /// <summary>
    /// These are the screen points of the settings buttons on the menu, game play and game over
    /// screens, and of the back button.
    /// </summary>
    const string MenuSettings = "tap -2.5 -3", GameSettings = "tap 2.5 -6.5", OverSettings = "tap 2.5 -3", Back = "tap -3 7";

    /// <summary>
    /// Joins the names of the active screens with the engine's current layer, for example "Setting
    /// Settings", so one string checks both.
    /// </summary>
    static string Screens() => string.Join(",", new[] { ButtonScript.instance.mainMenuScreen, ButtonScript.instance.settingScreen,
        ButtonScript.instance.gpSettingScreen, ButtonScript.instance.gamePlayScreen, ButtonScript.instance.gameOverScreen }
        .Where(s => s.activeSelf).Select(s => s.name)) + " " + GameEngine.CurrentLayer;

    [Fact]
    public void SettingsOpensTheScreenForItsPlace_AndBackReturnsThere()
    {
        Launch();
        Do("wait 4", MenuSettings, "wait 2");
        Assert.Equal("Setting Settings", Screens());
        Do(Back, "wait 2");
        Assert.Equal("MainMenu Main Menu", Screens());

        Do("tap 0 1", "wait 2", "tap -3.65 0.42", "wait 1", GameSettings, "wait 2");
        Assert.Equal("GamePlaySetting Settings", Screens());
        string clock = ButtonScript.instance.gpTimerDisplayTextNumber.text, columns = Columns();
        // While settings is up, a tap on the point that starts hints during play leaves the clock
        // frozen and queues no hint.
        Do("tap 0 -6.5", "wait 3");
        Assert.Equal(clock, ButtonScript.instance.gpTimerDisplayTextNumber.text);
        Assert.Empty(Play.hintMovementNumber);
        // Back resumes play unpaused, with the board unchanged.
        Do(Back, "wait 2");
        Assert.Equal("GamePlay Game Play", Screens());
        Assert.Equal(columns, Columns());
        Assert.False(ButtonScript.instance.isPause);

        // Back from settings opened on the game over screen returns to game over, not to the menu.
        NearlyFinished();
        FinishGame();
        Do(OverSettings, "wait 2");
        Assert.Equal("Setting Settings", Screens());
        Do(Back, "wait 2");
        Assert.Equal("GameOver Game Over", Screens());
    }

    [Fact]
    public void RestartClearsTheBoardAndDealsANewGame()
    {
        Deal();
        GameObject[] old = Cards.openCardFirstObjectNumber.ToArray();
        Do("tap 3.62 2.35", "wait 1", GameSettings, "wait 2", "tap 0 -1", "wait 2");
        Assert.Equal("GamePlay Game Play", Screens());
        // Unity's == null is true for destroyed objects, so every card from the old deal was
        // destroyed.
        Assert.All(old, card => Assert.True(card == null));
        Assert.Equal(24, Cards.topcornerObjectNumber.Count);
        Assert.Equal(52, Cards.cardContainerNumberObject.transform.childCount - 21);
        // A restart also resets the move count to 0.
        Assert.Equal(0, ButtonScript.instance._moves);
    }

    [Fact]
    public void SoundMutesAndIsKeptForTheNextStart()
    {
        Launch();
        // Tapping the sound button mutes all three sound sources and swaps the button's sprite.
        Do("wait 4", MenuSettings, "wait 2", "tap 0 3", "wait 1");
        Assert.True(SoundController.Buttonclick.mute && SoundController.CardMove.mute && SoundController.Error.mute);
        Assert.Equal("uiBtnSoundOff", ButtonScript.instance.soundButton.GetComponent<SpriteRenderer>().sprite.name);

        // After Host.Reset and a new launch the sounds are still muted; tapping again unmutes them
        // and stores 0 under "Sound".
        Host.Reset();
        Launch();
        Do("wait 4");
        Assert.True(SoundController.Buttonclick.mute);
        Do(MenuSettings, "wait 2", "tap 0 3", "wait 1");
        Assert.False(SoundController.CardMove.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void ThreeCardsTogglesBothSprites_AndTheDeckThenDrawsThree()
    {
        Launch();
        Do("wait 4", MenuSettings, "wait 2", "tap 0 1", "wait 1");
        // The menu's three-card button and the game-play one change sprite together.
        Assert.Equal(new[] { "uiBtnThreeCardsOn", "uiBtnThreeCardsOn" }, new[] { ButtonScript.instance.threeCardsButton.sprite.name, ButtonScript.instance.gpThreeCardsButton.sprite.name });
        // With the flag on, the first draw of the new game shows three cards. Turning it off from
        // game-play settings clears the flag and that button's sprite.
        Do(Back, "wait 2", "tap 0 1", "wait 2", "tap 3.62 2.35", "wait 1");
        Assert.Equal(3, Play.openDeckCardsNumber.Count);
        Do(GameSettings, "wait 2", "tap 0 1", "wait 1");
        Assert.False(ButtonScript.instance.isThreeCards);
        Assert.Equal("uiBtnThreeCardsOff", ButtonScript.instance.gpThreeCardsButton.sprite.name);
    }

    [Fact]
    public void ShareAndLeaderboardAskTheStore()
    {
        Deal();
        NearlyFinished();
        FinishGame();
        Do("tap -2.5 -5", "wait 1", "tap 0 -5", "wait 1");
        Assert.Contains("share: " + ButtonScript.SharingMessage + " " + ButtonScript.ApplicationLink, Output);
        Assert.Contains("leaderboard: ", Output);
        // The last leaderboard line must carry GameCenterID and the final score.
        Assert.Contains(ButtonScript.GameCenterID + " " + ButtonScript.instance._score, Output.Split('\n').Last(l => l.Contains("leaderboard: ")));
    }

    [Fact]
    public void RemoveAdsAndRestoreBuyNothing_AdsStayOn()
    {
        Launch();
        // Remove ads and restore each report that nothing was bought; readytopurchase stays true
        // and "removead" stays 0.
        Do("wait 4", MenuSettings, "wait 2", "tap 0 -1", "wait 1", "tap 0 -3", "wait 1");
        Assert.Contains("remove ads: nothing was bought", Output);
        Assert.Contains("restore: nothing was bought", Output);
        Assert.True(StoreScript.readytopurchase);
        Assert.Equal(0, PlayerPrefs.GetInt("removead"));
        Do(Back, "wait 2", MenuSettings, "wait 2");
        // Reopening settings after Back shows a full-screen interstitial, checked on the last
        // interstitial line of the output.
        Assert.EndsWith("interstitial shown: " + ButtonScript.AdFullScreenGO, Output.Split('\n').Last(l => l.Contains("interstitial")).Trim());
    }

    [Fact]
    public void WatchVideoNeedsTheInternet_ThenHandsBackToGameOver()
    {
        Deal();
        NearlyFinished();
        FinishGame();
        // With connected false, the video tap only opens the internet dialog; with it true the ad
        // plays. Either way the game over screen stays up.
        StoreScript.connected = false;
        Do("tap 2.5 -5", "wait 1");
        Assert.Contains("dialog: Please connect to Internet", Output);
        Assert.DoesNotContain("video ad played", Output);
        Assert.Equal("GameOver Game Over", Screens());

        StoreScript.connected = true;
        Do("tap 2.5 -5", "wait 1");
        Assert.Contains("video ad played", Output);
        Assert.Equal("GameOver Game Over", Screens());
    }
}
