/*
 * One random-invite row; disabling it removes its toggle listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemInviteRandom : MonoBehaviour
{
	public Image avatar;

	public Text name;

	public Toggle btToggle;

	private void OnDisable()
	{
		btToggle.onValueChanged.RemoveAllListeners();
	}
}
