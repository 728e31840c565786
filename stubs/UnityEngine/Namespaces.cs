// Unity engine stand-in: the namespaces scripts import without taking anything from them hold one
// type of the real engine's each (UnityEngine.SceneManagement, UnityEngine.SocialPlatforms).

namespace UnityEngine.SceneManagement
{
	public struct Scene { }
}

namespace UnityEngine.SocialPlatforms
{
	public struct Range { }
}
