/*
 * Moves a card vertically and, when it is clicked, checks it against the card GameManager asks
 * for. A card of the wanted type is removed with an effect and a sound; if its number also
 * matches, NextCard is posted and one coin is added. A card of another type costs one coin while
 * any remain, otherwise one life and the game. Such a card is removed as well.
 */
using UnityEngine;

public class Object_Move : MonoBehaviour
{
    public float Speed;
    public int TypeCardToCollect;
    public int NumCardToCollect;
    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(0, Speed * Time.deltaTime);
    }
    private void OnMouseDown()
    {
        // Example: GameManager wants type 2, number 3. Tapping type 2, number 1 only removes the
        // card. Tapping type 2, number 3 also advances and pays a coin. Tapping type 1 takes a
        // coin or ends the game.
        if (TypeCardToCollect == GameManager.gamemanager.TypeCardToCollect)
        {
            Instantiate(Resources.Load("Prefabs/Efect/CardDestroyer"), transform.position, Quaternion.identity);
            Destroy(gameObject);
            NotificationCenter.DefaultCenter().PostNotification(this, "SoundCardDestroyer");

            if (NumCardToCollect == GameManager.gamemanager.NumCardToCollect)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "NextCard");
                Instantiate(Resources.Load("Prefabs/Efect/+1Coin"), transform.position, Quaternion.identity);
                NotificationCenter.DefaultCenter().PostNotification(this, "AddCoin", 1);
            }
        }

        else
        {
            if (GameManager.gamemanager.Coin > 0)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "RestCoin", 1);
                Instantiate(Resources.Load("Prefabs/Efect/-1Coin"), transform.position, Quaternion.identity);
            }
            // Only with no coin: a tap that took the last coin does not also end the game.
            else
            {
                Instantiate(Resources.Load("Prefabs/Efect/-1Life"), transform.position, Quaternion.identity);
                NotificationCenter.DefaultCenter().PostNotification(this, "RestLife", 1);
                NotificationCenter.DefaultCenter().PostNotification(this, "GameOver");
                NotificationCenter.DefaultCenter().PostNotification(this, "SoundGameOver");
            }
            Instantiate(Resources.Load("Prefabs/Efect/CardDestroyer"), transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
