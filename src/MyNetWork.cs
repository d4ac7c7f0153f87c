/*
 * Sends a form POST to the game server and hands the JSON reply to a callback as a typed result.
 * Request starts the Post coroutine on the given MonoBehaviour. Post builds the URL from the "a"
 * and "m" dictionary entries, removes them, sends the remaining entries as form fields, and parses
 * the body into RepClass<T>. The callback gets true plus an error text, or false plus the parsed
 * result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;

#pragma warning disable 0618
/// <summary>
/// Warning 0618 is turned off above because UnityWebRequest.Send and isNetworkError are obsolete
/// members.
/// </summary>
public class MyNetWork<T>
{
    //包装一个Class
    [Serializable]
    class RepClass<T1>
    {
        public T1 result;

        public string t;
        public string a;
        public string m;

        public string code;
        public string message;
    }

    private string organizeUrl(Dictionary<string, object> data)
    {
        // With a = "user" and m = "login", the URL is <server>/user/login. Both keys are then
        // removed from the caller's dictionary, so organizeUrl must run before organizeData, or
        // they would be posted as form fields too.
        string url = NetWorkManager.Instance.GetUrl(NetWorkManager.UrlType.Server) + "/"
                     + data.GetValue("a", "default") + "/"
                     + data.GetValue("m", "default");

        data.RemoveValue("m");
        data.RemoveValue("a");

        return url;
    }

    private WWWForm organizeData(Dictionary<string, object> data)
    {
        WWWForm form = new WWWForm();

        foreach (KeyValuePair<string, object> o in data)
        {
            // Every value is sent as its ToString() text.
            form.AddField(o.Key, o.Value.ToString());
        }

        return form;
    }

    public void Request(MonoBehaviour mb, Dictionary<string, object> data, CallBackDelegate cb)
    {
        mb.StartCoroutine(Post(data, cb));
    }

    private IEnumerator Post(Dictionary<string, object> data, CallBackDelegate cb)
    {
        string url = organizeUrl(data);
        WWWForm form = organizeData(data);
        using (UnityWebRequest request = UnityWebRequest.Post(url, form))
        {
            // The using block disposes the request only after this yield resumes and the callback
            // below has run.
            yield return request.Send();

            if (request.isNetworkError)
            {
                Console.Write(request.error);
                Debug.Log(request.error);
                cb(true, request.error);
            }
            else
            {
                Console.Write(request.downloadHandler.text);
                Debug.Log(request.downloadHandler.text);
                //解析
                RepClass<T> repClass = null;
                try
                {
                    Debug.Log(request.downloadHandler.text);
                    repClass = JsonUtility.FromJson<RepClass<T>>(request.downloadHandler.text);
                    if (repClass.code != null)
                    {
                        cb(true, repClass.message);
                    }
                    else
                    {
                        cb(false, repClass.result);
                    }
                }
                catch (Exception e) when (repClass == null)
                {
                    Console.Write(e.ToString());
                    Debug.Log(e.ToString());
                    cb(true, "JSON错误");
                }
            }
        }
    }
}
