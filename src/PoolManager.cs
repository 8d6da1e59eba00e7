using UnityEngine;

/// <summary>
/// Pools of coin patterns and effects, so objects that leave the screen are reused instead of
/// created again.
/// </summary>
public class PoolManager : MonoBehaviour
{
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
        EFF_X2,
        EFF_EAT_POWER_UP
    }

    public static PoolManager Instance;

    /// <summary>
    /// One prefab for each TypeObjectPool, in its order.
    /// </summary>
    public GameObject[] prefabs;

    public Pool<GameObject> PoolCoin1 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin2 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin3 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin4 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin5 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin6 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin7 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin8 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin9 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin10 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin11 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin12 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin13 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin14 = new Pool<GameObject>();
    public Pool<GameObject> PoolCoin15 = new Pool<GameObject>();
    public Pool<GameObject> PoolBonus1 = new Pool<GameObject>();
    public Pool<GameObject> PoolBonus2 = new Pool<GameObject>();
    public Pool<GameObject> PoolBonus3 = new Pool<GameObject>();
    public Pool<GameObject> PoolBonus4 = new Pool<GameObject>();
    public Pool<GameObject> PoolBonus5 = new Pool<GameObject>();
    public Pool<GameObject> PoolBonus6 = new Pool<GameObject>();
    public Pool<GameObject> PoolEffEatCoin = new Pool<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Sets obj to a stored object of that type, else to a new copy of its prefab. Nothing stores
    /// the x2 effect back, so it has no pool.
    /// </summary>
    public void GetPool(ref GameObject obj, TypeObjectPool type)
    {
        Pool<GameObject>[] pools = { PoolCoin1, PoolCoin2, PoolCoin3, PoolCoin4, PoolCoin5, PoolCoin6, PoolCoin7, PoolCoin8, PoolCoin9, PoolCoin10, PoolCoin11, PoolCoin12, PoolCoin13, PoolCoin14, PoolCoin15, null, PoolEffEatCoin };
        obj = pools[(int)type] != null ? pools[(int)type].New() : null;
        if (obj == null)
        {
            obj = Instantiate(prefabs[(int)type]);
        }
    }
}
