using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ShareDemo : MonoBehaviour
{
    //大厅界面中SHOT按钮
    public Text showText;
    AndroidJavaObject pluginObject;
    public static Texture2D t;
    /// <summary>
    /// 全屏截图
    /// </summary>
    Texture2D fullScreenTexture;
    /// <summary>
    /// 截图的缩小比
    /// </summary>
    Texture2D scaledTexture;
    void Start()
    {
    }

    public void ShareDownUrl()
    {
        Debug.Log("分享下载链接");
        string tip = "步步惊心刀刀动魄，体验刀尖上跳跃的心脏。";
        // Only the taptap channel appends a store link; the other branches keep the default text.
        if (SDKManager.subChannelId == "4399")
        {
            tip = "步步惊心刀刀动魄，体验刀尖上跳跃的心脏。";
        }
        else if (SDKManager.subChannelId == "ysdk")
        {
            tip = "步步惊心刀刀动魄，体验刀尖上跳跃的心脏。";
        }
        else if (SDKManager.subChannelId == "taptap")
        {
            tip = "步步惊心刀刀动魄，体验刀尖上跳跃的心脏。\nhttps://www.taptap.com/app/64412";
        }
        else if (SDKManager.subChannelId == "huawei")
        {
            tip = "步步惊心刀刀动魄，体验刀尖上跳跃的心脏。";
        }
        try
        {

            // Any Java-side failure is written to showText instead of propagating.
            AndroidJavaClass jc = new AndroidJavaClass("com.syronix666.ninja.myshare.MyPluginClass");
            pluginObject = jc.CallStatic<AndroidJavaObject>("GetInstance", gameObject.name);
  
            //分享一个连接
            pluginObject.Call("ShareUrl",tip , "分享下载链接", "分享到:");
        }
        catch (AndroidJavaException e)
        {
            showText.text = e.ToString();
        }
    }
    /// <summary>
    /// 截屏分享
    /// </summary>
    public void Capture()
    {

        Debug.Log("分享本地图片");
        //截屏文件名
        ScreenCapture.CaptureScreenshot("Shot4Share.png");
        // Started by name so it runs as a coroutine; the screenshot file is written asynchronously
        // by the engine.
        StartCoroutine("AndroidShare");
    }

    /// <summary>
    /// 复制一个图片到可读写区
    /// </summary>
    void Copy2SDpath()
    {
        // Copies the bundled resource once; an existing file is never overwritten.
        string presetsDirPath = Application.persistentDataPath + "/abc.png" ;
        if (!File.Exists(presetsDirPath))//如果不存在就创建文件
        {
            Texture2D texture2D = Resources.Load("abc") as Texture2D;
            if (texture2D != null)
            {
                //将资源abc编码为PNG写入文件路径
                File.WriteAllBytes(presetsDirPath, texture2D.EncodeToPNG());

            }
        }
    }

    /// <summary>
    /// IOS分享截屏用的协程
    /// </summary>
    /// <returns></returns>
    public IEnumerator iosShare()
    {
        yield return new WaitForSeconds(0.2f);
        MonoSingleton<DSDKManager>.Instance.ShareImg("Shot4Share");
    }

    /// <summary>
    /// 分享本地或者Sd卡的图片和文字
    /// </summary>
    /// <returns></returns>
    IEnumerator AndroidShare()
    {
        // Delay gives CaptureScreenshot time to finish writing before sharing.
        yield return new WaitForSeconds(0.2f);
        // getScreenTexture waits for end of frame; the share call below waits for its rewrite of
        // the file to complete, so the scaled image is shared.
        yield return StartCoroutine("getScreenTexture");
        MonoSingleton<DSDKManager>.Instance.ShareImg("Shot4Share");
    }
    /// <summary>
    /// 全部截屏控制图片大小,并用w生成图
    /// </summary>
    /// <returns></returns>
    public IEnumerator getScreenTexture()
    {
        // ReadPixels needs the frame fully rendered, so reading waits for end of frame.
        yield return new WaitForEndOfFrame();
        // Textures are created once and reused; a screen size change after the first capture is
        // not reflected in fullScreenTexture.
        if (fullScreenTexture == null)
        {
            fullScreenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);
        }
        t = fullScreenTexture;
        t.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        t.Apply();
        // Output is fixed at 340 by 640 regardless of screen aspect ratio.
        t = ScaleTexture(t, 340, 640);
        byte[] bytes = t.EncodeToPNG();
        File.WriteAllBytes( Application.persistentDataPath +  "/Shot4Share.png", bytes);
    }
    /// <summary>
    /// 用自定义比例缩放图片
    /// </summary>
    /// <param name="source">原始图片</param>
    /// <param name="targetWidth"></param>
    /// <param name="targetHeight"></param>
    /// <returns></returns>
    Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        if (scaledTexture == null)
        {
            // scaledTexture is created from the first call's size, so later calls with other sizes still get
            // the first size.
            scaledTexture = new Texture2D(targetWidth, targetHeight, source.format, false);
        }
        Texture2D result = scaledTexture;
        for (int i = 0; i < result.height; ++i)
        {
            for (int j = 0; j < result.width; ++j)
            {
                // Samples by normalized coordinates so any source size maps onto the target grid.
                Color newColor = source.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);
                result.SetPixel(j, i, newColor);
            }
        }

        result.Apply();
        return result;
    }
}
