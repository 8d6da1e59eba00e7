/*
 * Event holding a coin amount, set through ReciveCoins after construction.
 */
using UnityEngine;

public class EventSubCoin : GameEvent
{
       public int coins;
       public void ReciveCoins(int coin)
    {
        this.coins = coin;
    }

}
