/*
 * On Awake, caches the transforms of the player and the left, right, deficit and center points in
 * static fields so other scripts can reach them without a reference, then starts the gameplay
 * music.
 */
using UnityEngine;
using com.miralio.sdkminigame;

public class TransformController : MonoBehaviour {
	public GameObject Player;
	public static Transform playerTransform;
    public GameObject pointL;
    public GameObject pointR;
    public GameObject pointCenterPlayer;
    public GameObject pointDeficit;
    public static Transform  pointLtransform;
    public static Transform  pointRtransform;
    public static Transform  pointDtransform;
    public static Transform  pointCenterPlayerTransform;
    // Use this for initialization
    public virtual void Awake () {
		playerTransform = Player.GetComponent<Transform>();
        pointLtransform = pointL.GetComponent<Transform>();
        pointRtransform = pointR.GetComponent<Transform>();
        pointDtransform = pointDeficit.GetComponent<Transform>();
        pointCenterPlayerTransform = pointCenterPlayer.GetComponent<Transform>();
        AudioController.PlayMusic("SoundGamePlay");
        // The start of play, read back by MenuGameOver.Home for the time in game.
        PlayerPrefs.SetString(ConstanceTag.CHECK_TIME_IN_GAME, System.DateTime.Now.Ticks.ToString());
    }
}
