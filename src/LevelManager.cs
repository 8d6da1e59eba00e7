using UnityEngine;

/// <summary>
/// Where the level generator stands: the x where the level starts, the x where the current package
/// ends, and the difficulty and wave. The generator that moves them is not part of these scripts.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public enum LevelWave
    {
        EASY,
        MEDIUM,
        MEDIUM_HART,
        HART
    }

    public enum Wave
    {
        WAVE1,
        WAVE2,
        WAVE3,
        WAVE4,
        WAVE5,
        WAVE6,
        BONUS
    }

    public float posX_start;
    public float end_posPackage;

    public static LevelWave levelWave = LevelWave.EASY;
    public static Wave wave = Wave.WAVE1;
}
