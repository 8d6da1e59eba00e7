/*
 * Moves a bonus coin group left and recycles it. Once the group is more than five units past
 * TransformController.pointLtransform, it is stored in the matching PoolBonus pool and
 * deactivated.
 */
using UnityEngine;

public class ParentCoinBonus : MonoBehaviour
{
    public enum TypeObjectPool
    {
        COIN_BONUS_1,
        COIN_BONUS_2,
        COIN_BONUS_3,
        COIN_BONUS_4,
        COIN_BONUS_5,
        COIN_BONUS_6,

    }
    private Transform[] Children;
    public TypeObjectPool type;
    public float speed;
    void OnEnable()
    {
        // Children are collected on every enable, unlike ParentCoin, so any child present at that
        // moment is reactivated.
        Children = this.gameObject.GetComponentsInChildren<Transform>(true);
        foreach (Transform child in Children)
        {
            child.gameObject.SetActive(true);
        }
    }
    void Update()
    {
        // Translate works in local space by default, so a rotated group moves along its own left.
        // Scaling by deltaTime makes speed units per second; at speed 4 and 60 fps that is about
        // 0.067 units a frame.
        this.transform.Translate(Vector2.left * speed * Time.deltaTime);
        // The five-unit margin is wider than the one unit used by ParentCoin.
        if (this.transform.position.x < TransformController.pointLtransform.position.x -5)
        {
            StorePool();
            this.gameObject.SetActive(false);

        }

    }
    void StorePool()
    {
        switch (type)
        {
            case TypeObjectPool.COIN_BONUS_1:
                PoolManager.Instance.PoolBonus1.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_BONUS_2:
                PoolManager.Instance.PoolBonus2.Store(this.gameObject);
                break;
            case TypeObjectPool.COIN_BONUS_3:
                PoolManager.Instance.PoolBonus3.Store(this.gameObject);
                break;
             case TypeObjectPool.COIN_BONUS_4:
                PoolManager.Instance.PoolBonus4.Store(this.gameObject);
                break;
             case TypeObjectPool.COIN_BONUS_5:
                PoolManager.Instance.PoolBonus5.Store(this.gameObject);
                break;
             case TypeObjectPool.COIN_BONUS_6:
                PoolManager.Instance.PoolBonus6.Store(this.gameObject);
                break;
            default:
                break;
        }
    }
}
