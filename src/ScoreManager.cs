using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    //“–‚½‚è”»’è‚âƒXƒRƒA‚Ü‚í‚è‚ÌÏ‚Á‚½‚è”
    public static int score;
    public GameObject scoreText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The player's score is copied into EndingScore every frame, so the last value is still
        // there after the player object is gone.
        ScoreManager.EndingScore.score = jiki_controller.score;
        score = EndingScore.score;
        //scoreŽæ“¾ƒVƒXƒeƒ€‚ÆƒeƒLƒXƒg‚Ì˜AŒ‹
        scoreText.GetComponent<Text>().text = "Score: " + score.ToString();

    }
    /// <summary>
    /// A static holder that keeps the final score from one scene to the next.
    /// </summary>
    public static class EndingScore
    {
        public static int score;
    }
}
