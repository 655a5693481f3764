/*
 * Builds each scene when it is loaded. Register maps every scene name to a builder wrapped so it
 * first prints "scene NAME", and SceneManager.LoadPending runs that builder after it has cleared
 * the old scene's objects, so Register must run before any load. Each builder creates GameObjects,
 * which join the open scene as they are constructed, and adds scripts whose public fields it then
 * sets. Prefabs are made with the prefab flag, so they stay out of the scene and only their
 * Instantiate clones play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Builds each scene in code, as its Unity scene holds it, with the scripts' public fields wired.
/// There is no art: objects have no sprites.
/// </summary>
public static class Scenes
{
    public const string First = "Opening";

    public static void Register()
    {
        Add(First, Opening);
        // Title and Help build the same lone menu object. The lambda drops the script that Menu
        // returns so that it fits Action.
        Add("Title", () => Menu());
        Add("Help", () => Menu());
        Add("Collection", Collection);
        Add("Stage1", Stage1);
        Add("GameOver", GameOver);
    }

    static void Add(string name, Action build)
    {
        // Assigning by index overwrites an existing entry, so Register can run again, as the tests
        // do before every load, without a duplicate-key exception.
        SceneManager.builders[name] = () =>
        {
            Console.WriteLine("scene " + name);
            build();
        };
    }

    static void Opening()
    {
        var video = new GameObject("Video");
        video.AddComponent<VideoPlayer>();
        video.AddComponent<VideoSceneTransition>().gameTime = 5;
    }

    /// <summary>
    /// The buttons of Title, Help and Collection call the methods of this script.
    /// </summary>
    static NewBehaviourScript Menu() => new GameObject("Menu").AddComponent<NewBehaviourScript>();

    static void Collection()
    {
        var panels = new GameObject("PanelManager").AddComponent<PanelManager>();
        panels.akikanPanel = new GameObject("akikanPanel");
        panels.PETPanel = new GameObject("PETPanel");
        panels.turibariPanel = new GameObject("turibariPanel");
        panels.backButton = new GameObject("backButton");
        // Collection gets the menu script too, so its back button can reach SceneBack.
        Menu();
    }

    static void Stage1()
    {
        new GameObject("BG").AddComponent<BG_Move>();
        var jiki = new GameObject("jiki_0");
        // The ship starts at (0, -3). The movement tests measure every step from here.
        jiki.transform.position = new Vector3(0, -3, 0);
        jiki.AddComponent<jiki_controller>();
        // The default radius of 0.5 lets bullets that come near the ship set off OnTriggerEnter2D
        // on both sides.
        jiki.AddComponent<Collider2D>();
        new GameObject("GameDirector").AddComponent<GameDirector>();
        new GameObject("hpGauge").AddComponent<Image>();

        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.enemy1prefab = Enemy("enemy", 1);
        manager.enemy2prefab = Enemy("enemy2", 2);
        manager.enemy3prefab = Enemy("enemy3", 3);
        // The fourth prefab reuses the tag enemy3, so it scores 300 like enemy3 (as a test shows),
        // while its hp of 4 tells it apart.
        manager.enemy4prefab = Enemy("enemy3", 4);
        manager.Enemy1Interval = 2f;
        manager.Enemy2Interval = 2f;
        manager.Enemy3Interval = 1.8f;
        manager.Enemy4Interval = 1.6f;
        manager.Enemy5Interval = 1.4f;
        manager.Enemy6Interval = 1.2f;
        manager.Enemy7Interval = 1f;
        manager.Enemy8Interval = 1f;
        // The tests read EnemyNums back as the number of kills a wave needs before it moves on.
        manager.EnemyNums = 5;
        manager.WaveInterval = 3f;
        manager.gameTime = 90f;
        manager.TimeText = Label("TimeText");

        // The player bullet is tagged bullet_pl. All three enemy bullets share bullet_en and
        // differ only by script.
        new GameObject("Tama_jiki_gen").AddComponent<Tama_jiki_gen>().tama_jiki_pre = Prefab<Tama_co1>("tama_jiki", "bullet_pl");
        var enemyFire = new GameObject("Tama_teki_gen").AddComponent<Tama_teki_gen>();
        enemyFire.tama_teki_pre = Prefab<Tama_co3>("tama_teki", "bullet_en");
        enemyFire.tama_teki_pre2 = Prefab<Tama_co2>("tama_teki2", "bullet_en");
        enemyFire.tama_teki_pre3 = Prefab<Tama_co4>("tama_teki3", "bullet_en");
        new GameObject("ScoreManager").AddComponent<ScoreManager>().scoreText = Label("ScoreText");
    }

    static void GameOver()
    {
        new GameObject("GOManager").AddComponent<GOManager>();
        new GameObject("ScoreManager").AddComponent<ScoreManager>().scoreText = Label("ScoreText");
        new GameObject("scoreTextManager").AddComponent<scoreTextManager>().scoreText = Label("RankText");
    }

    static GameObject Label(string name)
    {
        var label = new GameObject(name);
        // The Text is left empty for a script to write. The show command prints its text and
        // colour.
        label.AddComponent<Text>();
        return label;
    }

    static GameObject Prefab<T>(string name, string tag) where T : Component, new()
    {
        // The prefab flag keeps this object out of SceneManager.objects, so it never gets Start,
        // Update or trigger calls itself. Only clones play.
        var prefab = new GameObject(name, true) { tag = tag };
        prefab.AddComponent<T>();
        prefab.AddComponent<Collider2D>();
        return prefab;
    }

    static GameObject Enemy(string tag, int hp)
    {
        // Naming by hp keeps the four prefab names apart even though two share a tag. The hp is
        // set on the prefab's script, and Instantiate's memberwise copy carries it into every
        // clone. For example, the fourth prefab is named teki4, tagged enemy3, with hp 4.
        var enemy = Prefab<Teki_controller>("teki" + hp, tag);
        enemy.GetComponent<Teki_controller>().hp = hp;
        return enemy;
    }
}
