using UnityEngine;

public class Tama_co4 : MonoBehaviour
{
    GameObject jiki;
    float random;
    // Start is called before the first frame update
    void Start()
    {


        jiki = GameObject.Find("jiki_0");
        // Picks one side at random when the bullet spawns, so it always veers the same way.
        random = Random.value;
    }

    // Update is called once per frame
    void Update()
    {
        // Falls straight down until it crosses y = 0, then moves diagonally left or right.
        if (this.transform.position.y < 0 ) {
            if (random > 0.5)
            {
                transform.Translate(0.1f, -0.1f, 0f);
            }
            else {

            transform.Translate(-0.1f, -0.1f, 0f);
            }

        } else {
            transform.Translate(0f, -0.1f, 0f);
        }
        if (transform.position.y < -10 || transform.position.y > 7)
        {
            Destroy(this.gameObject);
        }

    }
}
