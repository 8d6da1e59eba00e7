/*
 * Mirrors this object's active state into GameManager.isEnablePannelShare and hides the object
 * when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.UI;



public class DisablePannelShare : MonoBehaviour 
{
    void OnEnable()
    {
        GameManager.Instance.isEnablePannelShare=true;
    }
    void OnDisable()
    {
        GameManager.Instance.isEnablePannelShare=false;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.gameObject.SetActive(false);
            // SetActive(false) also triggers OnDisable, which clears the same flag.
            GameManager.Instance.isEnablePannelShare=false;
        }
    }
}
