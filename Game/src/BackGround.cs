/*
 * Swaps the level background and its title sprite according to score. ChangeBackGround picks a
 * level from 1 to 10 by fixed score thresholds, puts that level's inspector-assigned sprite on
 * this object's SpriteRenderer, and loads the matching title sprite from Resources. Start must
 * have run before any call, because it caches the renderer that ChangeBackGround writes to.
 */
using UnityEngine;

public class BackGround : MonoBehaviour {

    private SpriteRenderer BackGroundSpriteRenderer;

    public Sprite BackGroundlevel2;
    public Sprite BackGroundlevel3;
    public Sprite BackGroundlevel4;
    public Sprite BackGroundlevel5;
    public Sprite BackGroundlevel6;
    public Sprite BackGroundlevel7;
    public Sprite BackGroundlevel8;
    public Sprite BackGroundlevel9;
    public Sprite BackGroundlevel10;

    private int level2 = 100 ;
    private int level3 = 200 ;
    private int level4 = 300 ;
    private int level5 = 400 ;
    private int level6 = 500 ;
    private int level7 = 600 ;
    private int level8 = 700 ;
    private int level9 = 800 ;
    private int level10 = 900 ;

    public GameObject bgTitle;


	// Use this for initialization
	void Start () {
        BackGroundSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Thresholds are tested from the highest down, so the first match wins. Because one is added
    /// to score, a score of 699 becomes 700 and yields level 4, while 698 stays at level 3. Scores
    /// below 99 keep level 1 and leave the background sprite unchanged.
    /// </summary>
    public void ChangeBackGround(int score)
    {
        int level = 1;
        //level10
        if (score + 1 >= 6200)
        {
            level = 10;
            BackGroundSpriteRenderer.sprite = BackGroundlevel10;

        }
        //level9
        else if ( score + 1 >= 5200)
        {
            level = 9;
            BackGroundSpriteRenderer.sprite = BackGroundlevel9;

        }
        //level8
        else if (score + 1 >= 4200)
        {
            level = 8;
            BackGroundSpriteRenderer.sprite = BackGroundlevel8;

        }
        //level7
        else if (score + 1 >= 3200)
        {
            level = 7;
            BackGroundSpriteRenderer.sprite = BackGroundlevel7;

        }
        //level6
        else if (score + 1 >= 2200)
        {
            level = 6;
            BackGroundSpriteRenderer.sprite = BackGroundlevel6;

        }
        //level5
        else if (score + 1 >= 1200)
        {
            level = 5;
            BackGroundSpriteRenderer.sprite = BackGroundlevel5;

        }
        //level4
        else if (score + 1 >= 700)
        {
            level = 4;
            BackGroundSpriteRenderer.sprite = BackGroundlevel4;

        }
        //level3
        else if (score + 1 >= 300)
        {
            level = 3;
            BackGroundSpriteRenderer.sprite = BackGroundlevel3;

        }
        //level2
        else if (score + 1 >= 100)
        {
            level = 2;
            BackGroundSpriteRenderer.sprite = BackGroundlevel2;

        }

        // The level is zero-padded to two digits, so level 4 loads Sprite/bgtitle/game_bgtitle_04.
        // Level 1 still loads _01 even though the background was not touched.
        bgTitle.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprite/bgtitle/game_bgtitle_" + level.ToString("00"));

    }

}
