// Stand-in for the Unity engine's UI components (UnityEngine.UI) and SceneManagement: kept values only,
// nothing is drawn; a scene load goes through Loop.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Loop.Request(sceneName); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Loop.Request(sceneBuildIndex); }
	}
}
