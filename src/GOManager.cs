using UnityEngine;
using UnityEngine.SceneManagement;

public class GOManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Retry goes back to Stage1, which starts the game over.
    /// </summary>
    public void PushRetryButton() {
        SceneManager.LoadScene("Stage1");
    }
    public void PushTitleButton() {
        SceneManager.LoadScene("Title");
    }
}
