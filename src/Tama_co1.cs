using UnityEngine;

public class Tama_co1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The player bullet moves 0.3 up each frame and is removed once it goes past y = 10.
        transform.Translate(0f, 0.3f, 0f);
        if (this.transform.position.y > 10)
        {
            Destroy(this.gameObject);
        }

    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // The bullet disappears when it hits any of the three enemy tags. Damage is handled by
        // Teki_controller.
        if (collision.CompareTag("enemy") || collision.CompareTag("enemy2") || collision.CompareTag("enemy3"))
        {
            Destroy(gameObject);
        }
    }
}
