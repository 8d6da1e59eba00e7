/*
 * Passes the scene name straight to SceneManager.LoadScene, adding nothing.
 */
using UnityEngine.SceneManagement;

public class LoadLevel
{
    public static void LoadScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
