/*
 * Each frame, shows the Imagen sprite indexed by GameManager's selected language.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdiomaImg : MonoBehaviour
{
    public Sprite[] Imagen;
    void Update()
    {
        GetComponent<Image>().sprite = Imagen[GameManager.gamemanager.IdiomaSelect];
    }
}
