/*
 * Places pooled coin patterns along the x axis each time the point held by
 * TransformController.pointRtransform moves past startPosCoin. Update makes that check every frame
 * and hands off to InstanceCoinLevel. InstanceCoinLevel clears the counters of the other
 * difficulty levels, then calls the spawn method chosen by LevelManager.levelWave. Each spawn
 * method rolls a chance and checks its own counter against a cap. If both pass, it picks a pattern
 * and pool type, places the pooled object at startPosCoin plus offsetDisCoin at a rolled height,
 * and activates it. Every spawn method ends by moving startPosCoin to level.end_posPackage, which
 * sets the next trigger point.
 */
using UnityEngine;

public class InstanceCoin : MonoBehaviour
{
    /// <summary>
    /// Trigger x position: once the tracked point's x goes past it, one spawn attempt runs. Start
    /// overwrites any Inspector value, and every spawn method sets it to level.end_posPackage after
    /// each attempt, so after the first attempt its value comes from LevelManager.
    /// </summary>
    public float startPosCoin;
    private float endPosCoin;

    /// <summary>
    /// Height for the upper placement. Patterns that roll the upper branch either use it as is or
    /// use it as the low end of a random range that runs up to posMaxYCoin.
    /// </summary>
    public float posYupCoin;
    /// <summary>
    /// Height for the lower placement, read only by patterns 1 and 4. The other patterns use fixed
    /// negative literals for their lower branch, so changing this field does not move them.
    /// </summary>
    public float posYdownCoin;
    /// <summary>
    /// Upper end of the random heights. Random.Range with floats includes both ends, so with the
    /// default 1.2 and posYupCoin at 0.5, a random-height pattern lands anywhere from 0.5 to 1.2.
    /// </summary>
    public float posMaxYCoin = 1.2f;

    /// <summary>
    /// Horizontal gap added to startPosCoin for every placement. With startPosCoin at 40 and an
    /// offset of 5, the object goes to x 45.
    /// </summary>
    public float offsetDisCoin;
    /// <summary>
    /// Scratch position reused by every placement. Only x and y are ever written, so z keeps the 1
    /// from Vector3.one for every spawned object. Each branch sets both x and y before the
    /// assignment to transform.position, so no earlier value leaks into a new placement. Because
    /// Vector3 is a struct, that assignment hands over a copy.
    /// </summary>
    Vector3 posTmp = Vector3.one;
    /// <summary>
    /// LevelManager found once in Start. The spawn methods read end_posPackage from it after each
    /// attempt, while the level and wave checks use LevelManager's static fields instead.
    /// </summary>
    LevelManager level;

    /// <summary>
    /// Runs once before the first Update. It puts the first trigger 2 units past the tracked
    /// point's current x. If the point is at x 10, startPosCoin becomes 12, and the first spawn
    /// attempt waits until the point moves beyond 12.
    /// </summary>
    private void Start()
    {
        // FindObjectOfType searches the scene. With no LevelManager present it returns null, and
        // the read of level.posX_start two lines down throws a NullReferenceException.
        level = FindObjectOfType<LevelManager>();
        // Because of the +2, the trigger starts ahead of the point, so the first frame's check in
        // Update fails unless the point has already moved more than 2 units.
        startPosCoin = TransformController.pointRtransform.position.x + 2f;
        endPosCoin = level.posX_start;
    }

    /// <summary>
    /// Polls every frame. The comparison is strict, so nothing happens while the point sits exactly
    /// on startPosCoin. After an attempt, the spawn method moves startPosCoin to
    /// level.end_posPackage. If that value is still behind the point, the next frame fires another
    /// attempt.
    /// </summary>
    void Update()
    {
        if (startPosCoin < TransformController.pointRtransform.position.x)
        {
            InstanceCoinLevel();
        }
    }

    /// <summary>
    /// These are shared scratch fields: pattern holds the last pattern number rolled, and coin holds
    /// the last object taken from the pool.
    /// </summary>
    int pattern;
    GameObject coin;
    /// <summary>
    /// Running totals, one per difficulty. Each spawn method adds its pattern's fixed amount to its
    /// own counter and compares that counter against the cap passed in by InstanceCoinLevel.
    /// ResetNumberCoin zeroes the three counters that do not match the current level, so a counter
    /// grows only while its level stays active. They are public, so an Inspector value sets the
    /// starting total.
    /// </summary>
    public int numberCoinSpawnLevelEasy;
    public int numberCoinSpawnLevelMedium;
    public int numberCoinSpawnLevelHard;
    public int numberCoinSpawnLevelMediumHard;
    /// <summary>
    /// Called from Update each time the trigger is crossed. It first clears the counters of the
    /// inactive levels, then dispatches on LevelManager.levelWave. The spawn chance and cap grow
    /// with difficulty: 0.7 and 200 for EASY, 0.8 and 300 for MEDIUM, 0.85 and 500 for MEDIUM_HART,
    /// 0.9 and 800 for HART.
    /// </summary>
    void InstanceCoinLevel()
    {
        ResetNumberCoin();
        // A levelWave outside these four cases calls no spawn method. In that case startPosCoin is
        // not moved, and the check in Update passes again on the next frame.
        switch (LevelManager.levelWave)
        {
            case LevelManager.LevelWave.EASY:
                // The chance and cap are literals in these calls. The spawn methods only see them
                // through their parameters, so tuning a level happens here.
                SpawnCoinLevelEasy(0.7f, 200);                
                break;
            case LevelManager.LevelWave.MEDIUM:
                SpawnCoinLevelMedium(0.8f, 300);
                break;
            case LevelManager.LevelWave.MEDIUM_HART:
                SpawnCoinLevelMediumHard(0.85f, 500);
                break;
            case LevelManager.LevelWave.HART:
                SpawnCoinLevelHard(0.9f, 800);
                break;
        }
    }
    /// <summary>
    /// Makes at most one placement per call. The wave must be neither BONUS nor WAVE6, a roll must
    /// fall under probabilitySpawn, and numberCoinSpawnLevelEasy must not be over maxCoin. When all
    /// three hold, a pattern is chosen, the counter is raised, and a pooled object of the matching
    /// type is placed and activated. Whatever happens, startPosCoin moves on at the end.
    /// </summary>
    void SpawnCoinLevelEasy(float probabilitySpawn, int maxCoin)
    {
        // Easy is the only level that also skips WAVE6; the other three levels skip only BONUS. A
        // skipped wave still reaches the startPosCoin update at the end, so the trigger keeps
        // advancing with no coins placed.
        if (LevelManager.wave != LevelManager.Wave.BONUS && LevelManager.wave != LevelManager.Wave.WAVE6)
        {
            // Random.Range with floats includes both ends, so a roll below 0.7 passes about 70
            // percent of the time. The cap test is <= and runs before the increment, so the total
            // can pass maxCoin once. At 200 the test still passes, pattern 2 adds 13, and the
            // total becomes 213. From then on every call fails the cap until ResetNumberCoin
            // clears it.
            if (Random.Range(0f, 1f) < probabilitySpawn && numberCoinSpawnLevelEasy <= maxCoin)
            {
                // Random.Range with ints excludes the upper bound, so pattern is 1 to 15, and every
                // case below is reachable with equal chance.
                pattern = Random.Range(1, 16);

                switch (pattern)
                {
                    // Pattern 1 is used only at this level. Like pattern 4, it picks between the
                    // two Inspector heights posYupCoin and posYdownCoin instead of a random
                    // height.
                    case 1:
                        // Each pattern adds its own fixed amount to the counter, here 8. The
                        // amounts range from 4 (patterns 4 and 8) to 13 (pattern 2), and the cap
                        // counts these amounts, not the number of calls.
                        numberCoinSpawnLevelEasy += 8;
                        // GetPool receives coin by ref and writes the pooled object for this type
                        // into it; the lines below position and activate whatever it wrote. In
                        // every case the pool type matches the pattern number.
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_1);
                        // Random.Range with ints excludes the upper bound, so this returns 0 or 1
                        // and each branch has an even chance.
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            // The x is the same in both branches; only the height depends on the
                            // flip.
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = posYdownCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        // The position is written before SetActive(true), so the object is already
                        // at its new place when it becomes active.
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    // Pattern 2 adds the most to the counter, 13. Its upper branch takes a random
                    // height from posYupCoin to posMaxYCoin, and its lower branch uses the fixed
                    // -3.2 rather than posYdownCoin.
                    case 2:
                        numberCoinSpawnLevelEasy += 13;
                        // COIN_2 is used for pattern 2 at the easy, medium and medium-hard levels,
                        // each adding the same 13 to its own counter.
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_2);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;

                        }
                        else
                        {
                            posTmp.y = -3.2f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 3:
                        numberCoinSpawnLevelEasy += 8;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_3);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.4f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 4:
                        numberCoinSpawnLevelEasy += 4;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_4);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = posYdownCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    // Pattern 5 has no coin flip: it always goes to posYupCoin, so it never uses a
                    // lower height.
                    case 5:
                        numberCoinSpawnLevelEasy += 9;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_5);
                        posTmp.y = posYupCoin;
                        posTmp.x = startPosCoin + offsetDisCoin;
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    // Patterns 6, 7 and 8 share one shape: a random upper height or a fixed lower
                    // one, which is -2.4, -2.7 and -2.56 in turn. Pattern 3 has the same shape
                    // with -2.4.
                    case 6:
                        numberCoinSpawnLevelEasy += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_6);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.4f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 7:
                        numberCoinSpawnLevelEasy += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_7);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.7f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 8:
                        numberCoinSpawnLevelEasy += 4;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_8);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.56f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    // At this level, patterns 9 to 15 use posYupCoin as is for the upper branch
                    // and -2.9 for the lower one. They differ only in pool type and in the amount
                    // added.
                    case 9:
                        numberCoinSpawnLevelEasy += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_9);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 10:
                        numberCoinSpawnLevelEasy += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_10);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 11:
                        numberCoinSpawnLevelEasy += 6;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_11);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 12:
                        numberCoinSpawnLevelEasy += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_12);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 13:
                        numberCoinSpawnLevelEasy += 8;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_13);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 14:
                        numberCoinSpawnLevelEasy += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_14);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 15:
                        numberCoinSpawnLevelEasy += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_15);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                }
            }
        }
        // Runs on every call, whether or not anything was placed. The next attempt fires when the
        // tracked point passes level.end_posPackage. With end_posPackage at 60, for example, the
        // next spawn waits until the point's x exceeds 60. The placement above already used the
        // old startPosCoin, so each object sits offsetDisCoin past the trigger it answered.
        startPosCoin = level.end_posPackage;
    }
    /// <summary>
    /// Same flow as SpawnCoinLevelEasy, with its own counter and three differences. WAVE6 is
    /// allowed, pattern 1 is never chosen, and pattern 9's upper branch takes a random height from
    /// posYupCoin to posMaxYCoin instead of posYupCoin as is.
    /// </summary>
    void SpawnCoinLevelMedium(float probabilitySpawn, int maxCoin)
    {
        // Only BONUS blocks spawning here. As at the easy level, a blocked wave still advances
        // startPosCoin at the end.
        if (LevelManager.wave != LevelManager.Wave.BONUS)
        {
            // With the cap of 300 from InstanceCoinLevel, the largest step of 13 can carry the
            // total to 313 at most before the cap test fails.
            if (Random.Range(0f, 1f) < probabilitySpawn && numberCoinSpawnLevelMedium <= maxCoin)
            {
                // pattern is 2 to 15, so pattern 1 is never used from the medium level on.
                pattern = Random.Range(2, 16);

                // Apart from pattern 9, these cases repeat the easy level's cases 2 to 15 with the
                // same pool types, amounts and lower heights.
                switch (pattern)
                {
                    case 2:
                        numberCoinSpawnLevelMedium += 13;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_2);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;

                        }
                        else
                        {
                            posTmp.y = -3.2f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 3:
                        numberCoinSpawnLevelMedium += 8;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_3);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.4f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 4:
                        numberCoinSpawnLevelMedium += 4;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_4);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = posYdownCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 5:
                        numberCoinSpawnLevelMedium += 9;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_5);
                        posTmp.y = posYupCoin;
                        posTmp.x = startPosCoin + offsetDisCoin;
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 6:
                        numberCoinSpawnLevelMedium += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_6);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.4f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 7:
                        numberCoinSpawnLevelMedium += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_7);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.7f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 8:
                        numberCoinSpawnLevelMedium += 4;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_8);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.56f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    // This case differs from the easy level, where pattern 9 puts its upper branch
                    // at posYupCoin exactly.
                    case 9:
                        numberCoinSpawnLevelMedium += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_9);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 10:
                        numberCoinSpawnLevelMedium += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_10);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 11:
                        numberCoinSpawnLevelMedium += 6;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_11);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 12:
                        numberCoinSpawnLevelMedium += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_12);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 13:
                        numberCoinSpawnLevelMedium += 8;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_13);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 14:
                        numberCoinSpawnLevelMedium += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_14);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 15:
                        numberCoinSpawnLevelMedium += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_15);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                }
            }
        }
        // As in every spawn method, the trigger moves to level.end_posPackage even when the chance
        // roll, the cap or the wave check stopped placement.
        startPosCoin = level.end_posPackage;
    }
    /// <summary>
    /// The body matches SpawnCoinLevelMedium case for case, with the same heights and amounts. Only
    /// the counter differs, numberCoinSpawnLevelMediumHard, and InstanceCoinLevel passes a chance
    /// of 0.85 and a cap of 500.
    /// </summary>
    void SpawnCoinLevelMediumHard(float probabilitySpawn, int maxCoin)
    {
        if (LevelManager.wave != LevelManager.Wave.BONUS)
        {
            // The total can reach 513 at most: a value of 500 still passes the <= test, and
            // pattern 2 then adds 13.
            if (Random.Range(0f, 1f) < probabilitySpawn && numberCoinSpawnLevelMediumHard <= maxCoin)
            {
                // pattern is 2 to 15, the same pattern set as the medium level.
                pattern = Random.Range(2, 16);

                switch (pattern)
                {
                    case 2:
                        numberCoinSpawnLevelMediumHard += 13;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_2);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;

                        }
                        else
                        {
                            posTmp.y = -3.2f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 3:
                        numberCoinSpawnLevelMediumHard += 8;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_3);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.4f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 4:
                        numberCoinSpawnLevelMediumHard += 4;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_4);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = posYdownCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 5:
                        numberCoinSpawnLevelMediumHard += 9;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_5);
                        posTmp.y = posYupCoin;
                        posTmp.x = startPosCoin + offsetDisCoin;
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 6:
                        numberCoinSpawnLevelMediumHard += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_6);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.4f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 7:
                        numberCoinSpawnLevelMediumHard += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_7);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.7f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 8:
                        numberCoinSpawnLevelMediumHard += 4;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_8);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.56f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 9:
                        numberCoinSpawnLevelMediumHard += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_9);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 10:
                        numberCoinSpawnLevelMediumHard += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_10);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 11:
                        numberCoinSpawnLevelMediumHard += 6;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_11);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 12:
                        numberCoinSpawnLevelMediumHard += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_12);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 13:
                        numberCoinSpawnLevelMediumHard += 8;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_13);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 14:
                        numberCoinSpawnLevelMediumHard += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_14);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 15:
                        numberCoinSpawnLevelMediumHard += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_15);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                }
            }
        }
        startPosCoin = level.end_posPackage;
    }
    /// <summary>
    /// Draws only from patterns 6 to 15, all of which flip between an upper and a lower height.
    /// Patterns 6 to 9 use a random upper height and 10 to 15 use posYupCoin as is. Every lower
    /// height is a fixed literal, so posYdownCoin plays no part here.
    /// </summary>
    void SpawnCoinLevelHard(float probabilitySpawn, int maxCoin)
    {
        if (LevelManager.wave != LevelManager.Wave.BONUS)
        {
            // The chance of 0.9 and cap of 800 come from InstanceCoinLevel. Pattern 2 cannot
            // occur, so the largest step is 8 (pattern 13) and the total tops out at 808.
            if (Random.Range(0f, 1f) < probabilitySpawn && numberCoinSpawnLevelHard <= maxCoin)
            {
                // pattern is 6 to 15, so patterns 1 to 5 never appear at this level.
                pattern = Random.Range(6, 16);

                // Cases 6 to 15 carry the same pool types, amounts and heights as at the medium
                // level.
                switch (pattern)
                {
                    case 6:
                        numberCoinSpawnLevelHard += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_6);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.4f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 7:
                        numberCoinSpawnLevelHard += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_7);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.7f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 8:
                        numberCoinSpawnLevelHard += 4;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_8);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.56f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 9:
                        numberCoinSpawnLevelHard += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_9);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = Random.Range(posYupCoin, posMaxYCoin);
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 10:
                        numberCoinSpawnLevelHard += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_10);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 11:
                        numberCoinSpawnLevelHard += 6;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_11);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 12:
                        numberCoinSpawnLevelHard += 5;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_12);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 13:
                        numberCoinSpawnLevelHard += 8;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_13);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 14:
                        numberCoinSpawnLevelHard += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_14);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                    case 15:
                        numberCoinSpawnLevelHard += 7;
                        PoolManager.Instance.GetPool(ref coin, PoolManager.TypeObjectPool.COIN_15);
                        if (Random.Range(0, 2) == 0)
                        {
                            posTmp.y = posYupCoin;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        else
                        {
                            posTmp.y = -2.9f;
                            posTmp.x = startPosCoin + offsetDisCoin;
                        }
                        coin.transform.position = posTmp;
                        coin.SetActive(true);
                        break;
                }
            }
        }
        // The trigger is moved outside both ifs, so the hard level advances it on the same terms
        // as the others, including during BONUS waves.
        startPosCoin = level.end_posPackage;
    }
    /// <summary>
    /// Zeroes the counters of every level except the current one, so only the active level's total
    /// survives between calls. Going from EASY at 150 to MEDIUM clears the easy total on the first
    /// medium call. Returning to EASY later starts it from 0 again and clears the medium total in
    /// turn. The != 0 tests only skip writing a zero that is already there.
    /// </summary>
    private void ResetNumberCoin()
    {
        switch (LevelManager.levelWave)
        {
            // The EASY case keeps numberCoinSpawnLevelEasy and clears the other three; each case
            // below follows the same rule for its own level.
            case LevelManager.LevelWave.EASY:
                if (numberCoinSpawnLevelMedium != 0)
                {
                    numberCoinSpawnLevelMedium = 0;
                }
                if (numberCoinSpawnLevelMediumHard != 0)
                {
                    numberCoinSpawnLevelMediumHard = 0;
                }
                if (numberCoinSpawnLevelHard != 0)
                {
                    numberCoinSpawnLevelHard = 0;
                }
                break;
            case LevelManager.LevelWave.MEDIUM:
                if (numberCoinSpawnLevelEasy != 0)
                {
                    numberCoinSpawnLevelEasy = 0;
                }
                if (numberCoinSpawnLevelMediumHard != 0)
                {
                    numberCoinSpawnLevelMediumHard = 0;
                }
                if (numberCoinSpawnLevelHard != 0)
                {
                    numberCoinSpawnLevelHard = 0;
                }
                break;
            // MEDIUM_HART keeps numberCoinSpawnLevelMediumHard, the counter that
            // SpawnCoinLevelMediumHard raises.
            case LevelManager.LevelWave.MEDIUM_HART:
                if (numberCoinSpawnLevelMedium != 0)
                {
                    numberCoinSpawnLevelMedium = 0;
                }
                if (numberCoinSpawnLevelEasy != 0)
                {
                    numberCoinSpawnLevelEasy = 0;
                }
                if (numberCoinSpawnLevelHard != 0)
                {
                    numberCoinSpawnLevelHard = 0;
                }
                break;
            // HART keeps numberCoinSpawnLevelHard. A levelWave outside the four cases leaves all
            // four counters as they are.
            case LevelManager.LevelWave.HART:
                if (numberCoinSpawnLevelMedium != 0)
                {
                    numberCoinSpawnLevelMedium = 0;
                }
                if (numberCoinSpawnLevelMediumHard != 0)
                {
                    numberCoinSpawnLevelMediumHard = 0;
                }
                if (numberCoinSpawnLevelEasy != 0)
                {
                    numberCoinSpawnLevelEasy = 0;
                }
                break;
        }
    }
}
