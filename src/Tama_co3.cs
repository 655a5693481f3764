using UnityEngine;

public class Tama_co3 : MonoBehaviour
{
    GameObject jiki;
    // Start is called before the first frame update
    void Start()
    {


        jiki = GameObject.Find("jiki_0");
    }

    // Update is called once per frame
    void Update()
    {


        // Falls straight at 0.3 per frame and is removed once it is off screen.
        transform.Translate(0f, -0.3f, 0f);

        // Bullets fired from enemies above y = 7 are removed as soon as they appear.
        if (transform.position.y < -10 || transform.position.y > 7)
        {
            Destroy(this.gameObject);
        }

    }
}
