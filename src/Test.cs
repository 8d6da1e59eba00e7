/*
 * Logs pixel sizes for 280 and 80 dp, scaled by screen density and by screen width relative to
 * 1280.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	void Start () {
	CalculateSize(280f);
	CalculateSize(80f);
	Debug.Log ("w " + CalculateSize (280f));
	Debug.Log ("h " + CalculateSize (80f));
	}
	
	void Update () {
	
	}
	
	private int CalculateSize(float dpSize)
	{
	float ppi = 160 / Screen.dpi;
	float scale = (float)Screen.width / 1280;
	// Example: at dpi 320 and width 1280, ppi is 0.5 and scale is 1, so 280 gives 560.
	return Mathf.RoundToInt (dpSize / (ppi * scale));
	}
}
