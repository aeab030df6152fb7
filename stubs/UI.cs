// Stand-in for UnityEngine.UI (Image, Text, Scrollbar) and UnityEngine.SceneManagement
// (SceneManager): only the members that are called. Nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;

		// Sizes the image to its sprite; placeholders have no size.
		public void SetNativeSize()
		{
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene loads at the start of the next frame.
		public static void LoadScene(string sceneName)
		{
			Engine.pendingScene = sceneName;
		}
	}
}
