using UnityEngine;

/// <summary>
/// The Animator is frozen in Awake, so the icon stays still until StartAnimation is called.
/// </summary>
public class Icon100neco : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
		GetComponent<Animator>().speed = 0;
        GetComponent<Animator>().enabled = false;
    }

    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    public void StartAnimation(){
        
        GetComponent<Animator>().speed = 1.0f;
        // This restarts from the first frame every time, even when the animation is already
        // playing.
        GetComponent<Animator>().ForceStateNormalizedTime(0.0f);
        GetComponent<Animator>().enabled = true;
      
    }


}
