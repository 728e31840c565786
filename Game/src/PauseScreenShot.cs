/*
 * Loads the saved screenshot.png into this object's sprite and keeps only the upper half of the
 * image. Nothing in the class calls initScreenShot, so another component has to call it.
 */
using UnityEngine;

public class PauseScreenShot : MonoBehaviour
{

    private SpriteRenderer MainSpriteRenderer = null;

    public PauseScreenShot()
    {
    }

    // Use this for initialization
    public void initScreenShot()
    {
        MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        string path = string.Empty;
        // iOS and Android read from persistentDataPath; other platforms use a relative path,
        // resolved against the working directory.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                path = Application.persistentDataPath + "/screenshot.png";
                break;
            case RuntimePlatform.Android:
                path = Application.persistentDataPath + "/screenshot.png";
                break;
            default:
                path = "screenshot.png";
                break;
        }
        Debug.Log("path:" + path);
        // File.ReadAllBytes throws if the file does not exist, so the screenshot must be written
        // before this runs.
        byte[] bytes = System.IO.File.ReadAllBytes(path);
        if (bytes != null)
        {
            // LoadImage replaces the 0×0 size with the image's own dimensions.
            var texture = new Texture2D(0, 0);
            texture.LoadImage(bytes);

            // Texture y starts at the bottom, so the rect that begins at height / 2 is the upper
            // half; at 1080×1920 it is (0, 960, 1080, 960). Vector2.zero places the pivot at the
            // sprite's bottom-left corner.
            MainSpriteRenderer.sprite = Sprite.Create(texture, new Rect(0f, texture.height / 2, texture.width, texture.height / 2), Vector2.zero);
            // 変更理由はゲームプレイ画面に比べてアイテムが大きかったから
            MainSpriteRenderer.gameObject.transform.localScale = new Vector3(12f, 12f);
        }
    }
}
