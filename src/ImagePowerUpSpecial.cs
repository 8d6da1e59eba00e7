/*
 * Awake picks a random special skin number on GameManager, and Start, which runs after it, shows
 * the matching sprite on btnSkin at its native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImagePowerUpSpecial : MonoBehaviour
{
    public Sprite sprite_Shield;
    public Sprite sprite_fast;
    public Sprite sprite_ice;
    public Sprite sprite_fire;

    public Button btnSkin;

    void Awake()
    {
        // The int overload of Random.Range excludes the upper bound, so this yields 2 to 5.
        GameManager.Instance.skinSpecial = Random.Range(2, 6);
    }

    void Start()
    {
        switch (GameManager.Instance.skinSpecial)
        {
            case 1:

                break;
            case 2:
                btnSkin.image.sprite = sprite_fire;
                btnSkin.image.SetNativeSize();
                break;
            case 3:
                btnSkin.image.sprite = sprite_ice;
                btnSkin.image.SetNativeSize();
                break;
            case 4:
                btnSkin.image.sprite = sprite_Shield;
                btnSkin.image.SetNativeSize();
                break;
            case 5:
                btnSkin.image.sprite = sprite_fast;
                btnSkin.image.SetNativeSize();
                break;
        }
    }



}
