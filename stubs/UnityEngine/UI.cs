// Stand-in for Unity's UI components and SceneManager; the last lines declare the namespaces that the
// scripts import and never use (a namespace is seen from another assembly only through a type in it).
namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }

	public class Image : Behaviour { public float fillAmount = 1; }

	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.RequestLoad(name); }
		public static void LoadScene(int buildIndex) { Engine.RequestLoad(buildIndex); }
		public static void LoadSceneAsync(string name) { Engine.RequestLoad(name); }
	}
}

namespace UnityEngine.Advertisements { class Imported { } }
namespace UnityEngine.SocialPlatforms { class Imported { } }
namespace UnityEditor { class Imported { } }
namespace DG.Tweening { class Imported { } }
