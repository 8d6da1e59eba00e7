using UnityEngine;

/// <summary>
/// Signal with no payload: the trial panel's buttons follow the selected character again.
/// </summary>
public class EventChangeStatusBtn : GameEvent
{
}
