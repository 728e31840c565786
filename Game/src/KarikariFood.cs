/*
 * Restarts the animations of the three children named food01, food02 and food03 from their
 * beginning.
 */
using UnityEngine;

public class KarikariFood : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
	    
    }

    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    public void StartAnimation(){
        
        // FindChild returns null for a missing child, and .gameObject then throws, so all three
        // children must exist.
        GameObject obj01 = this.gameObject.transform.FindChild("food01").gameObject;
        obj01.GetComponent<Animator>().speed = 1.0f;
        // Speed is restored and the time reset to 0 before the Animator is enabled, so each child
        // plays from the start at normal speed.
        obj01.GetComponent<Animator>().ForceStateNormalizedTime(0.0f);
        obj01.GetComponent<Animator>().enabled = true;
      
        GameObject obj02 = this.gameObject.transform.FindChild("food02").gameObject;
        obj02.GetComponent<Animator>().speed = 1.0f;
        obj02.GetComponent<Animator>().ForceStateNormalizedTime(0.0f);
        obj02.GetComponent<Animator>().enabled = true;
      
        GameObject obj03 = this.gameObject.transform.FindChild("food03").gameObject;
        obj03.GetComponent<Animator>().speed = 1.0f;
        obj03.GetComponent<Animator>().ForceStateNormalizedTime(0.0f);
        obj03.GetComponent<Animator>().enabled = true;
      
    }


}
