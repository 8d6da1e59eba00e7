/*
 * Event with no data; its type alone tells listeners what happened.
 */
using UnityEngine;

public class BuySuccessCombo3Skin : GameEvent 
{
}
