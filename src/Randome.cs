using UnityEngine;

public class Randome : MonoBehaviour
{
    float random;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Returns a random value from 0 to 1 and also keeps it in the random field.
    /// </summary>
    float GetRandomValue() {
        random = Random.value;
        return random;
    }
}
