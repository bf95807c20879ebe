// Stand-in for UnityEngine.SceneManagement.SceneManager and Scene (Unity engine): scenes by build index, built by Engine.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; }
		internal Scene(int buildIndex) { this.buildIndex = buildIndex; }
		public GameObject[] GetRootGameObjects() { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(Engine.AllObjects, go => go.transform.parent == null && !go.dontDestroyOnLoad)); }
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
		public static Scene GetActiveScene() { return new Scene(Engine.ActiveSceneIndex); }
	}
}
