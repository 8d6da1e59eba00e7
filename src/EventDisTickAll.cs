/*
 * Event with no data; listeners act on its type alone.
 */
using UnityEngine;

public class EventDisTickAll : GameEvent
{
}
