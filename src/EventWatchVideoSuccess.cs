/*
 * Event with no data; its type alone tells listeners what happened.
 */
using UnityEngine;

public class EventWatchVideoSuccess : GameEvent
{
   
}
