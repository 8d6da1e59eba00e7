/*
 * Makes a pickup bob between its spawn height and 0.5 units above it while enabled. It deactivates
 * itself once it drifts left of TransformController.pointLtransform, or when the player touches
 * it. Touching it first places a pooled effect matching typePowerUp at the pickup's position.
 */
using UnityEngine;

public class AnimationPowerUp : MonoBehaviour 
{
	public enum type
	{
		powerUpx2,
        powerUpNormal,
        powerUpIce
	}
		
    public float speed;

    /// <summary>
    /// Both are set in OnEnable, so the bobbing range is re-taken from wherever the pickup is each
    /// time it is pooled back in; only the y of endPos is used.
    /// </summary>
    Vector3 curentPos = Vector3.one;
    Vector3 endPos = Vector3.one;

    bool isMoveUp;

    GameObject go;

    public type typePowerUp;

    void OnEnable()
    {
        curentPos = transform.position;

        endPos.y = curentPos.y + 0.5f;
    }

    void Update()
    {
        MoveAnimation();
        Disable();
    }

    /// <summary>
    /// isMoveUp starts false, so the first frame moves down, drops below the start height and flips
    /// to rising; the range checks then reverse direction at each bound.
    /// </summary>
    void MoveAnimation()
    {
        if (isMoveUp)
        {
            transform.position += Vector3.up * speed * Time.deltaTime;
        }

        if (transform.position.y >= endPos.y)
        {
            isMoveUp = false;
        }

        if (isMoveUp == false)
        {
            transform.position -= Vector3.up * speed * Time.deltaTime;
        }

        if (transform.position.y <= curentPos.y)
        {
            isMoveUp = true;
        }


    }

    void Disable()
    {
        if (transform.position.x < TransformController.pointLtransform.position.x)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            switch (typePowerUp)
            {
                case type.powerUpx2:
                    // GetPool fills go by reference with a pooled effect object, which is
                    // positioned before activation so it does not show at its old spot.
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.EFF_X2);
                    go.transform.position = transform.position;
                    go.SetActive(true);
                    break;

                case type.powerUpIce:
                    

                    break;

                case type.powerUpNormal:
                    PoolManager.Instance.GetPool(ref go, PoolManager.TypeObjectPool.EFF_EAT_POWER_UP);
                    go.transform.position = transform.position;
                    go.SetActive(true);
                    break;
            }


            // Deactivating rather than destroying lets the pool reuse the pickup after any
            // collected type.
            gameObject.SetActive(false);
        }
    }
}
