using UnityEngine;

/// <summary>
/// This enemy bullet homes in on the player while it is above y = 0, then falls straight down.
/// </summary>
public class Tama_co2 : MonoBehaviour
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


        if (jiki != null && this.gameObject.transform.position.y > 0)
        {
            // The bullet moves at most 0.05 units toward the player each frame.
            transform.position = Vector3.MoveTowards(this.gameObject.transform.position, jiki.transform.position, 0.05f);
        }
        else
        {
            transform.Translate(0f, -0.3f, 0f);
        }
        // Once the player is gone the bullet no longer homes and is removed here.
        if (transform.position.y < -10 || transform.position.y > 7 || jiki == null)
        {
            Destroy(this.gameObject);
        }

    }
}
