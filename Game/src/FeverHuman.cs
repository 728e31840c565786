/*
 * Animates a character sprite during fever time. Each FeverAction call flips between two frames
 * and nudges the object 0.3 units vertically. The frame pair comes from one of three sprite tiers
 * chosen by the GameManager score, and the vertical step reverses rather than leave the camera's
 * view. Awake makes the object transparent, and ShowFeverHuman and HideFeverHuman fade it in and
 * out. Start must run before FeverAction, because Start caches the SpriteRenderer.
 */
using UnityEngine;

public class FeverHuman : MonoBehaviour {

	public GameObject gameManager;

    SpriteRenderer MainSpriteRenderer;

    /// <summary>
    /// Frame selector cycling 1, 2, 1 and so on; it starts at 0, so the first FeverAction shows
    /// frame 1.
    /// </summary>
    int spriteNumber;

    public Sprite feverHumanSprite01_1;
    public Sprite feverHumanSprite01_2;
    public Sprite feverHumanSprite02_1;
    public Sprite feverHumanSprite02_2;
    public Sprite feverHumanSprite03_1;
    public Sprite feverHumanSprite03_2;

    /// <summary>
    /// +1 moves up and -1 moves down; HumanMove flips it at the screen edges, and the sign carries
    /// over between calls.
    /// </summary>
    int moveDirection = 1;  

	// Use this for initialization
    //..Awake() can run before Start() is executed.
    void Awake()
    {
        //..Set material alpha value to zero.
        Color color = GetComponent<Renderer>().material.color;
        color.a = 0f;
        GetComponent<Renderer> ().material.color = color;

    }

	void Start ()
    {
        
        MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        // Fixed start position; setDefaultPosition sets the same coordinates, so change both
        // together.
        gameObject.transform.position = new Vector3(-1.71f, -4.74f,-0.5f);
        

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void FeverAction()
    {

        // 0 % 2 + 1 = 1, 1 % 2 + 1 = 2 and 2 % 2 + 1 = 1, so the value alternates between 1 and 2.
        spriteNumber = spriteNumber % 2 + 1;

        ChangeSprite(spriteNumber);

        HumanMove();

    }

    public void ChangeSprite(int value)
    {
        // The Animator is halted and disabled before the manual assignment, so the sprite shown is
        // the one chosen below.
        GetComponent<Animator>().speed = 0;
        GetComponent<Animator>().enabled = false;

        Sprite sprite;

        // Score tiers: 10000 and above uses set 03, 1000 to 9999 uses set 02, and below 1000 uses
        // set 01. Any value other than 1 picks the second frame, so a score of 1500 with value 2
        // gives feverHumanSprite02_2.
        if (gameManager.GetComponent<GameManager>().getScore() >= 10000 )
        {
            //3段階目の背景
            if (value == 1)
            {
                sprite = feverHumanSprite03_1;
            }
            else
            {
                sprite = feverHumanSprite03_2;
            }
        }
        else if (gameManager.GetComponent<GameManager>().getScore() >= 1000 )
        {
            //2段階目の背景
            if (value == 1)
            {
                sprite = feverHumanSprite02_1;
            }
            else
            {
                sprite = feverHumanSprite02_2;
            }
        }
        else
        {
            //1段階目の背景
            if (value == 1)
            {
                sprite = feverHumanSprite01_1;
            }
            else
            {
                sprite = feverHumanSprite01_2;
            }
        }

        MainSpriteRenderer.sprite = sprite;

    }

    void HumanMove()
    {

        float amount = 0.3f;
        // Example: with moveDirection -1 the step is -0.3. If the object sits 0.2 above the bottom
        // edge, y - 0.3 falls below it, so direction and step both flip and the object moves up
        // 0.3.
        float moveValue = amount * moveDirection;
        float time = 0.1f;

        //画面の下端
        Vector2 ScreenPositionMinViewPort = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        //画面の上端
        Vector2 ScreenPositionMaxViewPort = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

        //下端か上端を越えるなら逆方向に
        if (gameObject.transform.position.y + moveValue < ScreenPositionMinViewPort.y || ScreenPositionMaxViewPort.y < gameObject.transform.position.y + moveValue)
        {
            moveDirection = moveDirection * -1;
            moveValue = moveValue * -1;

        }

        // MoveBy is relative, so successive calls add to wherever the previous tween left the
        // object.
        iTween.MoveBy(gameObject, iTween.Hash(
                    "y", moveValue,
                    "time", time));
    }

    public void ShowFeverHuman()
    {
        // Fades in to full alpha over 0.5 s from the transparent state set in Awake.
        iTween.FadeTo(gameObject, iTween.Hash(
                    "alpha", 1.0f,
                    "time", 0.5f));
    }
    
    public void HideFeverHuman()
    {
        // Waits 0.5 s, then fades to alpha 0 over 1 s, so the object is fully hidden 1.5 s after
        // the call.
        iTween.FadeTo(gameObject, iTween.Hash(
                    "alpha", 0,
                    "time", 1.0f,
                    "delay", 0.5f));
    }

    public void HideFeverHumanComplete(GameObject feverHuman)
    {
    }

    public void setDefaultPosition()
    {
        gameObject.transform.position = new Vector3(-1.71f, -4.74f, -0.5f);
    }
}
