using UnityEngine;

/// <summary>
/// The player's state, shared through statics. The movement that changes stage is not part of
/// these scripts.
/// </summary>
public class PandaController : MonoBehaviour
{
    public enum StagePanda
    {
        NoStart,
        Start,
        Fast,
        Fly,
        BatFly,
        Die
    }

    public static StagePanda stage = StagePanda.NoStart;

    /// <summary>
    /// Coin events kept for reuse; New gives null when none is stored.
    /// </summary>
    public static Pool<EventSubCoin> SubCoinPool = new Pool<EventSubCoin>();
}
