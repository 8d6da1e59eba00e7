/*
 * Event holding a run distance, assigned through TotalMetRuned after construction.
 */
using UnityEngine;

public class ShowPopUpDistance : GameEvent
{
public int totalMetRun;
    public void TotalMetRuned(int met)
    {
        this.totalMetRun=met;
    }

}
