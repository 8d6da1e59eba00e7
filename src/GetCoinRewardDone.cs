/*
 * Event with no data; listeners react to its type alone.
 */
using UnityEngine;

public class GetCoinRewardDone : GameEvent
{
   
}
