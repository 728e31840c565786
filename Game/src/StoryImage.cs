/*
 * MonoBehaviour that holds a sprite renderer field and a public story sprite; its lifecycle
 * methods and changeStoryImage have empty bodies.
 */
using UnityEngine;

public class StoryImage : MonoBehaviour
{

    private SpriteRenderer StoryImageSpriteRenderer;
    //背景画像データ
    public Sprite StoryImg;

    public StoryImage()
    {
    }

    void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    // ストーリー画像の切替
    public void changeStoryImage(int imageId)
    {
    }
}
