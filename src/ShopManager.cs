/*
 * Shop button handlers that trade TotalCoin for lives. Each pack compares TotalCoin with its
 * price. Only if the balance covers the price does it post RestTotalCoin with the price, AddLife
 * with the pack's lives and a button sound; otherwise nothing happens. The packs give 1 life for
 * 100, 3 for 150, 5 for 200 and 7 for 300.
 */
using UnityEngine;


public class ShopManager : MonoBehaviour
{
    public void ShopPack1()
    {
        // The check is inclusive: TotalCoin 100 buys pack 1, and 180 covers packs 1 and 2 but not
        // 3 or 4.
        if(GameManager.gamemanager.TotalCoin >= 100)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "RestTotalCoin", 100);
            NotificationCenter.DefaultCenter().PostNotification(this, "AddLife", 1);
            NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        }
    }
    public void ShopPack2()
    {
        if (GameManager.gamemanager.TotalCoin >= 150)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "RestTotalCoin", 150);
            NotificationCenter.DefaultCenter().PostNotification(this, "AddLife", 3);
            NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        }
    }

    public void ShopPack3()
    {
        if (GameManager.gamemanager.TotalCoin >= 200)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "RestTotalCoin", 200);
            NotificationCenter.DefaultCenter().PostNotification(this, "AddLife", 5);
            NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        }
    }

    public void ShopPack4()
    {
        if (GameManager.gamemanager.TotalCoin >= 300)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "RestTotalCoin", 300);
            NotificationCenter.DefaultCenter().PostNotification(this, "AddLife", 7);
            NotificationCenter.DefaultCenter().PostNotification(this, "SoundButton");
        }
    }
   

}
