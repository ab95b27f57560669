/*
 * Removes any object entering this 2D trigger, first spawning a destroy effect at its position and
 * posting its sound.
 */
using UnityEngine;

public class ItemsDestroyer : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        Instantiate(Resources.Load("Prefabs/Efect/CardDestroyer"), other.transform.position, Quaternion.identity);
        NotificationCenter.DefaultCenter().PostNotification(this, "SoundCardDestroyer");
        Destroy(other.gameObject);
    }
}
