/*
 * Event with no data; its type alone is the signal.
 */
using UnityEngine;

public class EventHideTut : GameEvent
{
}
