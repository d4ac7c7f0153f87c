/*
 * Keeps one lazily created shared instance that builds request dictionaries from an action and
 * method, hands out new generic network objects, and picks between two gateway URLs.
 */
using System.Collections.Generic;
public class NetWorkManager
{
    private static NetWorkManager instance;

    /// <summary>
    /// The first read creates the instance, and later reads return that same object.
    /// </summary>
    public static NetWorkManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NetWorkManager();
            }
            return instance;
        }
    }

    string serverUrl = "https://gateway.example/index.php/ajaxgateway/index";
    string centerUrl = "https://gateway.example/index.php/ajaxgateway/index";

    /// <summary>
    /// Private, so Instance is the only way to get an object.
    /// </summary>
    NetWorkManager()
    {
    }

    /// <summary>
    /// Each call returns a new dictionary holding the action under "a" and the method under "m".
    /// </summary>
    public Dictionary<string, object> GetData(string action, string method)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        DictionaryExtension.TryAdd(data, "a", action);
        DictionaryExtension.TryAdd(data, "m", method);
        return data;
    }

    public MyNetWork<T> GetNetInstance<T>()
    {
        return new MyNetWork<T>();
    }

    public enum UrlType {Center,Server}

    /// <summary>
    /// Any value other than Center, including the default, returns serverUrl.
    /// </summary>
    public string GetUrl(UrlType type = UrlType.Server)
    {
        if (type == UrlType.Center)
        {
            return centerUrl;
        }
        return serverUrl;
    }
}
