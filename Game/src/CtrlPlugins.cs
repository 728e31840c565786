/*
 * Wraps a natively linked init function in a public static method.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class CtrlPlugins : MonoBehaviour
{
	/// <summary>
	/// "__Internal" looks up the symbol in code statically linked into the player.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void init_();

	public static void Init()
	{
		init_();
	}
}
