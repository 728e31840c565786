using UnityEngine;

public class NecoronomeNow : MonoBehaviour
{

	// Start is called before the first frame update
	void Start()
	{
		// Starts fully transparent; accessing material makes a per-object copy, so other objects
		// sharing it are unaffected.
		Color objectColor = GetComponent<Renderer>().material.color;
		objectColor.a = 0;

		// マテリアルに適用する
		GetComponent<Renderer>().material.color = objectColor;
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Only alpha changes; the colour channels are kept as they are.
	/// </summary>
	public void ShowNecoronomeNow()
	{
		Color objectColor = GetComponent<Renderer>().material.color;
		objectColor.a = 1f;

		// マテリアルに適用する
		GetComponent<Renderer>().material.color = objectColor;
	}

	public void HideNecoronomeNow()
	{
		Color objectColor = GetComponent<Renderer>().material.color;
		objectColor.a = 0f;

		// マテリアルに適用する
		GetComponent<Renderer>().material.color = objectColor;
	}

	private void HideNecoronomeNowComplete()
	{
	}
}
