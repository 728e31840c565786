// Stand-in of the SNS posting plug-in (Twitter, Facebook, LINE): prints the post.
using UnityEngine;

public class SocialConnector
{
	public enum ServiceType
	{
		Twitter,
		Facebook,
		Line
	}

	public static void PostMessage (ServiceType service, string text, string url, string imagePath)
	{
		Debug.Log ("SocialConnector.PostMessage " + service + " text=" + text + " url=" + url + " image=" + imagePath);
	}
}
