using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class HowToPlayScreen : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
