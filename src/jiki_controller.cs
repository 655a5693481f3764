/*
 * Moves the player from the Horizontal and Vertical axes at 10 units per second, or 5 while Left
 * Shift is held, inside a clamped area. Each bullet_en hit costs one hp and shrinks the
 * GameDirector gauge, and GameOver loads at zero hp. It also keeps the static score that enemies
 * add to through scoreMan.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class jiki_controller : MonoBehaviour
{
    private float movespeed = 0.3f;
    /// <summary>
    /// Ten hits end the game; each hit also takes 0.1 off the gauge's fillAmount through
    /// GameDirector.
    /// </summary>
    private int hp = 10;
    /// <summary>
    /// Static so that ScoreManager can read it and it outlasts the scene change; Start zeroes it
    /// for a new game.
    /// </summary>
    public static int score = 0;
    private bool shiftkey = false;
    
    // Start is called before the first frame update
    void Start()
    {
        //–ˆƒtƒŒ[ƒ€ÀUpdate()‚ðŒÄ‚Ô‘¬“x
        Application.targetFrameRate = 60;
        score = 0;
    }

    // Update is called once per frame
    void Update()
    {
        float x = Input.GetAxisRaw("Horizontal");
        float y = Input.GetAxisRaw("Vertical");
        // Normalizing keeps diagonals at the same speed: raw input (1, 1) becomes about (0.707,
        // 0.707).
        Vector2 direction = new Vector2(x, y).normalized;
        if (Input.GetKey(KeyCode.LeftShift)) {
            shiftkey = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            shiftkey = false;
        }
        Move(direction, shiftkey);
    }


    
    void Move(Vector3 moveDirection, bool shiftkey)
    {
        float speed;
        //©‹@‚ÌËœU°Ü§‚ð•Ï”position‚É‘ã“ü
        Vector3 position = this.transform.position;
        //speed‚ÉˆÚ“®‘¬“x‚ð‘ã“ü
        if (shiftkey == false)
        {
            // At 60 fps this moves about 10/60 ≈ 0.167 units per frame along a single axis.
            speed = 10f;
        }
        else { //shift‚ª‰Ÿ‚³‚ê‚é‚ÆˆÚ“®‘¬“x‚ª’á‰º
            speed = 5f;
        }
        //ˆÚ“®¦XˆÚ“®‘¬“x~ŽžŠÔ
        position += moveDirection * speed * Time.deltaTime;
        //ƒXƒNƒŠ[ƒ“ŠO‚É”ò‚Î‚È‚¢‚æ‚¤‚É§ŒÀ
        position.x = Mathf.Clamp(position.x, -8.6f, 8.6f);
        position.y = Mathf.Clamp(position.y, -3.5f, 5.5f);
        //Ž©‹@‚Ì¡‚Ìˆ—‚ÌËœU°Ü§‚ÉˆÚ“®Œã‚ÌËœU°Ü§‚ð‘ã“ü
        this.transform.position = position;
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("bullet_en"))
        {
            hp--;

            // The director is looked up by name on every hit.
            GameObject director = GameObject.Find("GameDirector");
            Debug.Log("director = "+director); //ƒfƒoƒbƒO—p
            director.GetComponent<GameDirector>().DecreaceHp();
            if(hp <= 0)
            {
                Destroy(gameObject);
                SceneManager.LoadScene("GameOver");
            }
            Destroy(other.gameObject);
        }
    }

    public void scoreMan(int ch)
    {
        if (ch == 1) {
            score = score + 100;
        }
        else if (ch == 2)
        {
            score = score + 200;
        }
        else
        {
            score = score + 300;
        }
        Debug.Log(score);
    }

}
