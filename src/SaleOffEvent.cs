/*
 * Event carrying three prices and a time; its setters are public, so values can be changed after
 * construction.
 */
using UnityEngine;

public class SaleOffEvent : GameEvent
{
    public int PriceGreen { get; set; }
    public int PriceSuper { get; set; }
    public int PriceBat { get; set; }
    public int Time { get; set; }

    public SaleOffEvent(int priceGreen,int priceSuper,int priceBat,int time)
    {
        PriceGreen = priceGreen;
        PriceSuper = priceSuper;
        PriceBat = priceBat;
        Time = time;
    }
}
