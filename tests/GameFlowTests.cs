/*
 * Drives the game through Play: each test starts a level, runs command scripts of taps, waits,
 * moves and axis inputs, then checks panels, preferences, time scale and the text the game wrote
 * to the console. Play.Logged is called before an action to drop earlier output, so the next call
 * returns only what that action logged. The ad tests reach into ZalrefenSdk.Instance and its
 * adSequences directly, replacing or editing them to choose which network is tried. Tests share
 * static game state, which Play.Start or Engine.Reset replaces at the start of each, and they run
 * one at a time.
 */
using System;
using GymPlayer;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

// GameManager's buttons, game over and the ad SDK, in the player's scene.
public class GameFlowTests
{
    /// <summary>
    /// Log text expected when ad sequence 2 is shown and its rewarded-video network fails; the
    /// pause, game over and sequence tests all look for it.
    /// </summary>
    const string Sequence2 = "Failed: ADMOBREWARDEDVIDEO";

    [Fact]
    public void PauseFreezesTimeGrowsThePanelAndShowsSequence2UntilResume()
    {
        Play.Start(3);
        Play.Run("wait 1");
        // Discards what was logged during start-up, so the next Logged call holds only the pause
        // output.
        Play.Logged();
        Play.Run("tap GameManager btn_pause");
        Assert.Contains(Sequence2, Play.Logged());
        // Time.time is read before the wait; with timeScale at 0 it must not advance over the 1.1
        // second wait.
        float time = Time.time;
        Play.Run("wait 1.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(time, Time.time);
        Assert.True(Play.Active("pnPause"));
        Assert.False(Play.Active("pnGamePlay"));
        // After 1.1 s the pause panel has grown to unit scale.
        Assert.Equal(Vector3.one, Play.Obj("pnPause").transform.localScale);
        Assert.False(bl_HudManager.instance.render);
        // Two commands in one script, split on ';' by Play.Run.
        Play.Run("tap GameManager btn_resume;wait 1.1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Active("pnPause"));
        Assert.True(Play.Active("pnGamePlay"));
        Assert.True(bl_HudManager.instance.render);
    }

    [Fact]
    public void NextReplayAndMainMenuLoadTheirScenes()
    {
        // Level 5 with level 5 unlocked, so the walkthrough can complete it and Next has a level
        // to go to.
        Play.Start(5, 5);
        Play.Walkthrough(5);
        Play.Run("tap GameManager btn_Next;wait 0.5");
        Assert.Equal(6, Preferences.Instance.Level);
        Assert.True(Play.Active("Truck"));
        // Kept to show that Replay reloads the scene: a new GameManager instance must appear while
        // the mission stays Mission6.
        GameManager first = GameManager.Instance;
        Play.Run("tap GameManager btn_Replay;wait 0.5");
        Assert.NotSame(first, GameManager.Instance);
        Assert.Equal(Mission.Mission6, MissionAI.instance.mission);
        // Level 10 is the last: Next leaves Level at 10 and that level's Trainee is active.
        Play.Start(10);
        Play.Run("tap GameManager btn_Next;wait 0.5");
        Assert.Equal(10, Preferences.Instance.Level);
        Assert.True(Play.Active("Trainee"));
        // Checked in two steps, not ended after 0.4 s and ended after a further 0.2 s, which
        // bounds the main menu delay between 0.4 and 0.6 s.
        Play.Run("tap GameManager btn_MainMenu;wait 0.4");
        Assert.False(Program.Ended);
        Play.Run("wait 0.2");
        Assert.True(Program.Ended);
    }

    [Fact]
    public void OnlyTheHighestUnlockedLevelUnlocksAndTheLastHidesNext()
    {
        // Level 5 with 7 unlocked: completing a level below the highest unlocked one leaves
        // LevelUnlock at 7 and Next visible.
        Play.Start(5, 7);
        Play.Run("wait 0.5;tap GameManager LevelComplete;wait 2.5");
        Assert.Equal(7, Preferences.Instance.LevelUnlock);
        Assert.True(Play.Active("NextButton"));
        // Level 10 with 10 unlocked: the unlock stays at 10, Next is hidden, and Main Menu and
        // Replay sit at x = -250 and 250.
        Play.Start(10, 10);
        Play.Run("wait 0.5;tap GameManager LevelComplete;wait 2.5");
        Assert.Equal(10, Preferences.Instance.LevelUnlock);
        Assert.False(Play.Active("NextButton"));
        Assert.Equal(-250, Play.Obj("MainMenuButton").transform.localPosition.x);
        Assert.Equal(250, Play.Obj("ReplayButton").transform.localPosition.x);
    }

    [Fact]
    public void HittingTheBarrierIsGameOverAndOnlyTheFirstOutcomeCounts()
    {
        Play.Start(1);
        // Waits 24 s into level 1 and moves the player to TrailerDoor, from where reversing
        // reaches Barrier.
        Play.Run("wait 24;move Player TrailerDoor;wait 2");
        Play.Logged();
        int stays = 0;
        // Counts the barrier's stay events; exactly one is expected over the 2 s of reversing into
        // it.
        Play.Get<OnCollisionAction>("Barrier").On_Collision_Stay.AddListener(() => stays++);
        Play.Run("axis Vertical -1;wait 2");
        Assert.Equal(1, stays);
        Assert.True(Play.Active("pnGameOver"));
        Assert.False(Play.Active("pnGamePlay"));
        Assert.Contains(Sequence2, Play.Logged());
        // After game over a LevelComplete tap changes nothing: no level-complete panel, and
        // LevelUnlock still 1.
        Play.Run("tap GameManager LevelComplete;wait 3");
        Assert.False(Play.Active("pnLevelComplete"));
        Assert.Equal(1, Preferences.Instance.LevelUnlock);
        Play.Start(3);
        // The reverse order in level 3, with no wait between the taps: LevelComplete first keeps
        // its panel and GameOver is ignored.
        Play.Run("wait 0.5;tap GameManager LevelComplete;tap GameManager GameOver;wait 2");
        Assert.True(Play.Active("pnLevelComplete"));
        Assert.False(Play.Active("pnGameOver"));
    }

    [Fact]
    public void MoreFunOpensItsAddressAndRateUsNamesTheApplication()
    {
        Play.Start(1);
        // The short wait lets the scene start before the button is tapped; the opened address is
        // read from the OpenURL log line.
        Play.Run("wait 0.1;tap GameManager btn_moreFun");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=builder.games", Play.Logged());
        // The rate link is the store details address followed by Application.identifier.
        Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier, ZalrefenSdk.Instance.RateUsURL());
    }

    [Fact]
    public void AnSdkReadBeforeItsAwakeNamesTheApplicationAndShowsABannerNotEnabledAtStart()
    {
        // Builds a bare scene by hand, without Play.Start, and sets the SDK's fields inside
        // LoadScene.
        Engine.Reset();
        ZalrefenSdk sdk = null;
        Engine.LoadScene(() =>
        {
            sdk = new GameObject("ZalrefenSdk").AddComponent<ZalrefenSdk>();
            sdk.ZalrefenCrossPromo = new GameObject("ZalrefenCrossPromo");
            sdk.adSequences = new AdSequence[0];
            sdk.gpAdmobBannerID = "banner-unit";
            // Reads the SDK through Instance while the scene is still being set up, before its
            // Awake.
            ZalrefenSdk.Instance.LogScreen("Loading");
        });
        Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier, sdk.RateUsURL());
        // No banner exists after load although a banner unit id was set; ShowBanner then creates
        // one that is visible.
        Assert.Null(sdk.adMob.bannerView);
        sdk.ShowBanner();
        Assert.True(sdk.adMob.bannerView.visible);
    }

    [Fact]
    public void SequencesRotateAndSkipFirstSkipsOnlyTheFirstCall()
    {
        Play.Start(1);
        Play.Run("wait 0.1");
        ZalrefenSdk sdk = ZalrefenSdk.Instance;
        Play.Logged();
        // The first call to sequence 2 tries rewarded video, which fails and logs Sequence2.
        sdk.ShowSequence(2);
        Assert.Contains(Sequence2, Play.Logged());
        Play.Run("wait 0.1");
        // The second call has moved on to the house interstitial, and Count reads 0 afterwards.
        sdk.ShowSequence(2);
        Assert.Contains("Ad shown: Interstitial house-unit", Play.Logged());
        Assert.Equal(0, sdk.adSequences[2].Count);
        // Sequence 3 logs nothing at all when shown.
        sdk.ShowSequence(3);
        Assert.Equal("", Play.Logged());
        // With skipFirst set, the first ShowSequence(1) shows no ad and the next one shows the
        // interstitial unit.
        sdk.adSequences[1].skipFirst = true;
        sdk.ShowSequence(1);
        Assert.DoesNotContain("Ad shown", Play.Logged());
        Play.Run("wait 0.1");
        sdk.ShowSequence(1);
        Assert.Contains("Ad shown: Interstitial interstitial-unit", Play.Logged());
    }

    [Fact]
    public void AFailedNetworkFallsOverAsShowFailoverIsWritten()
    {
        Play.Start(1);
        Play.Run("wait 0.1");
        ZalrefenSdk sdk = ZalrefenSdk.Instance;
        GameObject promo = Play.Obj("CrossPromoScreen");
        // Replaces every sequence with one single-network sequence and its two fail-overs, shows
        // it after a 0.1 s wait, and returns only the log of that call.
        Func<AdNetwork, AdNetwork, AdNetwork, string> show = (network, failOver, failOver2) =>
        {
            Play.Run("wait 0.1");
            Play.Logged();
            sdk.adSequences = new[] { new AdSequence { adSequence = new[] { network }, failOver = failOver, failOver2 = failOver2 } };
            sdk.ShowSequence(0);
            return Play.Logged();
        };
        // A fail-over equal to the failed network is not tried, so no "fail over result" line
        // appears.
        string same = show(AdNetwork.ADMOBREWARDEDVIDEO, AdNetwork.ADMOBREWARDEDVIDEO, AdNetwork.SABLOINTERSTITIAL);
        Assert.Contains(Sequence2, same);
        Assert.DoesNotContain("fail over result", same);
        // A distinct fail-over that succeeds logs result True and leaves the cross promo screen
        // hidden.
        string first = show(AdNetwork.ADMOBREWARDEDVIDEO, AdNetwork.ADMOBINTERSTITIAL, AdNetwork.SABLOINTERSTITIAL);
        Assert.Contains("fail over result True", first);
        Assert.False(promo.activeSelf);
        // Re-requests the house interstitial before the next show; that case logs result False and
        // falls through to the cross promo screen.
        sdk.adMob.RequestHouseInterstitial("");
        string second = show(AdNetwork.ADMOBHOUSEINTERSTITIAL, AdNetwork.ADMOBREWARDEDVIDEO, AdNetwork.SABLOINTERSTITIAL);
        Assert.Contains("fail over result False", second);
        Assert.Contains("Cross promo shown", second);
        Assert.True(promo.activeSelf);
    }

    [Fact]
    public void BannerAndNativeAreRequestedAtStartAndShowAndHide()
    {
        Play.Start(1);
        Play.Run("wait 0.1");
        ZalrefenSdk sdk = ZalrefenSdk.Instance;
        // Start-up alone requests the native ad and the banner: the banner is loaded but hidden,
        // and the native starts hidden.
        Assert.Contains("Ad shown: Native native-unit", Play.Logged());
        Assert.True(sdk.adMob.bannerView.IsLoaded());
        Assert.False(sdk.adMob.bannerView.visible);
        Assert.True(sdk.adMob.hideNative);
        sdk.ShowBanner();
        sdk.ShowNative();
        Assert.True(sdk.adMob.bannerView.visible);
        Assert.False(sdk.adMob.hideNative);
        sdk.HideBanner();
        Assert.False(sdk.adMob.bannerView.visible);
    }

    [Fact]
    public void ScreensAndPlayerDetailsReachAnalytics()
    {
        Play.Start(1);
        ZalrefenSdk.Instance.LogScreen("Level1");
        // Age 30 is logged as a birth year of the current year minus 30.
        ZalrefenSdk.Instance.SetGenderAge(Gender.Female, 30);
        string log = Play.Logged();
        Assert.Contains("Analytics: CustomEvent Level1", log);
        Assert.Contains("Analytics: SetUserGender Female", log);
        Assert.Contains("Analytics: SetUserBirthYear " + (DateTime.Today.Year - 30), log);
    }
}
