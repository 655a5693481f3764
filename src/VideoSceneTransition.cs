using UnityEngine;
using UnityEngine.SceneManagement;//SceneManager—p
using UnityEngine.Video;//VideoPlayer—p

/// <summary>
/// Loads the title scene after gameTime seconds of the intro video, whether or not the video has
/// finished.
/// </summary>
public class VideoSceneTransition : MonoBehaviour
{
    public float gameTime;
    public float displayTime = 0.0f;
    private float times=0.0f;
    VideoPlayer videoPlayer;
    // Start is called before the first frame update
    void Start()
    {
        //ƒVƒ“ƒOƒ‹ƒgƒ“‚ª‘··‚éŽž‚É‚Í’Z•s—v
        videoPlayer = GetComponent<VideoPlayer>();
        displayTime = gameTime;
    }

    // Update is called once per frame
    void Update()
    {
        //Ä¶ŠÔ‚Ì‰ÁZ
        times += Time.deltaTime;
        //Ä¶ŠÔ‚ð•\Ž¦
        displayTime = gameTime - times;
        // The scene name here is lowercase "title", unlike the "Title" used by the other scripts.
        if (displayTime <= 0.0f)
        {
            //ŽžŠÔI—¹
            displayTime = 0.0f;
            //ƒV[ƒ“‚Ì‘JˆÚ
            SceneManager.LoadScene("title");
        }
    }
}
