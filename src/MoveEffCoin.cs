using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Coin effect that spins toward the score point and hides itself after half a second.
/// </summary>
public class MoveEffCoin : MonoBehaviour
{
    public int MissileSpeed;
    void OnEnable()
    {
        // The upper bound of Random.Range for ints is exclusive, so this is 0 or 1, giving one of
        // two opposite start angles.
        if (Random.Range(0, 2) == 0)
        {
            this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 135f));
        }
        else
        {
            this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 315f));
        }

        // Restarted on each enable so a pooled object gets a fresh half-second lifetime.
        StartCoroutine(DisableObj());
    }
    private void Update()
    {
        if (TransformController.pointDtransform == null)
        {
            return;
        }
        // Cancle out rotation effect on X and Y
        Quaternion targetRotate= Quaternion.LookRotation(transform.position - TransformController.pointDtransform.position, Vector3.forward);
        // Zeroing x and y keeps the turn in the 2D plane, around the z axis only.
        targetRotate.x = 0;
        targetRotate.y = 0;

        // Rotate the rocket towards the target
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotate, 0.15f);

        // Translate the rocket to the target (itself, UP is the direction that is currently facing)
        transform.Translate(Vector3.up * MissileSpeed);
    }
    IEnumerator DisableObj()
    {
        yield return new WaitForSeconds(0.5f);
        this.gameObject.SetActive(false);
    }
    void OnDisable()
    {
        // Stops a pending disable from firing after the object has been reused.
        StopAllCoroutines();
    }

}
