using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as it is in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a scene as play/ builds it, holds keys or presses the scripts' buttons, runs
/// frames through the stand-in and reads what the scripts did. One test for each thing the game
/// does, then the rules those rest on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The one Frame carries out the load, so when Load returns, the scene's objects exist and
    /// their scripts have had Start and a first Update.
    /// </summary>
    static void Load(string scene)
    {
        Scenes.Register();
        // Without this, keys held by an earlier test would keep moving or firing the ship.
        Input.held.Clear();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static void Run(int frames)
    {
        for (; frames > 0; frames--)
        {
            Engine.Frame();
        }
    }

    static void Hold(params KeyCode[] keys)
    {
        // Clearing first means Hold() with no keys lets every key go.
        Input.held.Clear();
        Input.held.UnionWith(keys);
    }

    /// <summary>
    /// Finds an object of the open scene by name, hidden ones too.
    /// </summary>
    static GameObject Obj(string name) => SceneManager.objects.First(o => o.name == name);

    /// <summary>
    /// Returns the first script of type T in object order. Objects without one give null and are
    /// skipped, and First throws if no object has one.
    /// </summary>
    static T Script<T>() where T : MonoBehaviour =>
        SceneManager.objects.Select(o => o.GetComponent<T>()).First(s => s != null);

    static string Text(string name) => Obj(name).GetComponent<Text>().text;
    static Vector3 Ship => Obj("jiki_0").transform.position;
    /// <summary>
    /// Clones of the fourth prefab carry the tag enemy3, so these three tags cover every enemy.
    /// Only active objects still in the scene are found.
    /// </summary>
    static GameObject[] Enemies() => new[] { "enemy", "enemy2", "enemy3" }.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();

    static string Press(Action<NewBehaviourScript> button)
    {
        // The button runs outside a frame, so a scene it loads only opens during the Run(1) that
        // follows. The name read after that is the new scene.
        button(Script<NewBehaviourScript>());
        Run(1);
        return SceneManager.sceneName;
    }

    static void At(GameObject obj, float x, float y)
    {
        Assert.Equal(x, obj.transform.position.x, 3);
        Assert.Equal(y, obj.transform.position.y, 3);
    }

    static GameObject Spawn(GameObject prefab, float x, float y) =>
        GameObject.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>
    /// Fires the scene's player bullet at the target until it is gone (ten shots at most);
    /// returns the shots it took.
    /// </summary>
    static int Kill(GameObject enemy)
    {
        int shots = 0;
        for (; enemy != null && shots < 10; shots++)
        {
            // Each shot is a fresh clone placed exactly on the target, so it overlaps at once and
            // hits in the next frame's trigger pass.
            Spawn(Script<Tama_jiki_gen>().tama_jiki_pre, enemy.transform.position.x, enemy.transform.position.y);
            Run(1);
        }
        return shots;
    }

    /// <summary>
    /// Kills the enemies that GameManager spawns, as they come, until it has counted this many
    /// (or a minute has gone).
    /// </summary>
    static void KillSpawns(int kills)
    {
        // 3600 frames make a minute. The kill count can go below zero when a frame brings several
        // enemies.
        for (int frame = 0; kills > 0 && frame < 3600; frame++)
        {
            Run(1);
            foreach (var enemy in Enemies())
            {
                Kill(enemy);
                kills--;
            }
        }
    }

    [Fact]
    public void OpeningVideoOpensTitleAfterGameTime()
    {
        // The load frame plus 290 makes 291 frames, still short of the 300 frames of 5 s. Twenty
        // more frames go past that point and let the load happen.
        Load(Scenes.First);
        Run(290);
        Assert.Equal("Opening", SceneManager.sceneName);
        Run(20);
        Assert.Equal("Title", SceneManager.sceneName);
    }

    [Fact]
    public void TitleMenuOpensEachScreenAndQuits()
    {
        Load("Title");
        Assert.Equal("Help", Press(menu => menu.SceneHelp()));
        Assert.Equal("Title", Press(menu => menu.SceneBack()));
        Assert.Equal("Collection", Press(menu => menu.SceneCollection()));
        Assert.Equal("Title", Press(menu => menu.SceneBack()));
        Assert.Equal("Stage1", Press(menu => menu.SceneGame()));
        // The handler is added only after the scene checks. Load returns to Title because
        // SceneGame left Stage1 open. Here quitting only flips the flag, since the
        // Environment.Exit hook is attached by play/ and not by the tests.
        bool quit = false;
        Application.quitting += () => quit = true;
        Load("Title");
        Press(menu => menu.PushFinish());
        Assert.True(quit);
    }

    [Fact]
    public void CollectionButtonsEachShowOnePanelAndBackHidesThem()
    {
        Load("Collection");
        var panels = Script<PanelManager>();
        GameObject[] all = { panels.akikanPanel, panels.PETPanel, panels.turibariPanel };
        Action[] buttons = { panels.PushAkikan, panels.PushPET, panels.PushTsuribari };
        Assert.All(all, panel => Assert.False(panel.activeSelf));
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i]();
            // For button i, exactly panel i must be active. For example, i = 1 expects false,
            // true, false.
            Assert.Equal(all.Select((_, j) => j == i), all.Select(panel => panel.activeSelf));
            panels.PushBackButton();
            Assert.All(all, panel => Assert.False(panel.activeSelf));
        }
    }

    [Fact]
    public void ArrowKeysMoveTheShipTenUnitsASecond()
    {
        Load("Stage1");
        Hold(KeyCode.RightArrow);
        Run(30);
        // Thirty frames are half a second, so reaching x = 5 from 0 means ten units a second.
        Assert.Equal(5f, Ship.x, 3);
        Assert.Equal(-3f, Ship.y, 3);
    }

    [Fact]
    public void ShiftHalvesTheSpeedDiagonalsAreNoFasterAndTheShipStaysOnScreen()
    {
        Load("Stage1");
        Hold(KeyCode.LeftShift, KeyCode.RightArrow);
        Run(30);
        // With Shift held, the same half second covers only 2.5.
        Assert.Equal(2.5f, Ship.x, 3);
        Hold(KeyCode.RightArrow);
        Run(12);
        // Twelve frames at full speed add 2 units: 2.5 + 2 = 4.5.
        Assert.Equal(4.5f, Ship.x, 3);
        Hold(KeyCode.LeftArrow, KeyCode.UpArrow);
        Run(30);
        // The diagonal still moves 5 units in half a second, which is 5/√2 on each axis.
        Assert.Equal(4.5f - 5 / MathF.Sqrt(2), Ship.x, 3);
        Assert.Equal(-3f + 5 / MathF.Sqrt(2), Ship.y, 3);
        Hold(KeyCode.RightArrow, KeyCode.UpArrow);
        Run(90);
        // Ninety frames would carry the ship far past the corner. It is held at x 8.6 and y 5.5,
        // and the exact tuple comparison needs the clamped values to be exact.
        Assert.Equal((8.6f, 5.5f), (Ship.x, Ship.y));
        Hold(KeyCode.LeftArrow, KeyCode.DownArrow);
        Run(150);
        // The lower-left limits are x -8.6 and y -3.5.
        Assert.Equal((-8.6f, -3.5f), (Ship.x, Ship.y));
    }

    [Fact]
    public void SpaceFiresAtMostEveryPointThreeSecondsAndBulletsRiseOffScreen()
    {
        Load("Stage1");
        Hold(KeyCode.Space);
        Run(45);
        var bullets = GameObject.FindGameObjectsWithTag("bullet_pl");
        // A limit of one shot per 0.3 s (18 frames) gives two bullets in these 45 frames.
        Assert.Equal(2, bullets.Length);
        Assert.Equal(Ship.x, bullets[0].transform.position.x);
        float y = bullets[0].transform.position.y;
        Hold();
        Run(1);
        // Each player bullet rises 0.3 a frame, which is 18 units a second.
        Assert.Equal(y + 0.3f, bullets[0].transform.position.y, 3);
        Run(60);
        Assert.All(bullets, bullet => Assert.True(bullet == null));
    }

    [Fact]
    public void ShipFireStopsOnceTheShipIsDestroyed()
    {
        Load("Stage1");
        GameObject.Destroy(Obj("jiki_0"));
        Hold(KeyCode.Space);
        Run(60);
        Assert.Empty(GameObject.FindGameObjectsWithTag("bullet_pl"));
    }

    [Fact]
    public void WaveSpawnsAtTheTopAndMovesOnAfterItsKillsAndWaveInterval()
    {
        Load("Stage1");
        var manager = Script<GameManager>();
        // The load frame plus 120 frames is just over 2 s, enough for exactly one first-wave
        // enemy, which spawns near y 10.
        Run(120);
        var first = Assert.Single(Enemies());
        Assert.Equal("enemy", first.tag);
        Assert.InRange(first.transform.position.y, 9.8f, 10f);
        // After the wave's kills, the wave is still Enemy1 after 150 frames and is Enemy2 after
        // 185. Together these bracket the 180 frames of WaveInterval.
        KillSpawns(manager.EnemyNums);
        Run(150);
        Assert.Equal(GameManager.Wave.Enemy1, manager.currentWave);
        Run(35);
        Assert.Equal(GameManager.Wave.Enemy2, manager.currentWave);
        Run(125);
        Assert.Equal("enemy2", Assert.Single(Enemies()).tag);
    }

    [Fact]
    public void WaveWaitsForAllItsKillsAndTheEighthRepeats()
    {
        Load("Stage1");
        var manager = Script<GameManager>();
        // One kill short of EnemyNums, the wave stays put even after 200 frames, which is longer
        // than WaveInterval.
        KillSpawns(manager.EnemyNums - 1);
        Run(200);
        Assert.Equal(GameManager.Wave.Enemy1, manager.currentWave);

        Load("Stage1");
        manager = Script<GameManager>();
        // Setting the wave directly skips the first seven waves. After its kills and a wait, the
        // wave is still Enemy8, defeatCount reads 0 and enemies keep spawning.
        manager.currentWave = GameManager.Wave.Enemy8;
        KillSpawns(manager.EnemyNums);
        Run(250);
        Assert.Equal(GameManager.Wave.Enemy8, manager.currentWave);
        Assert.Equal(0, GameManager.defeatCount);
        Assert.NotEmpty(Enemies());
    }

    /// <summary>
    /// The enemy prefabs have hp 1 to 4, so an enemy's hp tells which prefab it came from.
    /// </summary>
    [Theory]
    [InlineData(GameManager.Wave.Enemy1, new[] { 1 })]
    [InlineData(GameManager.Wave.Enemy2, new[] { 2 })]
    [InlineData(GameManager.Wave.Enemy3, new[] { 3 })]
    [InlineData(GameManager.Wave.Enemy4, new[] { 1, 2 })]
    [InlineData(GameManager.Wave.Enemy5, new[] { 2, 3 })]
    [InlineData(GameManager.Wave.Enemy6, new[] { 1, 2, 3 })]
    [InlineData(GameManager.Wave.Enemy7, new[] { 2, 3, 4 })]
    [InlineData(GameManager.Wave.Enemy8, new[] { 1, 2, 3, 4 })]
    public void EachWaveSpawnsOnlyItsOwnEnemies(GameManager.Wave wave, int[] hps)
    {
        Load("Stage1");
        Script<GameManager>().currentWave = wave;
        // Four seconds is twice the longest spawn interval, so at least one enemy exists in any
        // wave.
        Run(240);
        Assert.NotEmpty(Enemies());
        Assert.All(Enemies(), enemy => Assert.Contains(enemy.GetComponent<Teki_controller>().hp, hps));
    }

    [Fact]
    public void EnemyStopsAtFiveAndABulletKillsItForItsScore()
    {
        Load("Stage1");
        Run(180);
        var enemy = Assert.Single(Enemies());
        // After 3 s the lone enemy has stopped at y 5, within 0.11.
        Assert.Equal(5f, enemy.transform.position.y, 0.11f);
        // The hp 1 enemy dies to one shot, counts one defeat and scores 100.
        Assert.Equal(1, Kill(enemy));
        Assert.Equal(1, GameManager.defeatCount);
        Assert.Equal(100, jiki_controller.score);
    }

    [Fact]
    public void EachBulletTakesOneHpAndTheScoreGoesByTag()
    {
        Load("Stage1");
        var manager = Script<GameManager>();
        foreach (var (prefab, points) in new[] { (manager.enemy1prefab, 100), (manager.enemy2prefab, 200), (manager.enemy3prefab, 300), (manager.enemy4prefab, 300) })
        {
            int before = jiki_controller.score;
            var enemy = Spawn(prefab, -6, 3);
            // The number of shots needed equals each prefab's hp, 1 to 4. The score is taken as a
            // difference, so earlier kills don't matter.
            Assert.Equal(prefab.GetComponent<Teki_controller>().hp, Kill(enemy));
            Assert.Equal(points, jiki_controller.score - before);
        }
    }

    [Fact]
    public void EachEnemyFiresTheBulletOfItsTagAndEachBulletFliesItsWay()
    {
        Load("Stage1");
        var manager = Script<GameManager>();
        // The three enemies fire from x -6, 6 and 8, and the test maps each bullet script to its
        // shooter by that x.
        Spawn(manager.enemy1prefab, -6, 4);
        Spawn(manager.enemy2prefab, 6, 4);
        Spawn(manager.enemy3prefab, 8, 4);
        Run(60);
        var bullets = GameObject.FindGameObjectsWithTag("bullet_en");
        Assert.Equal(3, bullets.Length);
        var homing = Assert.Single(bullets, b => b.GetComponent<Tama_co2>() != null);
        var straight = Assert.Single(bullets, b => b.GetComponent<Tama_co3>() != null);
        var veering = Assert.Single(bullets, b => b.GetComponent<Tama_co4>() != null);
        Assert.Equal((-6f, 6f, 8f), (homing.transform.position.x, straight.transform.position.x, veering.transform.position.x));

        Run(1);
        At(straight, 6, 3.7f);
        At(veering, 8, 3.9f);
        // The homing bullet heads from (-6, 4) toward the ship at (0, -3). That direction, (6,
        // -7), has length √85, and the bullet moves 0.05 along it in one frame.
        At(homing, -6 + 0.05f * 6 / MathF.Sqrt(85), 4 - 0.05f * 7 / MathF.Sqrt(85));
        Run(110);
        Vector3 homingWas = homing.transform.position, veeringWas = veering.transform.position;
        Run(1);
        // By now the homing bullet falls straight at 0.3 a frame, and the veering one moves 0.1
        // sideways and 0.1 down each frame.
        At(homing, homingWas.x, homingWas.y - 0.3f);
        Assert.Equal(0.1f, MathF.Abs(veering.transform.position.x - veeringWas.x), 3);
        Assert.Equal(veeringWas.y - 0.1f, veering.transform.position.y, 3);
        // Within 40 more frames every enemy bullet has left the screen and been destroyed.
        Run(40);
        Assert.All(bullets, bullet => Assert.True(bullet == null));
    }

    [Fact]
    public void TenEnemyHitsEmptyTheGaugeDestroyTheShipAndOpenGameOver()
    {
        Load("Stage1");
        var bullet = Script<Tama_teki_gen>().tama_teki_pre;
        var gauge = Obj("hpGauge").GetComponent<Image>();
        var ship = Obj("jiki_0");
        for (int hit = 1; hit <= 10; hit++)
        {
            Spawn(bullet, Ship.x, Ship.y);
            Run(1);
            // Each hit takes 0.1 from the gauge; after hit 3 the fill is 0.7. The ship survives
            // nine hits and is gone after the tenth.
            Assert.Equal(1 - hit * 0.1f, gauge.fillAmount, 3);
            Assert.Equal(hit < 10, ship != null);
        }
        // GameOver opens one frame later, because LoadScene waits for the start of the next frame.
        Run(1);
        Assert.Equal("GameOver", SceneManager.sceneName);
    }

    [Fact]
    public void TimerCountsDownWholeSecondsAndEndsTheGame()
    {
        Load("Stage1");
        Script<GameManager>().gameTime = 3;
        Run(30);
        // The load frame plus 30 makes 31 frames, about 0.52 s, leaving about 2.48 s, which shows
        // as "2".
        Assert.Equal("2", Text("TimeText"));
        Run(140);
        // At 171 frames about 0.15 s is left and the text shows "0". GameOver is open by frame
        // 183, past the 180 frames of 3 s.
        Assert.Equal("0", Text("TimeText"));
        Assert.Equal("Stage1", SceneManager.sceneName);
        Run(12);
        Assert.Equal("GameOver", SceneManager.sceneName);
    }

    [Fact]
    public void ScoreTextFollowsTheScoreAndKeepsItOnGameOver()
    {
        Load("Stage1");
        Kill(Spawn(Script<GameManager>().enemy1prefab, -6, 3));
        Run(1);
        // The one kill of an hp 1 enemy shows as 100.
        Assert.Equal("Score: 100", Text("ScoreText"));
        SceneManager.LoadScene("GameOver");
        Run(1);
        // The GameOver scene builds its own ScoreManager. It shows the same score because the
        // score is static on jiki_controller.
        Assert.Equal("Score: 100", Text("ScoreText"));
    }

    [Theory]
    [InlineData(3000, "NOT GOOD...", "black")]
    [InlineData(3001, "GOOD", "blue")]
    [InlineData(12500, "GOOD", "blue")]
    [InlineData(12501, "Great", "red")]
    [InlineData(17500, "Great", "red")]
    [InlineData(17501, "Perfect", "yellow")]
    [InlineData(24000, "Perfect", "yellow")]
    [InlineData(24001, "Awesome", "yellow")]
    public void GameOverShowsTheRankOfTheScoreBand(int score, string rank, string colour)
    {
        // The score is static, so it is set before the load. Each pair of InlineData rows
        // straddles one band edge: 3000 and 3001, 12500 and 12501, 17500 and 17501, 24000 and
        // 24001.
        jiki_controller.score = score;
        Load("GameOver");
        Run(1);
        Assert.Equal(rank, Text("RankText"));
        // This looks up the Color property named by colour (for example "blue" gives Color.blue)
        // and compares it with the rank text's colour.
        Assert.Equal(typeof(Color).GetProperty(colour).GetValue(null), Obj("RankText").GetComponent<Text>().color);
    }

    [Fact]
    public void RetryStartsANewGameAndTitleOpensTitle()
    {
        Load("Stage1");
        // Two kills raise the score and defeatCount first, so the zeros after Retry show a real
        // reset.
        KillSpawns(2);
        SceneManager.LoadScene("GameOver");
        Run(1);
        Script<GOManager>().PushRetryButton();
        Run(1);
        Assert.Equal("Stage1", SceneManager.sceneName);
        Assert.Equal((0, 0), (jiki_controller.score, GameManager.defeatCount));
        Assert.Equal(GameManager.Wave.Enemy1, Script<GameManager>().currentWave);
        Load("GameOver");
        Script<GOManager>().PushTitleButton();
        Run(1);
        Assert.Equal("Title", SceneManager.sceneName);
    }

    [Fact]
    public void BackgroundScrollsDownAndWrapsToTheTop()
    {
        Load("Stage1");
        var background = Obj("BG").transform;
        // The load frame has already moved the background to -0.2. After 59 more frames it sits
        // between 9.9 and 10.3, so it has wrapped to the top.
        Assert.Equal(-0.2f, background.position.y, 3);
        Run(59);
        Assert.InRange(background.position.y, 9.9f, 10.3f);
    }
}
