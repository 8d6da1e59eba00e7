/*
 * Event with no data; BtnSuperGift listens for it to update typePanel.
 */
using UnityEngine;

public class EventSetPanel : GameEvent
{
}
