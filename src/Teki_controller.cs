/*
 * Moves an enemy down by 0.1 per frame until it reaches y 5, then holds it still. Each bullet_pl
 * hit removes that bullet and one hp. At zero hp the enemy destroys itself, counts the kill in
 * GameManager and adds points through the player's jiki_controller.
 */
using UnityEngine;

public class Teki_controller : MonoBehaviour
{

    public int hp = 1;
    private float speed;
    private int score;
    public GameObject jiki;
    
    // Start is called before the first frame update
    void Start()
    {
        jiki = GameObject.Find("jiki_0");
    }

    // Update is called once per frame
    void Update()
    {
        // A copy used only for logging and taken each frame, so a kill logs the score from before
        // its own points.
        score = jiki_controller.score;
        if (transform.position.y > 5)
        {
            speed = -0.1f;
        }
        else
        {
            speed = 0;
        }

        transform.Translate(0f, speed, 0f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("bullet_pl"))
        {
            hp--;
            if (hp <= 0)
            {
                // Destroy takes effect at the end of the frame, so the kill count and scoring
                // below still run.
                Destroy(gameObject);
                GameManager.defeatCount++;
                scoreMan();
                Debug.Log(score);
            }
            Destroy(other.gameObject);
        }
    }
    public void scoreMan() {
        // Tag enemy gives 100 points, enemy2 gives 200 and any other tag gives 300.
        if (gameObject.tag == "enemy")
        {
            jiki.GetComponent<jiki_controller>().scoreMan(1);
        }
        else if (gameObject.tag == "enemy2")
        {
            jiki.GetComponent<jiki_controller>().scoreMan(2);
        }
        else
        {
            jiki.GetComponent<jiki_controller>().scoreMan(3);
        }
        Debug.Log(score);
    }
}
