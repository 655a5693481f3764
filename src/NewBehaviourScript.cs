/*
 * Button handlers: four of them load the Title, Help, Stage1 and Collection scenes by name, and
 * PushFinish quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
{
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void SceneBack() {
        SceneManager.LoadScene("Title");
    }
    public void SceneHelp() {
        SceneManager.LoadScene("Help");
    }
    public void SceneGame() {
        SceneManager.LoadScene("Stage1");
    }
    public void SceneCollection() {
        SceneManager.LoadScene("Collection");
    }

    public void PushFinish() {
        Application.Quit();
    }
}
