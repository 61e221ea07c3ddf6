// One test for each thing a player does in the menu, then the branches they rest on. Each test builds the menu
// scene through the example's own code, clicks as a player would and steps the stand-in's clock.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state (the engine host, prefs and the managers' static instances), which
/// is why the assembly turns off parallel runs.
/// </summary>
public class MenuTests {
    /// <summary>
    /// xUnit makes a new instance for each test, so every test builds its own scene, and Build's
    /// Reset wipes prefs and timers left by the previous one.
    /// </summary>
    MenuScene scene = MenuScene.Build();
    MenuHandler menu;

    /// <summary>
    /// Coins are saved before the launch so Start shows them; reports are cleared afterwards so
    /// assertions see only the test's own actions.
    /// </summary>
    void Launch(int coins = 0) {
        PlayerPrefs.SetInt("ludomainscore", coins);
        scene.Launch();
        menu = scene.menu;
        EngineHost.reports.Clear();
    }

    /// <summary>
    /// A name never saved reads as an empty string, so with only two names set the result is "A B"
    /// followed by two spaces.
    /// </summary>
    static string Names() {
        return string.Join(" ", Enumerable.Range(1, 4).Select(seat => PlayerPrefs.GetString("player" + seat + "name")));
    }

    /// <summary>
    /// Fill objects are untagged and the tagged prefabs sit outside the scene, so only live manager
    /// copies count; four means one per prefab.
    /// </summary>
    static int Managers() {
        return EngineHost.scene.Count(gameObject => gameObject.tag != "Untagged");
    }

    [Fact]
    public void LaunchCreatesEachManagerOnceWritesDefaultsAndShowsTheSavedCoins() {
        PlayerPrefs.SetString("PlayerColor", "B");
        PlayerPrefs.SetInt("NoOfPlayers", 4);
        // The saved colour and player count are set first to show that launching overwrites them
        // with R and 2.
        Launch(130);
        Assert.Equal(4, Managers());
        // A second Awake must not add copies: the count stays at four.
        EngineHost.Send(scene.singleton, "Awake");
        Assert.Equal(4, Managers());
        Assert.Equal("R", PlayerPrefs.GetString("PlayerColor"));
        Assert.Equal(2, PlayerPrefs.GetInt("NoOfPlayers"));
        Assert.False(menu.panelSelectionParent.activeSelf || menu.coinPanel.activeSelf || menu.moreButton.gameObject.activeSelf);
        Assert.Same(menu.musicOnSprite, menu.musicImage.sprite);
        Assert.Equal("130", menu.scoreText.text);
    }

    [Fact]
    public void LaunchKeepsMusicAndSoundOffWhenSavedOff() {
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.SetInt("sound", 0);
        Launch();
        Assert.Same(menu.musicOffSprite, menu.musicImage.sprite);
        Assert.Same(menu.soundOffSprite, menu.soundImage.sprite);
        // With both saved off, a click makes no report, so no click sound plays.
        menu.WithComputer();
        Assert.Empty(EngineHost.reports);
    }

    [Fact]
    public void PlayWithComputerTakes100CoinsAndLoadsMainAfterOneSecond() {
        Launch(100);
        menu.WithComputer();
        menu.ThreePlayer(true);
        menu.TwoPlayer(false);
        menu.Next();
        // Green is switched on before red is switched off; the stored colour ends up G.
        menu._SelectGreenPlayer(true);
        menu._SelectRedPlayer(false);
        menu.PlayGame();
        Assert.Equal("0", menu.scoreText.text);
        // The coins go at once, but the scene load waits one second on the clock.
        Assert.DoesNotContain("LoadScene MAIN", EngineHost.reports);
        EngineHost.Step(1f);
        Assert.Contains("LoadScene MAIN", EngineHost.reports);
        Assert.Equal(3, PlayerPrefs.GetInt("NoOfPlayers"));
        Assert.Equal("G", PlayerPrefs.GetString("PlayerColor"));
        // The test expects all four seats named, even in a three-player game.
        Assert.Equal("You Computer1 Computer2 Computer3", Names());
    }

    [Fact]
    public void PlayGameWith99CoinsShowsThePopupAndALocalGameStartsAtOnce() {
        Launch(99);
        menu.WithComputer();
        menu.PlayGame();
        EngineHost.Step(1f);
        Assert.StartsWith("You don't have sufficient coins", menu.scoreCollectionMainText.text);
        Assert.True(menu.moreButton.gameObject.activeSelf);
        Assert.DoesNotContain("LoadScene MAIN", EngineHost.reports);
        // A local game needs no coins: it loads without a clock step and leaves all 99.
        menu.LocalMultiplayer();
        menu.PlayGame();
        Assert.Contains("LoadScene MAIN", EngineHost.reports);
        Assert.Equal(99, ScoreManager.instance.GetCurrentScore());
    }

    [Fact]
    public void LocalMultiplayerStoresOnlyTheChosenCountsNamesAndLoadsMain() {
        Launch();
        // A stale fourth name shows that a three-player game writes only three names and ignores
        // input4_4.
        PlayerPrefs.SetString("player4name", "Old");
        menu.LocalMultiplayer();
        menu.FourP();
        Assert.True(menu.panel4p.activeSelf && menu.button4p.GetComponent<Outline>().enabled);
        menu.ThreeP();
        Assert.False(menu.panel4p.activeSelf || menu.button4p.GetComponent<Outline>().enabled);
        menu.input3_1.text = "Ann";
        menu.input3_2.text = "Bob";
        menu.input3_3.text = "Cy";
        menu.input4_4.text = "Dee";
        menu.LocalMPlayerNext();
        Assert.Equal("Ann Bob Cy Old", Names());
        Assert.Contains("LoadScene MAIN", EngineHost.reports);
    }

    [Fact]
    public void OnlineAndFriendsOpenTheComingSoonPanel() {
        Launch();
        menu.OnlineMultiplayer();
        Assert.True(menu.comingSoonPanel.activeSelf);
        menu.CloseComingSoonPanel();
        Assert.False(menu.comingSoonPanel.activeSelf);
        menu.PlayWithFriends();
        Assert.True(menu.comingSoonPanel.activeSelf);
    }

    [Fact]
    public void SettingsSlideTheButtonsAndTurnMusicAndSoundOffAndOn() {
        Launch();
        menu.musicStopRect.localPosition = new Vector3(0, 100, 0);
        menu.OpenSettingPanel();
        // musicStopRect's position is where the music button lands once the 0.3 s slide ends;
        // closing takes it back to 0 within a second.
        EngineHost.Step(0.3f);
        Assert.Equal(100, menu.musicButton.transform.localPosition.y);
        menu.Music();
        menu.Sound();
        // Both start on after launch, so one press each stores 0 and the sum is 0.
        Assert.Equal(0, PlayerPrefs.GetInt("music") + PlayerPrefs.GetInt("sound"));
        Assert.Same(menu.soundOffSprite, menu.soundImage.sprite);
        Assert.True(SoundsManager.instance.musicSource.mute && SoundsManager.instance.soundSource.mute);
        EngineHost.reports.Clear();
        menu.Music();
        // Only the log and the music clip: the click sound stays silent because sound is still
        // off.
        Assert.Equal(new[] { "Debug.Log: Music", "plays musicClip" }, EngineHost.reports);
        menu.CloseSettingPanel();
        EngineHost.Step(1f);
        Assert.False(menu.panelSetting.activeSelf);
        Assert.Equal(0, menu.musicButton.transform.localPosition.y);
    }

    [Fact]
    public void RulesAndInfoOpenAndClose() {
        Launch();
        menu.Rules();
        Assert.True(menu.panelRules.activeSelf);
        Assert.Equal("CLOSE", scene.rulesButtonText.text);
        menu.Rules();
        Assert.False(menu.panelRules.activeSelf);
        Assert.Equal("RULES", scene.rulesButtonText.text);
        menu.Info();
        Assert.True(menu.extraInfoPanel.activeSelf);
        menu.CloseRulesPanel();
        Assert.False(menu.extraInfoPanel.activeSelf);
    }

    [Fact]
    public void BackKeyAsksForTheNativeExitOnlyWithNothingOpen() {
        Launch();
        // With nothing open, a single Escape frame reports the native exit call.
        EngineHost.Frame(KeyCode.Escape);
        Assert.Contains("com.tallazo.renretia.RalvaRel.viewExit()", EngineHost.reports);
        menu.Coin();
        EngineHost.reports.Clear();
        // With the coin panel open, the same key closes it instead of asking to exit.
        EngineHost.Frame(KeyCode.Escape);
        Assert.False(menu.coinPanel.activeSelf);
        Assert.DoesNotContain("com.tallazo.renretia.RalvaRel.viewExit()", EngineHost.reports);
        menu.escapePanel.SetActive(true);
        menu.No();
        Assert.False(menu.escapePanel.activeSelf);
        menu.Yes();
        Assert.True(EngineHost.quitting);
    }

    [Fact]
    public void BackKeepsTheCoinPanelDuringAVideoClosesRulesAloneAndSettingsAfterTheirSlide() {
        Launch();
        menu.Coin();
        // While a video runs, Back leaves the coin panel open; the first Back closes only the
        // rules.
        menu.isVideoOngoing = true;
        menu.OpenSettingPanel();
        menu.Rules();
        menu.Back();
        EngineHost.Step(1f);
        Assert.True(menu.coinPanel.activeSelf && menu.panelSetting.activeSelf);
        Assert.False(menu.panelRules.activeSelf);
        menu.Back();
        // The settings panel is still up 0.25 s after the second Back and gone by 0.35 s, so it
        // hides only after its slide.
        EngineHost.Step(0.25f);
        Assert.True(menu.panelSetting.activeSelf);
        EngineHost.Step(0.1f);
        Assert.False(menu.panelSetting.activeSelf);
    }

    [Fact]
    public void CoinOffersTheVideoOnlyWhenOneIsLoaded() {
        Launch();
        menu.Coin();
        Assert.True(menu.coinPanel.activeSelf && menu.adsButton.interactable);
        // Offline, the ad service reports no loaded video, which disables the video button and
        // shows the notice.
        Application.internetReachability = NetworkReachability.NotReachable;
        menu.Coin();
        Assert.False(menu.adsButton.interactable);
        Assert.Equal("There is no video available at this time", menu.textAds.text);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        menu.isVideoOngoing = true;
        // Skipping clears the flag and, with the device online again, re-enables the button.
        menu.VideoSkipped();
        Assert.False(menu.isVideoOngoing);
        Assert.True(menu.adsButton.interactable);
    }

    [Fact]
    public void WatchVideoAdOfflineAsksToCheckTheNetAndOnlineShowsTheVideoWithoutCoinsOrAReset() {
        Launch();
        menu.WithComputer();
        menu.ThreePlayer(true);
        menu.Coin();
        EngineHost.reports.Clear();
        Application.internetReachability = NetworkReachability.NotReachable;
        // Offline, the only report is the native check-the-network call.
        menu.WatchVideoAd();
        Assert.Equal(new[] { "com.tallazo.renretia.RalvaRel.viewShowAd(checknet)" }, EngineHost.reports);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        menu.WatchVideoAd();
        Assert.Contains("com.tallazo.renretia.RalvaRel.viewShowVideo()", EngineHost.reports);
        // Showing the video adds no coins and resets neither the open panels nor the chosen player
        // count.
        Assert.Equal(0, ScoreManager.instance.GetCurrentScore());
        Assert.True(menu.coinPanel.activeSelf && menu.panelSelectionParent.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("NoOfPlayers"));
    }

    [Fact]
    public void RewardLudoUserAdds100AndItsCoinsAreGoneWhenTheyLand() {
        Launch(20);
        menu.Coin();
        menu.RewardLudoUser();
        Assert.True(menu.rewardPanel.activeSelf);
        Assert.False(menu.coinChildPanel.activeSelf);
        // 20 saved plus the 100 reward gives 120; the 13 children under rewardParentPanel are all
        // gone after one second on the clock.
        Assert.Equal("120", menu.scoreText.text);
        Assert.Equal(13, menu.rewardParentPanel.childCount);
        EngineHost.Step(1f);
        Assert.Equal(0, menu.rewardParentPanel.childCount);
    }

    [Fact]
    public void RateShareAndLikeCallTheNativePlugin() {
        Launch();
        menu.RateGame();
        menu.ShareGame();
        menu.Like();
        // Native reports are cut to the part after the class name; share and like both end in
        // viewShowMore.
        Assert.Equal(new[] { "viewRate()", "viewShowMore()", "viewShowMore()" },
            EngineHost.reports.Where(report => report.StartsWith("com.")).Select(report => report.Substring("com.tallazo.renretia.RalvaRel.".Length)));
    }

    [Fact]
    public void ShareIntentHandsTheTextToTheOsHookBridge() {
        // Needs no launch: Build's Reset in the field initializer has cleared earlier reports, so
        // the call's single report is all there is.
        OSHookBridge.shareIntent("Play LUDO");
        Assert.Equal(new[] { "com.lannovel.oshook.Bridge.shareIntent(Play LUDO)" }, EngineHost.reports);
    }
}
