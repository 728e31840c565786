using UnityEngine;

public class Life : MonoBehaviour
{
    public GameObject gameManager;
    public Sprite life;
    SpriteRenderer MainSpriteRenderer;
    // Use this for initialization
    void Start()
    {
        // ChangeLife must not run before this assignment, or it dereferences a null renderer.
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 湯気変更
    /// </summary>
    public void ChangeLife(int value)
    {
        // Loads "Sprite/life/game_life_NN" with the value zero-padded to two digits, so 3 gives
        // "game_life_03". A missing sprite returns null and blanks the gauge.
        Sprite sprite = Resources.Load<Sprite>("Sprite/life/game_life_" + string.Format("{0:00}",value));
        MainSpriteRenderer.sprite = sprite;
        Vector3 v = transform.localScale;
    }
}
