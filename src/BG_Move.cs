using UnityEngine;

public class BG_Move : MonoBehaviour
{
    float speed = -0.2f; // ”wŒiˆÚ“®‚ÌƒXƒs[ƒhi’²ê”CˆÓj
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // ”wŒiˆÚ“®ƒvƒƒOƒ‰ƒ€
        transform.Translate(0f, speed, 0f);

        // Once the background has scrolled down to -11 it is moved back to 11, so the scroll
        // repeats with no end.
        if (transform.position.y <= -11f)
        {
            gameObject.transform.position = new Vector3(0.0f, 11f, 0f);
        }
    }
}
