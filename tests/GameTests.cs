// Plays the game through the console host, as a player would, and reads what the stand-ins record.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// The temporary folder keeps test runs away from the default playerprefs.txt.
    /// </summary>
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "shooter-test-prefs.txt");
    /// <summary>
    /// Debug.log is static and outlives each test, and xUnit builds a new instance per test, so
    /// this count lets Log show only the current test's lines.
    /// </summary>
    readonly int mark = Debug.log.Count;

    /// <summary>
    /// Setting path drops the prefs held in memory, so with the file deleted each test starts with
    /// no stored keys.
    /// </summary>
    public GameTests()
    {
        File.Delete(prefs);
        PlayerPrefs.path = prefs;
    }

    /// <summary>
    /// Only the last command's drawing is returned, although every command runs its frames.
    /// </summary>
    static string Run(params string[] commands)
    {
        string drawn = null;
        foreach (var command in commands) drawn = Host.Run(command);
        return drawn;
    }
    string[] Log => Debug.log.Skip(mark).ToArray();

    /// <summary>
    /// The result is patrol, AI, patrolAI or empty, from whichever AI script the object has; the
    /// cast gives ?? one type.
    /// </summary>
    static string Mode(string name)
    {
        var g = GameObject.Find(name);
        var ai = (Behaviour)g.GetComponent<StaticEnemyAI>() ?? g.GetComponent<SniperEnemyAI>();
        return (g.GetComponent<PatrolBehavior>().enabled ? "patrol" : "") + (ai.enabled ? "AI" : "");
    }

    [Theory]
    [InlineData(1, "0")]
    [InlineData(2, "500")]
    [InlineData(3, "1000")]
    public void HudShowsHeaderScoresHealthAndAmmoFromTheLevelsStartScore(int level, string score)
    {
        // The BestScore set before the load is shown as the second number.
        Assert.Equal($"drawn: header_bg score bestscore \"{score}\" \"1200\" clockBG clockFG2 x37 clockFG x37 [pause] \"Ammo 0\" \"/\" \"0\"",
            Run("prefs BestScore 1200", "load " + level));
    }

    [Fact]
    public void EscapeAndThePauseButtonPauseAndResumeBringsAllBack()
    {
        Run("load 1");
        var audio = GameObject.Find("GameController").GetComponent<AudioSource>();
        foreach (var (pause, resume) in new[] { ("key Escape", "key Escape"), ("click pause", "click resume") })
        {
            Assert.Equal("drawn: pause [resume] [restart] [menu]", Run(pause, "wait 0.1"));
            Assert.Equal(0, Time.timeScale);
            Assert.False(audio.enabled);
            Assert.StartsWith("drawn: header_bg score", Run(resume, "wait 0.1"));
            Assert.Equal(1, Time.timeScale);
            Assert.True(audio.enabled);
        }
    }

    [Fact]
    public void PausePanelRestartsTheLevelAtItsStartScoreAndMenuLoadsLevel0()
    {
        // The PScore of 700 is dropped, because restart brings level 2 back to its start score of
        // 500.
        Run("load 2", "prefs PScore 700", "key Escape", "click restart", "wait 0.1");
        Assert.Equal(("Level2_practice", 500), (Application.loadedLevelName, GameController.Score));
        Run("key Escape", "click menu", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PauseRulesEscapeDoesNothingOnceDeadAndSoundOnFalseMutesOnResume()
    {
        // The point makes 0.0 a float, and that is the type pHealth is read with.
        Assert.EndsWith(" gameover [restart] [menu]", Run("load 1", "prefs pHealth 0.0", "key Escape"));
        Assert.False(GameController.isPause);
        Run("load 1", "prefs SoundOn False", "key Escape", "click resume");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void LevelClearsAtExactlyItsStartScorePlus500FreezesAfter2sAndNextLoadsTheNextLevel()
    {
        // Level 1 starts at 0, so 600 is past its mark of 500, yet only the exact score clears the
        // level.
        Assert.DoesNotContain("levelcleared", Run("load 1", "prefs PScore 600"));
        // The prefs frame plus 18 waited frames make 1.9 s at score 500, so the level is still
        // running; four more frames make 2.3 s, and time is then frozen.
        Assert.EndsWith(" levelcleared [next] [restart] [menu]", Run("prefs PScore 500", "wait 1.8"));
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.4");
        Assert.Equal(0, Time.timeScale);
        Assert.Single(Log, "The level1 complete ad is here");
        Run("click next", "wait 0.1");
        Assert.Equal(("Level2_practice", 500), (Application.loadedLevelName, GameController.Score));
    }

    [Fact]
    public void GameOverAtHealth0SavesTheBestFreezesAfter3sAndRestartReloads()
    {
        // Health is 0 from the third command's frame, which with 28 more frames makes 2.9 s, short
        // of the freeze; the next wait brings it to 3.3 s.
        Assert.EndsWith(" gameover [restart] [menu]", Run("load 1", "prefs PScore 300", "prefs pHealth 0.0", "wait 2.8"));
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.4");
        Assert.Equal(0, Time.timeScale);
        Assert.Single(Log, "Dead");
        // The 300 can only come from the file, so it proves that the best score was saved.
        PlayerPrefs.path = prefs; // read the saved file again, as the next start of the program would
        Assert.Equal(300, PlayerPrefs.GetInt("BestScore"));
        Assert.StartsWith("drawn: header_bg score bestscore \"0\" \"300\"", Run("click restart", "wait 0.1"));
    }

    [Fact]
    public void SavedBestScoreNeverFalls()
    {
        // The first death saves 1200; the second death scores 100 and must leave the best at 1200.
        Run("load 1", "prefs PScore 1200", "prefs pHealth 0.0", "click restart", "wait 0.1", "prefs PScore 100", "prefs pHealth 0.0", "click restart");
        Assert.StartsWith("drawn: header_bg score bestscore \"0\" \"1200\"", Run("wait 0.1"));
    }

    [Fact]
    public void HealthBarTakesTheOtherColourAt200AndAbove1000AndHealthFlagKeepsItFull()
    {
        // These are the bar's segment counts at health 200 and then at 1100.
        Assert.Contains(" clockFG2 x37 clockFG1 x8 ", Run("load 1", "prefs pHealth 200.0"));
        Assert.Contains(" clockFG2 x37 clockFG1 x41 ", Run("prefs pHealth 1100.0"));
        // With the Health flag set, health 0 still draws all 37 segments.
        Assert.Contains(" clockFG2 x37 clockFG x37 [pause]", Run("prefs Health 1", "prefs pHealth 0.0"));
    }

    [Fact]
    public void BloodOverlayShowsWhileAnEnemysFlagIsUpAndGoes03sLater()
    {
        Run("load 1");
        // The overlay appears on the next frame and is gone three frames, or 0.3 s, later.
        Assert.Contains(" blood ", Run("blood", "wait 0.1"));
        Assert.DoesNotContain(" blood ", Run("wait 0.3"));
        Run("wait 0.5"); // the DelayIt calls queued by each frame of the overlay have all run
        SniperEnemyAI.isDrawBloodTexture1 = true;
        Assert.Contains(" blood ", Run("wait 0.1"));
        Assert.DoesNotContain(" blood ", Run("wait 0.3"));
    }

    [Fact]
    public void SoldierTakesItsAiNearThePlayerOrWhileADeathClipPlaysAndPatrolsOtherwise()
    {
        Run("load 1");
        // The Soldier stands at x 30, so the player at 25 is close and at 0 is far.
        Assert.Equal("patrol", Mode("Soldier"));
        Run("move Player 25 0 0");
        Assert.Equal("AI", Mode("Soldier"));
        Run("move Player 0 0 0");
        Assert.Equal("patrol", Mode("Soldier"));
        // A playing death clip brings the AI back even with the player far away.
        Run("play Soldier Daying_on_back");
        Assert.Equal("AI", Mode("Soldier"));
    }

    [Fact]
    public void ZombieAndTowerWakeAtTheActivationDistanceAndStayAwake()
    {
        // Both keys are set before the load so the test can show that loading level 1 resets them
        // to 0.
        Run("prefs Music 1", "prefs Activated 1", "load 1");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("Activated")));
        // At x 40 the player is 10 from the zombie at 50, which is the activation distance, but 30
        // from the tower at 70.
        Run("move Player 40 0 0");
        Assert.Equal(("AI", "patrol"), (Mode("Zombie"), Mode("Tower")));
        // Once the player has come within reach of the tower at 80, going back to 0 leaves both
        // enemies awake.
        Run("move Player 80 0 0", "move Player 0 0 0");
        Assert.Equal(("AI", "AI"), (Mode("Zombie"), Mode("Tower")));
    }

    [Fact]
    public void SpawnerBringsEachDestroyedEnemyBackAtItsMarkerAndEnemy4AsksForAnAudioAd()
    {
        Run("load 1");
        // Each clone starts at its marker; destroy runs a frame, and within it a new clone appears
        // at the same marker.
        for (int i = 1; i <= 5; i++)
        {
            var marker = GameObject.Find("e" + i).transform.position;
            Assert.Equal(marker, GameObject.Find($"Enemy{i}(Clone)").transform.position);
            Run($"destroy Enemy{i}(Clone)");
            Assert.Equal(marker, GameObject.Find($"Enemy{i}(Clone)").transform.position);
        }
        // Across all five respawns, each audio-ad call appears exactly once.
        Assert.Equal(new[] { "AdController.initAdWithSectionId(YOUR_AD_SECTION_ID, audio)", "AdController.loadAudioAd()" },
            Log.Where(l => l.StartsWith("AdController")));
    }

    [Fact]
    public void BulletLogsTheTagOfWhatItHits()
    {
        Run("load 1", "hit MiniTankBullet Soldier");
        // The Soldier was built with no tag, so the bullet reports the default, Untagged.
        Assert.Contains("minitank bullet is hitting:    Untagged", Log);
    }

    [Fact]
    public void AdHelperIsMadeOnceWithItsIdsAndEachAdFlagShowsTheInterstitialOnce()
    {
        // Two loads must still leave one Ads object, and this check reads the whole log, not just
        // this test's lines.
        Run("load 1", "load 1");
        Assert.Single(GameObject.scene, g => g.name == "Ads");
        Assert.Single(Debug.log, l => l.StartsWith("new admob.admob"));
        Assert.Contains("new admob.admob(ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN, YOUR_AD_UNIT_ID, False)", Debug.log);
        int Shown() => Log.Count(l => l == "admob.admob.showInterstitial()");
        // Pausing, clearing the level and dying each add exactly one showing.
        Run("click pause", "wait 0.2");
        Assert.Equal(1, Shown());
        Run("click resume", "prefs PScore 500", "wait 0.2");
        Assert.Equal(2, Shown());
        Run("load 1", "prefs pHealth 0.0", "wait 0.2");
        Assert.Equal(3, Shown());
    }
}
