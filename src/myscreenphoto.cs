using System.Collections;
using UnityEngine;

/// <summary>
/// 截取符文画布: captures the drawing canvas into the texture t, which myfuwen scales down and
/// stores as the new rune's picture.
/// </summary>
public class myscreenphoto : MonoBehaviour
{
    public static myscreenphoto _instance;

    public static Texture2D t;

    private void Awake()
    {
        _instance = this;
    }

    public IEnumerator getScreenTexture()
    {
        // The frame has to be drawn before its pixels can be read.
        yield return new WaitForEndOfFrame();
        int width = (int)(Screen.width * MyPaint.CanvasWidth);
        int height = (int)(Screen.height * MyPaint.CanvasHeight);
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGBA32, false);
        texture.ReadPixels(new Rect(Screen.width * MyPaint.CanvasLeft, Screen.height * MyPaint.CanvasBottom, width, height), 0, 0, false);
        texture.Apply();
        t = texture;
    }
}
