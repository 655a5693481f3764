/*
 * Fires a volley from every enemy on a frame counter. Each frame it gathers the objects tagged
 * enemy2, enemy and enemy3, and once co reaches 60 it spawns one bullet at each of them:
 * tama_teki_pre for enemy2, tama_teki_pre2 for enemy and tama_teki_pre3 for enemy3.
 */
using UnityEngine;

public class Tama_teki_gen : MonoBehaviour
{
    public GameObject tama_teki_pre, tama_teki_pre2, tama_teki_pre3;
    private int co;
    private GameObject[] teki, teki2, teki3;
    GameObject jiki;

    void Start()
    {
        jiki = GameObject.Find("jiki_0");
    }

    void Update()
    {
        teki = GameObject.FindGameObjectsWithTag("enemy2");
        teki2 = GameObject.FindGameObjectsWithTag("enemy");
        teki3 = GameObject.FindGameObjectsWithTag("enemy3");

        // FindGameObjectsWithTag returns an empty array, not null, when nothing matches. With co
        // at 60 this branch runs on every frame, and co resets only if some enemy exists, so with
        // none on screen the next enemy to appear fires at once.
        if (co >= 60 && teki != null && teki2 != null && teki3 != null)
        {
            for (int i = 0; i < teki.Length; i++)
            {
                if (teki[i] != null)
                {
                    co = 0;
                    GameObject pre = Instantiate(this.tama_teki_pre);
                    float x = teki[i].transform.position.x;
                    float y = teki[i].transform.position.y;

                    pre.transform.position = new Vector3(x, y, 0f);

                }
            }
            for (int i = 0; i < teki2.Length; i++)

            {
                if (teki2[i] != null)
                {
                    co = 0;
                    GameObject pre = Instantiate(this.tama_teki_pre2);
                    float x = teki2[i].transform.position.x;
                    float y = teki2[i].transform.position.y;

                    pre.transform.position = new Vector3(x, y, 0f);
                }
            }
            for (int i = 0; i < teki3.Length; i++) 
            {
                if (this.teki3[i] != null)
                {
                    co = 0;
                    GameObject pre = Instantiate(this.tama_teki_pre3);
                    float x = teki3[i].transform.position.x;
                    float y = teki3[i].transform.position.y;

                    pre.transform.position = new Vector3(x, y, 0f);
                }
            }
            }
            else {
                // Counting up from 0, the volley comes on the 61st frame, about one second at the
                // 60 fps target set by jiki_controller.
                co++;
            }
    }
}
