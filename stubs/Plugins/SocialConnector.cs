// Stand-in of the SNS posting plug-in (Twitter, Facebook, LINE): prints the post, and
// whether its image file is there to attach.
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
		Debug.Log ("SocialConnector.PostMessage " + service + " text=" + text + " url=" + url + " image=" + imagePath
			+ (imagePath != null && !System.IO.File.Exists (imagePath) ? " (no such file)" : ""));
	}
}
