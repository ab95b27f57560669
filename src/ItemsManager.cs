/*
 * Moves an item vertically and, when it is clicked, applies the effect chosen by CodItems, spawns
 * a matching effect prefab at its position and destroys itself. Codes 1 to 8 come in pairs. Odd
 * codes gain one coin, one life, 5 time or 10 time and play the collect sound; even codes lose the
 * same amount without a sound. Effects reach other code only as notifications with an integer
 * payload. A code outside 1 to 8 matches no case, so the click does nothing and the item stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemsManager : MonoBehaviour
{
    public int CodItems;
    public float Speed;

    void Update()
    {
        // Speed is in units per second along y, scaled by frame time. For example, Speed 2 at 60
        // frames per second moves about 0.033 per frame, and a negative Speed moves the item down.
        transform.position += new Vector3(0, Speed * Time.deltaTime);
    }
    /// <summary>
    /// Unity calls this when the mouse is pressed over this object's collider.
    /// </summary>
    private void OnMouseDown()
    {
        switch(CodItems)
        {
            case 1:
                NotificationCenter.DefaultCenter().PostNotification(this, "SoundItemsCollect");
                Instantiate(Resources.Load("Prefabs/Efect/+1Coin"), transform.position, Quaternion.identity);
                NotificationCenter.DefaultCenter().PostNotification(this, "AddCoin", 1);
                Destroy(gameObject);
                transform.SetParent(null);
                break;

            case 2:
                // Loss cases post no sound and check no current total before posting.
                NotificationCenter.DefaultCenter().PostNotification(this, "RestCoin", 1);
                Instantiate(Resources.Load("Prefabs/Efect/-1Coin"), transform.position, Quaternion.identity);
                Destroy(gameObject);
                transform.SetParent(null);
                break;

            case 3:
                NotificationCenter.DefaultCenter().PostNotification(this, "SoundItemsCollect");
                NotificationCenter.DefaultCenter().PostNotification(this, "AddLife", 1);
                Instantiate(Resources.Load("Prefabs/Efect/+1Life"), transform.position, Quaternion.identity);
                Destroy(gameObject);
                transform.SetParent(null);
                break;

            case 4:
                NotificationCenter.DefaultCenter().PostNotification(this, "RestLife", 1);
                Instantiate(Resources.Load("Prefabs/Efect/-1Life"), transform.position, Quaternion.identity);
                Destroy(gameObject);
                transform.SetParent(null);
                break;

            case 5:
                NotificationCenter.DefaultCenter().PostNotification(this, "SoundItemsCollect");
                NotificationCenter.DefaultCenter().PostNotification(this, "AddTime", 5);
                Instantiate(Resources.Load("Prefabs/Efect/+5Time"), transform.position, Quaternion.identity);
                Destroy(gameObject);
                transform.SetParent(null);
                break;

            case 6:
                NotificationCenter.DefaultCenter().PostNotification(this, "RestTime", 5);
                Instantiate(Resources.Load("Prefabs/Efect/-5Time"), transform.position, Quaternion.identity);
                Destroy(gameObject);
                transform.SetParent(null);
                break;

            case 7:
                NotificationCenter.DefaultCenter().PostNotification(this, "SoundItemsCollect");
                // Same as code 5, but with a payload of 10 instead of 5.
                NotificationCenter.DefaultCenter().PostNotification(this, "AddTime", 10);
                Instantiate(Resources.Load("Prefabs/Efect/+10Time"), transform.position, Quaternion.identity);
                Destroy(gameObject);
                transform.SetParent(null);
                break;

            case 8:
                NotificationCenter.DefaultCenter().PostNotification(this, "RestTime", 10);
                Instantiate(Resources.Load("Prefabs/Efect/-10Time"), transform.position, Quaternion.identity);
                Destroy(gameObject);
                transform.SetParent(null);
                break;
        }
    }
}
