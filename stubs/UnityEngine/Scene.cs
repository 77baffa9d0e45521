// Stand-in for the Unity engine: SceneManager and Scene (loading happens at the end of the frame, see Engine), empty SocialPlatforms namespace.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		readonly string sceneName;
		internal Scene(string name) { sceneName = name; }
		public string name { get { return sceneName; } }
	}

	public static class SceneManager {
		// the last request of a frame wins
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
		public static Scene GetActiveScene() { return new Scene(Engine.ActiveScene); }
	}
}

namespace UnityEngine.SocialPlatforms { }
