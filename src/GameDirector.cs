using UnityEngine;
using UnityEngine.UI; //Image—p

public class GameDirector : MonoBehaviour
{
    GameObject hpGauge;
    // Start is called before the first frame update
    void Start()
    {
        //ƒQ[ƒWæ“¾
        this.hpGauge=GameObject.Find("hpGauge");
    }

    /// <summary>
    /// Each call takes 0.1 off the fill, so ten hits empty a full gauge.
    /// </summary>
    public void DecreaceHp(){
        //Œ¸‚ç‚·’l‚üùŒ¸
        this.hpGauge.GetComponent<Image>().fillAmount-=0.1f;
    }
}
