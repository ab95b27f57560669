/*
 * Each frame, shows the Texto entry indexed by GameManager's selected language.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdiomaText : MonoBehaviour
{
    public string[] Texto;
   
    void Update()
    {
        GetComponent<Text>().text = Texto[GameManager.gamemanager.IdiomaSelect];
    }
}
