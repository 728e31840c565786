// Unity engine stand-in: the namespaces scripts import without taking anything from them hold one
// type of the real engine's each (UnityEngine.SceneManagement, UnityEngine.SocialPlatforms).

namespace UnityEngine.SceneManagement
{
	/// <summary>A loaded scene (the one loaded last by Application.LoadLevel).</summary>
	public struct Scene
	{
		public string name { get { return World.sceneName; } }
		public int buildIndex { get { return World.sceneIndex; } }
		public bool isLoaded { get { return World.sceneIndex >= 0; } }
		public bool IsValid() { return isLoaded; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public struct Range
	{
		public int from;
		public int count;
		public Range(int fromValue, int valueCount) { from = fromValue; count = valueCount; }
	}
}
