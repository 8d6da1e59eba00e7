/*
 * Event carrying a price and a time, fixed once the constructor runs.
 */
using UnityEngine;

public class ComBo3SkinEvent : GameEvent
{
    public int PriceSkin { get; private set; }
    public int Time { get; private set; }

    public ComBo3SkinEvent(int price,int time)
    {
        PriceSkin = price;
        Time = time;
    }

}
