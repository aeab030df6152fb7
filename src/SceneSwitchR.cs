using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes of every scene go through here.
/// </summary>
public class SceneSwitchR
{
	public static void To(string scene, bool transition)
	{
		SceneManager.LoadScene(scene);
	}
}
