/*
 * On each enable, places this object at pointX2_coin when GameManager.isSkinX2_Coin is set, else
 * at pointX2_score.
 */
using UnityEngine;

public class ObjX_2_Position : MonoBehaviour
{
    public GameObject pointX2_score;
    public GameObject pointX2_coin;
     private Vector3 tmp = Vector3.one;
    void OnEnable()
    {
        if(GameManager.Instance.isSkinX2_Coin)
        {
            tmp = pointX2_coin.transform.position;
            // Z is forced to 0 whatever the marker's depth, keeping the object on the 2D plane.
            tmp.z=0;
            this.transform.position = tmp;
        }
        else
        {
            tmp = pointX2_score.transform.position;
            tmp.z=0;
            this.transform.position = tmp;
        }
    }
    private void Update() 
    {
        
    }
}
