/*
 * Fires player bullets while Space is held, spawning tama_jiki_pre at the jiki_0 object's
 * position.
 */
using UnityEngine;

public class Tama_jiki_gen : MonoBehaviour
{
    public GameObject tama_jiki_pre;
    private float span = 0.3f;
    private float delta;
    GameObject jiki;

    void Start()
    {
        jiki = GameObject.Find("jiki_0");
    }

    void Update()
    {
       
        // delta grows even while Space is up, so the first press after a pause fires at once;
        // after that, shots are more than 0.3 s apart.
        delta += Time.deltaTime;
        if (Input.GetKey(KeyCode.Space) && jiki != null)
        {
            if (this.delta > this.span)
            {
                this.delta = 0;
                GameObject clone_obj = Instantiate(this.tama_jiki_pre);
                float x = jiki.transform.position.x;
                float y = jiki.transform.position.y;
                clone_obj.transform.position = new Vector3(x, y, 0f);
            }
        }
    }
}
