using UnityEngine;

public class CoinManager : MonoBehaviour {
    public static float startPos;
    public static float endPos;

    public float posYup;
    public float posYdown;
    public float posY;

    Vector3 tmpPos;

    // Use this for initialization
    void Start () {
        // Only the x coordinate is kept, read once at start, and it is shared by every CoinManager
        // instance.
        startPos = TransformController.pointRtransform.position.x;
    }
	
	// Update is called once per frame
    void Update() {
        
    }


}
