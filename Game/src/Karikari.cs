/*
 * Acts as a trigger zone that tells GameManager when a collider enters or leaves it. While the
 * object named necojarashi overlaps it, the zone registers itself as the hit object. ShowKarikari
 * flashes it: a 0.1 s fade in, then via oncomplete a 0.1 s pause and a 0.1 s fade out.
 */
using UnityEngine;

public class Karikari : MonoBehaviour
{

    public GameObject gameManager;

    // Use this for initialization
    void Start ()
    {

        Color color = GetComponent<Renderer>().material.color;
        color.a = 0f;
        GetComponent<Renderer> ().material.color = color;

    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    //===============================================
	void OnTriggerEnter2D(Collider2D collision)
	{
		// Runs for any collider, not only necojarashi, and the hide call on exit is likewise
		// unfiltered.
		gameManager.gameObject.GetComponent<GameManager>().ShowNecoronomeNow();
	}

    void OnTriggerStay2D(Collider2D collision)
	{

        if(collision.gameObject.name == "necojarashi"){
            // Sent again on every physics step of the overlap; the exit handler clears it by
            // passing null.
            gameManager.gameObject.GetComponent<GameManager>().SetNecoronomHitObj(this.gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
	{
        
        if(collision.gameObject.name == "necojarashi"){
            gameManager.gameObject.GetComponent<GameManager>().SetNecoronomHitObj(null);
        }

        gameManager.gameObject.GetComponent<GameManager>().HideNecoronomeNow();
    }
    //===============================================

    public void ShowKarikari()
    {
        // iTween calls oncomplete methods by name, so renaming HideKarikari or
        // HideKarikariComplete breaks the chain without a compile error.
        iTween.FadeTo(gameObject, iTween.Hash(
                    "alpha", 1,
                    "time", 0.1f,
                    "oncomplete", "HideKarikari"));
    }

    void HideKarikari()
    {
        iTween.FadeTo(gameObject, iTween.Hash(
                    "alpha", 0,
                    "time", 0.1f,
                    "delay", 0.1f,
                    "oncomplete", "HideKarikariComplete"));
    }

    void HideKarikariComplete()
    {
      


    }

}
