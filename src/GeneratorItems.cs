/*
 * Spawns random item prefabs at this object's position on a repeating timer. ContinueGame clears
 * End and schedules StartGenerator, which spawns one item and reschedules itself after
 * TimeGenerate seconds. Pause, exit, win and game over set End, so the next scheduled call does
 * nothing and the chain ends. StartGame stores the mode: 1 spawns from Items, 2 from
 * ItemsModeTime, and any other value, including the default 0, spawns nothing.
 */
using UnityEngine;

public class GeneratorItems : MonoBehaviour
{
    public GameObject[] Items;
    public GameObject[] ItemsModeTime;
    public float TimeGenerate = 2.5f;
    bool End;
    int TypeGame;
    // Use this for initialization
    void Start()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "PauseGame");
        NotificationCenter.DefaultCenter().AddObserver(this, "ContinueGame");
        NotificationCenter.DefaultCenter().AddObserver(this, "GameWins");
        NotificationCenter.DefaultCenter().AddObserver(this, "GameOver");
        NotificationCenter.DefaultCenter().AddObserver(this, "ExitGame");
        NotificationCenter.DefaultCenter().AddObserver(this, "StartGame");
        NotificationCenter.DefaultCenter().AddObserver(this, "NewLevel");
    }
    void StartGame(Notification TypeGameData)
    {
        // The payload must be a boxed int; GuiManager posts 1 or 2.
        TypeGame = (int)TypeGameData.data;
    }
    void NewLevel()
    {
        // Shortens the interval by 0.5 while it is at least 1.5: from 2.5 it goes to 2.0, then
        // 1.5, then 1.0, and then stays at 1.0.
        if(TimeGenerate >= 1.5f)
        {
            TimeGenerate -= 0.5f;
        }
    }
    void GameWins()
    {
        End = true;
    }
    void GameOver()
    {
        End = true;
    }
    void ExitGame()
    {
        End = true;
    }
    void PauseGame()
    {
        End = true;
    }
    void ContinueGame()
    {
        End = false;
        // A call still pending from before the pause would start a second chain.
        CancelInvoke("StartGenerator");
        Invoke("StartGenerator", TimeGenerate);
    }
    void StartGenerator()
    {
        if(!End)
        {
            if(TypeGame == 1)
            {
                // Random.Range with int arguments excludes the upper bound, so every index can be
                // picked; the array needs at least one prefab.
                Instantiate(Items[Random.Range(0, Items.Length)], transform.position, Quaternion.identity);
                Invoke("StartGenerator", TimeGenerate);
            }
            if (TypeGame == 2)
            {
                Instantiate(ItemsModeTime[Random.Range(0, ItemsModeTime.Length)], transform.position, Quaternion.identity);
                Invoke("StartGenerator", TimeGenerate);
            }
        }       
    }
}
