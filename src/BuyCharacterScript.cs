using UnityEngine;

/// <summary>
/// The character on offer in the menu's shop and sale popup; idCharacter is the one shown.
/// </summary>
public class BuyCharacterScript : MonoBehaviour
{
    public static BuyCharacterScript Instance;
    public int idCharacter;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// A share or an invite has paid for character id (isPaid): its unlock slot records it, and
    /// it becomes the player's character.
    /// </summary>
    public void SubMoney(int id, bool isPaid)
    {
        HelperScript.SetUnlockCharacter(id - 2, isPaid ? 1 : 0);
        GameManager.Instance.TypeCharacter = id;
        HelperScript.SetTypeCharacter(id);
        com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Character " + id + " unlocked");
    }

    /// <summary>
    /// The player declines the sale offer for character id.
    /// </summary>
    public void NoThank(int id)
    {
        GameManager.Instance.isSale = false;
        com.miralio.sdkminigame.SDKManager.instance.LogEventClick("No Thank Sale " + id);
    }
}
