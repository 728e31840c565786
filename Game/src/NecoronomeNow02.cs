using UnityEngine;

public class NecoronomeNow02 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Fully transparent at start; the show and hide methods switch alpha between 0 and 1
        // instantly, with no fade.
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
    /// Sets alpha straight to 1; there is no tween, so the change appears at once.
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
