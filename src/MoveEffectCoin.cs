/*
 * Pulls a pooled coin effect toward TransformController.pointDtransform on the XY plane. After
 * half a second it stores the effect back in PoolEffEatCoin and deactivates it. OnEnable records
 * the start time, the distance to the target and a random speed, and Update uses these to grow the
 * interpolation fraction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveEffectCoin : MonoBehaviour
{

    float startTime;
    float journeyLength;
    float degreesPerSecond;
    public float speed = 1f;
    private Vector3 tmp= Vector3.one;
    void OnEnable()
    {
        startTime = Time.time;
        if (TransformController.pointDtransform != null)
        {
            journeyLength = Vector3.Distance(transform.position, TransformController.pointDtransform.position);

        }
         // The float overload of Random.Range includes both ends, so the speed is from 0.5 to 1.5.
         speed = Random.Range(.5f,1.5f);
        StartCoroutine(DisableObj());
    }
    private void Update()
    {
        // With no target the coin stays where it is until it goes back to its pool.
        if (TransformController.pointDtransform == null)
        {
            return;
        }
        tmp.x = TransformController.pointDtransform.position.x;
        tmp.y = TransformController.pointDtransform.position.y;
        tmp.z =0;
        
        float distCovered = (Time.time - startTime) * speed;
        // Lerp starts from the current position each frame, so the coin closes in faster as the
        // fraction grows. With a distance of 2 and a speed of 1, the fraction is 0.125 after 0.25
        // s. Lerp clamps values above 1 to the target.
        float fracJourney = distCovered / journeyLength;
        transform.position = Vector3.Lerp(transform.position, tmp, fracJourney);
    }
     IEnumerator DisableObj()
    {
        yield return new WaitForSeconds(0.5f);
        PoolManager.Instance.PoolEffEatCoin.Store(this.gameObject);
        this.gameObject.SetActive(false);
    }
}
