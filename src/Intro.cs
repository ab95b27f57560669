using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    public int duration = 10;
    public string EscenLoad = "GameScene";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counts frames, not seconds. The default of 10 loads the scene on the tenth frame, so the
        // wait varies with frame rate.
        duration--;
        if(duration <= 0)
        {
            SceneManager.LoadScene(EscenLoad);
        }
    }
}
