/*
 * Works like Karikari but calls the 02 variants of GameManager's show and hide methods. While
 * necojarashi overlaps it, it registers itself through the same SetNecoronomHitObj. ShowKarikari
 * gives the same 0.3 s flash: fade in, pause, fade out.
 */
using UnityEngine;

public class Karikari02 : MonoBehaviour
{

    public GameObject gameManager;

    // Use this for initialization
    void Start ()
    {

        Color color = GetComponent<Renderer>().material.color;
        color.a = 0f;
        GetComponent<Renderer>().material.color = color;

    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    //===============================================
	void OnTriggerEnter2D(Collider2D collision)
	{
		// Fires for every entering collider, whatever its name.
		gameManager.gameObject.GetComponent<GameManager>().ShowNecoronomeNow02();
	}

    void OnTriggerStay2D(Collider2D collision)
	{

        if(collision.gameObject.name == "necojarashi"){
            gameManager.gameObject.GetComponent<GameManager>().SetNecoronomHitObj(this.gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
	{
        
        if(collision.gameObject.name == "necojarashi"){
            // SetNecoronomHitObj is shared with Karikari, so an exit here passes null whichever
            // object last registered.
            gameManager.gameObject.GetComponent<GameManager>().SetNecoronomHitObj(null);
        }

        gameManager.gameObject.GetComponent<GameManager>().HideNecoronomeNow02();
    }
    //===============================================

    public void ShowKarikari()
    {
        // The oncomplete target is looked up by name on this object, so HideKarikari must keep its
        // name for the fade out to follow.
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
