using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene for the scripts that reach it through Instance.
/// </summary>
public class SceneFading : Singleton<SceneFading>
{
    public void LoadLevel(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
