/*
 * Plays the game through the static Host as a player would. Each test opens a scene, sends
 * commands (click, press, release, key, select, wait) and then checks the scene name, the named
 * objects, the texts and the save file. The constructor points Application.persistentDataPath at a
 * new temporary folder, seeds Random with 7 and silences the screen and error output. Dispose puts
 * the error writer back and deletes the folder. Save writes a best score before a scene opens, and
 * SavedScore reads it back through PlayerScore.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, played through the host's scenes as a player would, then the rules that the
/// jobs rest on. Each test has its own save folder and a fixed random seed.
/// </summary>
public class JobTests : System.IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own empty folder and
    /// starts with no save file unless it calls Save.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// Holds the real error writer so that Dispose can restore it after the constructor swaps in
    /// TextWriter.Null.
    /// </summary>
    readonly TextWriter log = System.Console.Error;

    public JobTests()
    {
        Application.persistentDataPath = folder;
        // The fixed seed makes the random spawns repeat on every run, so the exact counts and
        // positions asserted below hold.
        Random.InitState(7);
        Host.Screen = TextWriter.Null;
        // Silences game logging; the Testing-scene test swaps in its own StringWriter to read what
        // is logged.
        System.Console.SetError(TextWriter.Null);
    }

    public void Dispose()
    {
        System.Console.SetError(log);
        Directory.Delete(folder, true);
    }

    string SaveFile => Path.Combine(folder, "JSONFolder.txt");
    int SavedScore => JsonUtility.FromJson<PlayerScore>(File.ReadAllText(SaveFile)).score;
    /// <summary>
    /// Writes a JSON object with only a score field; for example, Save(4000) gives {"score": 4000},
    /// which SavedScore reads back as 4000.
    /// </summary>
    void Save(int score) => File.WriteAllText(SaveFile, "{\"score\": " + score + "}");

    /// <summary>
    /// StartGame passes a null scene, and the commands that follow it expect the main menu's
    /// StartKnop.
    /// </summary>
    static void Play(string scene, params string[] commands)
    {
        Host.Open(scene);
        Do(commands);
    }

    static void Do(params string[] commands)
    {
        // Commands go to Host.Command one at a time in the given order, so a press has to come
        // before the wait it should last through.
        foreach (string command in commands) Host.Command(command);
    }

    /// <summary>
    /// Needs no save, so it starts the worm that score 0 offers; tests for other worms call Save
    /// first, with 2000 for OrangeWorm and 8000 for GreenWorm.
    /// </summary>
    static void StartGame(string wormButton) => Play(null, "click StartKnop", "click " + wormButton);
    /// <summary>
    /// Returns null when no object has that name, so Assert.Null can check that something was
    /// removed.
    /// </summary>
    static Transform Find(string name) => GameObject.Find(name)?.transform;
    /// <summary>
    /// Picks the last matching root, to get the latest of several clones with one name; Last throws
    /// if none match.
    /// </summary>
    static Transform Newest(string name) => Engine.Roots().Last(g => g.name == name).transform;
    static int Count(string name) => Engine.Roots().Count(g => g.name == name);
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Each child of Hearts counts as one heart.
    /// </summary>
    static int Hearts => Find("Hearts").childCount;

    static void PlayUntilGameOver()
    {
        // Steps 0.1 s at most 300 times, which is 30 game seconds, and stops as soon as the scene
        // is no longer Game. Callers then assert GameOver, so a longer game fails instead of
        // hanging.
        for (int i = 0; i < 300 && Engine.sceneName == "Game"; i++) Do("wait 0.1");
    }

    [Fact]
    public void MainMenuWritesZeroOnFirstLaunch_ShowsTheBestScore_AndStartOpensTheSelection()
    {
        Play(null);
        // No save file existed before this first launch, so reading 0 shows the menu wrote one.
        Assert.Equal(0, SavedScore);
        Save(1234);
        Play(null);
        Assert.Equal("1234", Text("HighscoreText"));
        Do("click StartKnop");
        Assert.Equal("WormSelectie", Engine.sceneName);
    }

    [Fact]
    public void SelectionShowsTheWormsThatTheBestScoreUnlocks()
    {
        Save(4000);
        Play("WormSelectie");
        Assert.NotNull(Find("DefaultWorm"));
        Assert.NotNull(Find("OrangeWorm"));
        Assert.NotNull(Find("BlueWorm"));
        Assert.Null(Find("GreenWorm"));
    }

    [Fact]
    public void ChoosingAWormOpensTheGameWithThatWormAndItsHearts()
    {
        Save(8000);
        Play("WormSelectie", "click GreenWorm");
        Assert.Equal("Game", Engine.sceneName);
        Assert.NotNull(Find("GoldenWorm(Clone)"));
        Assert.Equal(10, Hearts);
    }

    [Fact]
    public void HoldingAMoveButtonMovesAndTurnsTheWorm_LettingGoStopsIt_AndTheCameraFollows()
    {
        StartGame("DefaultWorm");
        Do("press ButtonRechts", "wait 1", "release ButtonRechts");
        Transform worm = Find("DefaultWorm(Clone)");
        float x = worm.position.x;
        // Holding for 1 s at moveSpeed 5 (read in the pick-up test) gives about 5 units from the
        // start at x 0.
        Assert.InRange(x, 5, 5.2);
        Do("wait 0.5");
        Assert.Equal(x, worm.position.x);
        Assert.Equal(x, Find("Camera").position.x);
        Do("press ButtonLinks");
        // A negative x scale is the mirrored worm, facing left.
        Assert.True(worm.localScale.x < 0);
        Assert.True(worm.position.x < x);
    }

    [Fact]
    public void ScoreRisesTenASecond_AndTheTimerCountsMinutesAndSeconds()
    {
        StartGame("DefaultWorm");
        Do("wait 3.1");
        // After 3.1 s the score is 30: ten for each whole second, and the extra 0.1 s does not
        // count yet.
        Assert.Equal("Score: 30", Text("ScoreText"));
        Assert.Equal("00:03", Text("TimerText"));
    }

    [Fact]
    public void EverySecondAMouseBirdAndMoleSpawn_AndEveryThirtySecondsTheyGetMoreHp()
    {
        StartGame("DefaultWorm");
        Do("wait 1");
        Assert.Equal(1, Count("Mouse(Clone)"));
        Assert.Equal(5, Mathf.Abs(Newest("Bird(Clone)").position.y));
        Assert.Equal(5, Mathf.Abs(Newest("Mole(Clone)").position.x));
        Assert.Equal(1, Newest("Mouse(Clone)").GetComponent<Mouse>().GetHp());
        // Setting timerValue to 30 skips to the next level, so the next spawns get more hp: the
        // mouse goes from 1 to 1.2 and the mole to 1.1.
        Object.FindFirstObjectByType<Timer>().timerValue = 30;
        Do("wait 1");
        Assert.Equal(2, Count("Mouse(Clone)"));
        Assert.Equal(1.2f, Newest("Mouse(Clone)").GetComponent<Mouse>().GetHp(), 0.001f);
        Assert.Equal(1.1f, Newest("Mole(Clone)").GetComponent<Mole>().GetHp(), 0.001f);
    }

    [Fact]
    public void EnemiesChaseSweepDiveOrStand_AndATouchCostsAHeartAndRemovesTheEnemy()
    {
        Save(8000);
        Play("WormSelectie", "click GreenWorm", "wait 1");
        Transform mouse = Newest("Mouse(Clone)"), bird = Newest("Bird(Clone)"), mole = Newest("Mole(Clone)");
        Vector3 mouseAt = mouse.position, birdAt = bird.position, moleAt = mole.position;
        Do("wait 0.5");
        // Over 0.5 s the mouse gets 2.4 to 2.6 units closer to the centre, about 5 units a second.
        Assert.InRange(Mathf.Abs(mouseAt.x) - Mathf.Abs(mouse.position.x), 2.4f, 2.6f);
        Assert.InRange(Mathf.Abs(bird.position.x - birdAt.x), 0.9f, 1.1f);
        Assert.Equal(birdAt.y, bird.position.y);
        Assert.Equal(moleAt, mole.position);
        Assert.True(mole.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(-22, Find("Frog").position.x);
        Do("wait 2");
        Assert.True(mouse == null);
        Assert.Equal(9, Hearts);
        Do("wait 5");
        Assert.Contains(Engine.Roots(), g => g.name == "Bird(Clone)" && g.transform.position.y < 4);
    }

    [Fact]
    public void DefaultWormAimsAtTheNearestEnemy_FiresOncePerCooldown_AndAKillScores100()
    {
        StartGame("DefaultWorm");
        Assert.Equal(3, Hearts);
        Do("wait 1");
        Transform gun = Find("Gun"), mole = Newest("Mole(Clone)");
        Vector2 aim = ((Vector2)mole.position - (Vector2)gun.position).normalized;
        // For unit vectors, a dot product near 1 means gun.right points straight at the mole.
        Assert.InRange(aim.x * gun.right.x + aim.y * gun.right.y, 0.999f, 1.001f);
        // Two clicks in the same frame give one projectile, because the second click falls inside
        // the cooldown.
        Do("click Schietknop", "click Schietknop");
        Assert.Equal(1, Count("Projectile(Clone)"));
        Do("wait 0.5");
        Assert.True(mole == null);
        // 110 is 10 for the one second played plus 100 for the kill.
        Assert.Equal("Score: 110", Text("ScoreText"));
    }

    [Fact]
    public void ChineseWormThrowsFiveShurikensAtMostEveryHalfSecond()
    {
        Save(2000);
        Play("WormSelectie", "click OrangeWorm", "wait 1");
        Assert.Equal(5, Hearts);
        // One throw gives five shurikens; the second click comes too soon, and only after 0.5 s
        // does a click throw five more.
        Do("click Schietknop", "click Schietknop");
        Assert.Equal(5, Count("Shuriken(Clone)"));
        Do("wait 0.5", "click Schietknop");
        Assert.Equal(10, Count("Shuriken(Clone)"));
    }

    [Fact]
    public void GoldenWormFiresTheMinigunWhileSchietknopIsHeld()
    {
        Save(8000);
        Play("WormSelectie", "click GreenWorm", "press Schietknop", "wait 0.5");
        Assert.InRange(Count("MiniGunBullet(Clone)"), 5, 10);
        Do("release Schietknop", "wait 0.5");
        Assert.Equal(0, Count("MiniGunBullet(Clone)"));
    }

    [Fact]
    public void BowArrowPassesTwoEnemiesAndIsSpentOnTheThird()
    {
        Play("Testing", "click BoogKnop", "wait 0.5");
        Assert.InRange(Find("Arrow(Clone)").position.x, -0.25f, 0.25f);
        Do("wait 0.1");
        Assert.Null(Find("Arrow(Clone)"));
    }

    [Fact]
    public void ArrowCountsOnlyEnemiesTowardItsHitLimit()
    {
        Play("Testing");
        // A wall box with no Rigidbody2D sits on the arrow's path; the arrow is still there
        // afterwards, so hitting a non-enemy did not use up its limit.
        new GameObject("Muur").AddComponent<BoxCollider2D>().transform.position = new Vector3(-4.5f, 0, 0);
        Do("click BoogKnop", "wait 0.5");
        Assert.NotNull(Find("Arrow(Clone)"));
    }

    [Fact]
    public void HpPickUpGivesAHeartBackUpToTheWormsHp_AndSpeedPickUpAddsOneSpeed()
    {
        StartGame("DefaultWorm");
        Do("wait 3.5");
        // 3.5 s into the game an enemy has already cost one of the three hearts.
        Assert.Equal(2, Hearts);
        Drop(hp: true);
        Assert.Equal(3, Hearts);
        Drop(hp: true);
        // A second hp pick-up at full hearts leaves 3, since hearts stop at the worm's hp.
        Assert.Equal(3, Hearts);
        Assert.Equal(5, Object.FindFirstObjectByType<PlayerMovement>().moveSpeed);
        Drop(hp: false);
        Assert.Equal(6, Object.FindFirstObjectByType<PlayerMovement>().moveSpeed);
    }

    /// <summary>Drops a pick-up on the worm as an enemy's PowerUpDrop does.</summary>
    static void Drop(bool hp)
    {
        Frog frog = Object.FindFirstObjectByType<Frog>();
        // powerUp and powerup are two separate prefab fields that differ only in the capital U;
        // the flag is set right after Instantiate, before any frame runs.
        GameObject pickUp = Object.Instantiate(hp ? frog.powerUp : frog.powerup, Object.FindFirstObjectByType<Worm>().transform.position, Quaternion.identity);
        if (hp) pickUp.GetComponent<PowerUps>().hpPickUp = true;
        else pickUp.GetComponent<PowerUps>().speedPickUp = true;
        // The short wait lets a frame run so the pick-up's contact with the worm is handled and
        // the pick-up is removed.
        Do("wait 0.02");
        Assert.True(pickUp == null);
    }

    [Fact]
    public void AtZeroHpTheScoreIsSavedAndGameOverOpens_RestartAndMainMenuLeaveIt()
    {
        StartGame("DefaultWorm");
        PlayUntilGameOver();
        Assert.Equal("GameOver", Engine.sceneName);
        Assert.True(SavedScore > 0);
        // GameOver shows the score it just saved as the best.
        Assert.Equal(SavedScore.ToString(), Text("HighscoreText"));
        Do("click RestartKnop");
        Assert.Equal("WormSelectie", Engine.sceneName);
        Play("GameOver", "click MainMenuKnop");
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void ALowerScoreDoesNotReplaceTheSavedBest()
    {
        Save(100000);
        StartGame("DefaultWorm");
        PlayUntilGameOver();
        Assert.Equal("GameOver", Engine.sceneName);
        // The saved 100000 stays, since a game of at most 30 s scores far lower.
        Assert.Equal(100000, SavedScore);
    }

    [Fact]
    public void FroggerShootsAtTheWormWithinTenUnitsAndTurnsToItWithinFive()
    {
        Save(8000);
        Play("WormSelectie", "click GreenWorm", "press ButtonLinks", "wait 1.3");
        // A bullet with x velocity above 9 is flying right, toward the worm, which is moving left.
        Assert.True(Newest("FrogBullet(Clone)").GetComponent<Rigidbody2D>().velocity.x > 9);
        Transform frogger = Find("Frogger");
        Assert.Equal(1, frogger.localScale.x);
        Do("wait 2.2");
        // After 2.2 s more of walking left, the worm is within five units and the frogger has
        // flipped to face it.
        Assert.Equal(-1, frogger.localScale.x);
    }

    [Fact]
    public void OnTheWaterABoatFollowsAndTurnsWithTheWorm_AndGoesWhenItLeaves()
    {
        StartGame("DefaultWorm");
        Do("press ButtonRechts", "wait 1.7");
        Transform worm = Find("DefaultWorm(Clone)"), boat = Find("Boat(Clone)");
        // The boat keeps the worm's x and mirrors its facing; after 1 s more to the right the worm
        // has left the water and the boat is gone.
        Assert.Equal(worm.position.x, boat.position.x);
        Assert.True(boat.localScale.x < 0);
        Do("press ButtonLinks");
        Assert.True(boat.localScale.x > 0);
        Do("press ButtonRechts", "wait 1");
        Assert.True(boat == null);
    }

    [Fact]
    public void ABulletRemovesTheFly_AndABulletThatLeavesTheViewIsRemoved()
    {
        StartGame("DefaultWorm");
        Do("click Schietknop", "wait 0.4");
        Assert.Null(Find("Fly"));
        // The first bullet hits the fly and is removed with it; the second one is still flying at
        // 0.2 s and gone by 0.4 s, once it leaves the view.
        Assert.Equal(0, Count("Projectile(Clone)"));
        Do("click Schietknop", "wait 0.2");
        Assert.Equal(1, Count("Projectile(Clone)"));
        Do("wait 0.2");
        Assert.Equal(0, Count("Projectile(Clone)"));
    }

    [Fact]
    public void TestingSceneKeysMoveAndTurn_TheCastLogsTheNearest_AndTheDropdownsShowTheirValues()
    {
        var logged = new StringWriter();
        System.Console.SetError(logged);
        Play("Testing", "key Horizontal 1", "wait 1");
        Transform tester = Find("Tester");
        Assert.InRange(tester.position.x, 4.9, 5.2);
        Assert.True(tester.localScale.x > 0);
        Do("key Horizontal -1");
        Assert.True(tester.localScale.x < 0);
        Assert.Contains("Doel2", logged.ToString());
        TextMeshProUGUI text = GameObject.Find("DropdownText").GetComponent<TextMeshProUGUI>();
        Do("click DropdownKnop");
        // Before any selection the dropdown still shows its placeholder, so the text is the error
        // message.
        Assert.Equal("Error: Please make a selection", text.text);
        Do("select DropdownMet 2", "click DropdownKnop");
        Assert.Equal("Selected values:\n0 - 2", text.text);
    }
}
