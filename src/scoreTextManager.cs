/*
 * Shows a rank for the final score read from ScoreManager.score each frame: up to 3000 is NOT
 * GOOD, up to 12500 GOOD, up to 17500 Great, up to 24000 Perfect and anything higher Awesome.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreTextManager : MonoBehaviour
{
    private int score;
    public GameObject scoreText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        score = ScoreManager.score;
        // Each bound is inclusive: 12500 gives GOOD and 12501 gives Great.
        if (score <= 3000)
        {
            scoreText.GetComponent<Text>().color = Color.black;
            scoreText.GetComponent<Text>().text = "NOT GOOD...";
        }
        else if (score <= 12500)
        {
            scoreText.GetComponent<Text>().color = Color.blue;
            scoreText.GetComponent<Text>().text = "GOOD";
        }
        else if (score <= 17500)
        {
            scoreText.GetComponent<Text>().color = Color.red;
            scoreText.GetComponent<Text>().text = "Great";
        }
        else if(score <= 24000)
        {
            scoreText.GetComponent<Text>().color = Color.yellow;
            scoreText.GetComponent<Text>().text = "Perfect";
        }
        else if (score > 24000)
        {
            scoreText.GetComponent<Text>().color = Color.yellow;
            scoreText.GetComponent<Text>().text = "Awesome";
        }
    }
}
