/*
 * Runs a round: each frame it advances the current enemy wave, then counts down the round clock
 * and writes the whole seconds to TimeText, loading GameOver when the clock runs out. The waves
 * share one timer, timeCount, and read defeatCount, which rises on kills; a wave spawns one enemy
 * at a random x above the top each time its interval passes. A wave ends once defeatCount reaches
 * EnemyNums and timeCount then reaches WaveInterval. Waves 4 to 8 choose their prefab from rand,
 * which is rolled once per frame before the wave method runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Order of the waves: Update calls the method matching this value, and each wave method sets
    /// the next value when it ends.
    /// </summary>
    public enum Wave
    {
        Enemy1, Enemy2,Enemy3,Enemy4,Enemy5,Enemy6,Enemy7,Enemy8
    }

    public GameObject enemy1prefab;
    public GameObject enemy2prefab;
    public GameObject enemy3prefab;
    public GameObject enemy4prefab;
    /// <summary>
    /// Seconds between spawns in the matching wave, compared against timeCount.
    /// </summary>
    public float Enemy1Interval;
    public float Enemy2Interval;
    public float Enemy3Interval;
    public float Enemy4Interval;
    public float Enemy5Interval;
    public float Enemy6Interval;
    public float Enemy7Interval;
    public float Enemy8Interval;
    /// <summary>
    /// Kill target for every wave; spawns aren't capped by it, so more than EnemyNums enemies can
    /// appear before the kills catch up.
    /// </summary>
    public int EnemyNums;
    /// <summary>
    /// Pause before the next wave, measured on timeCount, which was last reset at the wave's final
    /// spawn: with a 3 s pause and the target reached 2 s after that spawn, the next wave starts 1
    /// s later.
    /// </summary>
    public float WaveInterval;
    public Wave currentWave = Wave.Enemy1;

    int SpawnCount = 0;
    
    /// <summary>
    /// Seconds since the last spawn or wave change, shared by all eight wave methods.
    /// </summary>
    float timeCount;
    public static int DefeatCount = 0;
    //ˆÅŽE•\Ž¦
    public float gameTime;
    /// <summary>
    /// The clock runs only while this is false; nothing in this class sets it.
    /// </summary>
    public bool isTimeOver = false;
    public float displayTime = 0.0f;
    /// <summary>
    /// Seconds elapsed this round, summed from Time.deltaTime.
    /// </summary>
    private float times = 0.0f;
    private int timeSeconds = 0;
    public GameObject TimeText;

    public static int score = 0;

    /// <summary>
    /// Teki_controller adds one here for each enemy destroyed; every new game and every wave change
    /// resets it to zero.
    /// </summary>
    public static int defeatCount = 0;

    //“G‚ÌƒLƒƒƒ‰o‚·—pƒ‰ƒ“ƒ_ƒ€‚È’l‚ðŽæ‚Á‚Ä‚­‚é‚½‚ß‚Ì’l
    int rand = 0;
    void Start()
    {
        // Shows the full round length until the first Update subtracts elapsed time.
        displayTime = gameTime;
        // The score and the kill count are static, so they are reset here or they would carry over
        // from the last game.
        score = 0;
        defeatCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The integer overload excludes the upper bound, so rand is 1 to 4; only waves 4 to 8 read
        // it.
        rand = Random.Range(1, 5);
        switch (currentWave)
        {
            case Wave.Enemy1:
                UpdateEnemy1Wave();
                break;
            case Wave.Enemy2:
                UpdateEnemy2Wave();
                break;
            case Wave.Enemy3:
                UpdateEnemy3Wave();
                break;
            case Wave.Enemy4:
                UpdateEnemy4Wave();
                break;
            case Wave.Enemy5:
                UpdateEnemy5Wave();
                break;
            case Wave.Enemy6:
                UpdateEnemy6Wave();
                break;
            case Wave.Enemy7:
                UpdateEnemy7Wave();
                break;
            case Wave.Enemy8:
                UpdateEnemy8Wave();
                break;
        }

        if (!isTimeOver)
        {
            //Ä¶ŠÔ‚Ì‰ÁZ
            times += Time.deltaTime;
            //Ä¶ŠÔ‚ð•\Ž¦
            displayTime = gameTime - times;
            // LoadScene completes on a later frame, so the text below is still set once, to 0.
            if (displayTime <= 0.0f)
            {
                //ŽžŠÔI—¹
                displayTime = 0.0f;
                //ƒV[ƒ“‚Ì‘JˆÚ
                SceneManager.LoadScene("GameOver");
            }
        }
        // The cast truncates, so 4.9 s left shows as 4 and the last second shows 0.
        timeSeconds = (int)displayTime;
        //ƒeƒLƒXƒg‚ÉŽžŠÔ‚ð“ü‚ê‚é
        TimeText.GetComponent<Text>().text = timeSeconds.ToString();

    }
    
    /// <summary>
    /// Wave 1 spawns only enemy1prefab. Like every wave method, it checks the kill target before
    /// spawning.
    /// </summary>
    void UpdateEnemy1Wave()
    {
        timeCount += Time.deltaTime;
        // Once the target is met, no more spawns happen; the method only waits out WaveInterval
        // and returns.
        if (defeatCount >= EnemyNums)
        {
            if (timeCount >= WaveInterval)
            {
                // Both counters reset so the next wave starts with no kills and a full interval
                // before its first spawn.
                defeatCount = 0;
                timeCount = 0;
                currentWave = Wave.Enemy2;
            }
            return;
        }

        //ˆê’èŽžŠÔ‚²‚Æ‚ÉG‚ðì¬
        if (timeCount >= Enemy1Interval)
        {
            //“G‚ÌˆÊ’u‚ðƒ‰ƒ“ƒ_ƒ€‚É’²®ix•ûŒü‚¾‚¯Œˆ‚ß‚éj
            Vector3 position = new Vector3(Random.Range(-8.6f, 8f), 10, 0);

            // x is a random float from -8.6 to 8 and y is 10, above the height where
            // Teki_controller stops enemies.
            Instantiate(enemy1prefab, position, Quaternion.identity);

            //ƒJƒEƒ“ƒg‚ðƒŠƒZƒbƒg
            timeCount = 0;
        }
    }
    
    /// <summary>
    /// Same steps as wave 1 with enemy2prefab and Enemy2Interval, moving on to Enemy3.
    /// </summary>
    void UpdateEnemy2Wave()
    {

        timeCount += Time.deltaTime;
        if (defeatCount >= EnemyNums)
        {
            if(timeCount >= WaveInterval)
            {
                defeatCount = 0;
                timeCount = 0;
                currentWave = Wave.Enemy3;
            }
            return;
        }

        //ˆê’èŽžŠÔ‚²‚Æ‚ÉG‚ðì¬
        if (timeCount >= Enemy2Interval)
        {
            //“G‚ÌˆÊ’u‚ðƒ‰ƒ“ƒ_ƒ€‚É’²®ix•ûŒü‚¾‚¯Œˆ‚ß‚éj
            Vector3 position = new Vector3(Random.Range(-8.6f, 8f), 10, 0);

            Instantiate(enemy2prefab, position, Quaternion.identity);

            //ƒJƒEƒ“ƒg‚ðƒŠƒZƒbƒg
            timeCount = 0;
        }
    }
    void UpdateEnemy3Wave()
    {
        timeCount += Time.deltaTime;
        if (defeatCount >= EnemyNums)
        {
            if (timeCount >= WaveInterval)
            {
                defeatCount = 0;
                timeCount = 0;
                currentWave = Wave.Enemy4;
            }
            return;
        }

        //ˆê’èŽžŠÔ‚²‚Æ‚ÉG‚ðì¬
        if (timeCount >= Enemy3Interval)
        {
            //“G‚ÌˆÊ’u‚ðƒ‰ƒ“ƒ_ƒ€‚É’²®ix•ûŒü‚¾‚¯Œˆ‚ß‚éj
            Vector3 position = new Vector3(Random.Range(-8.6f, 8f), 10, 0);

            Instantiate(enemy3prefab, position, Quaternion.identity);

            //ƒJƒEƒ“ƒg‚ðƒŠƒZƒbƒg
            timeCount = 0;
        }
    }
    void UpdateEnemy4Wave()
    {

        timeCount += Time.deltaTime;
        if (defeatCount >= EnemyNums)
        {
            if (timeCount >= WaveInterval)
            {
                defeatCount = 0;
                timeCount = 0;
                currentWave = Wave.Enemy5;
            }
            return;
        }

        //ˆê’èŽžŠÔ‚²‚Æ‚ÉG‚ðì¬
        if (timeCount >= Enemy4Interval)
        {
            //“G‚ÌˆÊ’u‚ðƒ‰ƒ“ƒ_ƒ€‚É’²®ix•ûŒü‚¾‚¯Œˆ‚ß‚éj
            Vector3 position = new Vector3(Random.Range(-8.6f, 8f), 10, 0);
            // rand 1 or 3 gives enemy1prefab and 2 or 4 gives enemy2prefab, an even split; since
            // rand is always 1 to 4, exactly one branch runs and timeCount is reset.
            if(rand == 1 || rand == 3) {
                Instantiate(enemy1prefab, position, Quaternion.identity);
                timeCount = 0;
            }
            if(rand == 2 || rand == 4) {
               
                Instantiate(enemy2prefab, position, Quaternion.identity);
                timeCount = 0;
                
            }
        }
    }
    void UpdateEnemy5Wave()
    {
       
        timeCount += Time.deltaTime;
        if (defeatCount >= EnemyNums)
        {
            if (timeCount >= WaveInterval)
            {
                defeatCount = 0;
                timeCount = 0;
                currentWave = Wave.Enemy6;
            }
            return;
        }

        //ˆê’èŽžŠÔ‚²‚Æ‚ÉG‚ðì¬
        if (timeCount >= Enemy5Interval)
        {
            //“G‚ÌˆÊ’u‚ðƒ‰ƒ“ƒ_ƒ€‚É’²®ix•ûŒü‚¾‚¯Œˆ‚ß‚éj
            Vector3 position = new Vector3(Random.Range(-8.6f, 8f), 10, 0);
            // Even split between enemy2prefab (rand 1 or 3) and enemy3prefab (rand 2 or 4).
            if (rand == 1 || rand == 3)
            {
                Instantiate(enemy2prefab, position, Quaternion.identity);
                timeCount = 0;
            }
            if (rand == 2 || rand == 4)
            {

                Instantiate(enemy3prefab, position, Quaternion.identity);
                timeCount = 0;

            }
        }
    }
    void UpdateEnemy6Wave()
    {
        timeCount += Time.deltaTime;
        if (defeatCount >= EnemyNums)
        {
            if (timeCount >= WaveInterval)
            {
                defeatCount = 0;
                timeCount = 0;
                currentWave = Wave.Enemy7;
            }
            return;
        }

        //ˆê’èŽžŠÔ‚²‚Æ‚ÉG‚ðì¬
        if (timeCount >= Enemy6Interval)
        {
            //“G‚ÌˆÊ’u‚ðƒ‰ƒ“ƒ_ƒ€‚É’²®ix•ûŒü‚¾‚¯Œˆ‚ß‚éj
            Vector3 position = new Vector3(Random.Range(-8.6f, 8f), 10, 0);
            // enemy1prefab comes half the time (rand 1 or 3), and enemy2prefab and enemy3prefab a
            // quarter each.
            if (rand == 1 || rand == 3)
            {
                Instantiate(enemy1prefab, position, Quaternion.identity);
                timeCount = 0;
            }
            if (rand == 2)
            {

                Instantiate(enemy2prefab, position, Quaternion.identity);
                timeCount = 0;

            }
            if (rand == 4)
            {

                Instantiate(enemy3prefab, position, Quaternion.identity);
                timeCount = 0;

            }
        }
    }
    void UpdateEnemy7Wave()
    {
        timeCount += Time.deltaTime;
        if (defeatCount >= EnemyNums)
        {
            if (timeCount >= WaveInterval)
            {
                defeatCount = 0;
                timeCount = 0;
                currentWave = Wave.Enemy8;
            }
            return;
        }

        //ˆê’èŽžŠÔ‚²‚Æ‚ÉG‚ðì¬
        if (timeCount >= Enemy7Interval)
        {
            //“G‚ÌˆÊ’u‚ðƒ‰ƒ“ƒ_ƒ€‚É’²®ix•ûŒü‚¾‚¯Œˆ‚ß‚éj
            Vector3 position = new Vector3(Random.Range(-8.6f, 8f), 10, 0);
            // enemy2prefab comes half the time, and enemy3prefab and enemy4prefab a quarter each.
            if (rand == 1 || rand == 3)
            {
                Instantiate(enemy2prefab, position, Quaternion.identity);
                timeCount = 0;
            }
            if (rand == 2)
            {

                Instantiate(enemy3prefab, position, Quaternion.identity);
                timeCount = 0;

            }
            if (rand == 4)
            {

                Instantiate(enemy4prefab, position, Quaternion.identity);
                timeCount = 0;

            }
        }
    }
    /// <summary>
    /// Unlike the other waves, this one keeps currentWave at Enemy8 after its target, so the last
    /// wave repeats for as long as the clock lasts.
    /// </summary>
    void UpdateEnemy8Wave()
    {
        timeCount += Time.deltaTime;
        if (defeatCount >= EnemyNums)
        {
            if (timeCount >= WaveInterval)
            {
                defeatCount = 0;
                timeCount = 0;
                
            }
            return;
        }

        //ˆê’èŽžŠÔ‚²‚Æ‚ÉG‚ðì¬
        if (timeCount >= Enemy8Interval)
        {
            //“G‚ÌˆÊ’u‚ðƒ‰ƒ“ƒ_ƒ€‚É’²®ix•ûŒü‚¾‚¯Œˆ‚ß‚éj
            Vector3 position = new Vector3(Random.Range(-8.6f, 8f), 10, 0);
            // Each of the four prefabs has a one-in-four chance.
            if (rand == 1)
            {
                Instantiate(enemy1prefab, position, Quaternion.identity);
                timeCount = 0;
            }
            if (rand == 2)
            {

                Instantiate(enemy2prefab, position, Quaternion.identity);
                timeCount = 0;

            }
            if (rand == 3)
            {

                Instantiate(enemy3prefab, position, Quaternion.identity);
                timeCount = 0;

            }
            if (rand == 4)
            {

                Instantiate(enemy4prefab, position, Quaternion.identity);
                timeCount = 0;

            }
        }
    }
}
