/*
 * Recycles a group of coins. When enabled, it reactivates every child. Each frame it returns
 * itself to the PoolManager pool matching its type and deactivates, once the panda is in the Fly
 * stage or once it lies more than one unit left of TransformController.pointLtransform.
 */
using UnityEngine;

public class ParentCoin : MonoBehaviour
{
    /// <summary>
    /// Unity serializes enum fields by integer value, so inserting or reordering entries changes
    /// which pool an already configured prefab uses. Each entry maps to exactly one pool in
    /// StorePool.
    /// </summary>
    public enum TypeObjectPool
    {
        COIN_1,
        COIN_2,
        COIN_3,
        COIN_4,
        COIN_5,
        COIN_6,
        COIN_7,
        COIN_8,
        COIN_9,
        COIN_10,
        COIN_11,
        COIN_12,
        COIN_13,
        COIN_14,
        COIN_15,
        COIN_BONUS_1,
        COIN_BONUS_2,
        COIN_BONUS_3
    }
    /// <summary>
    /// Filled once in Awake, so children added after that are not reactivated in OnEnable.
    /// </summary>
    private Transform[] Children;
    public TypeObjectPool type;


    void Awake()
    {
        // The result includes this object's own transform, and the true argument also collects
        // inactive children.
        Children = this.gameObject.GetComponentsInChildren<Transform>(true);
    }
    void OnEnable()
    {
        // A reused group shows every child again, whatever was switched off during its last use.
        foreach (Transform child in Children)
        {
            child.gameObject.SetActive(true);
        }
    }
    void Update()
    {
        if (PandaController.stage == PandaController.StagePanda.Fly)
        {
            StorePool();
            this.gameObject.SetActive(false);

        }

        // The one-unit margin lets the group pass fully beyond the left marker before it is
        // recycled.
        if (this.transform.position.x < TransformController.pointLtransform.position.x - 1)
        {
            StorePool();
            this.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// The pool is chosen by type; the default branch stores nothing, and the object is still
    /// deactivated by the caller.
    /// </summary>
    void StorePool()
    {
        switch (type)
        {
            case TypeObjectPool.COIN_1:
                PoolManager.Instance.PoolCoin1.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_2:
                PoolManager.Instance.PoolCoin2.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_3:
                PoolManager.Instance.PoolCoin3.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_4:
                PoolManager.Instance.PoolCoin4.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_5:
                PoolManager.Instance.PoolCoin5.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_6:
                PoolManager.Instance.PoolCoin6.Store(this.gameObject);
                break;
             case TypeObjectPool.COIN_7:
                PoolManager.Instance.PoolCoin7.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_8:
                PoolManager.Instance.PoolCoin8.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_9:
                PoolManager.Instance.PoolCoin9.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_10:
                PoolManager.Instance.PoolCoin10.Store(this.gameObject);
                break;
             case TypeObjectPool.COIN_11:
                PoolManager.Instance.PoolCoin11.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_12:
                PoolManager.Instance.PoolCoin12.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_13:
                PoolManager.Instance.PoolCoin13.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_14:
                PoolManager.Instance.PoolCoin14.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_15:
                PoolManager.Instance.PoolCoin15.Store(this.gameObject);
                break;
            // These three bonus types share PoolBonus1 to PoolBonus3 with the first three types in
            // ParentCoinBonus.
            case TypeObjectPool.COIN_BONUS_1:
                PoolManager.Instance.PoolBonus1.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_BONUS_2:
                PoolManager.Instance.PoolBonus2.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_BONUS_3:
                PoolManager.Instance.PoolBonus3.Store(this.gameObject);
                break;
            default:
                break;
        }
    }
}
