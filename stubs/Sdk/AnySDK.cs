// Stands in for the AnySDK Unity plug-in (namespace anysdk): no native SDK here, so calls are logged, no function is supported and the channel id is fixed.
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace anysdk
{
    public class AnySDK
    {
        // A fixed channel id: this build runs on no store channel.
        private const string ChannelId = "999999";

        private static AnySDK instance;

        public static AnySDK getInstance()
        {
            if (instance == null)
            {
                instance = new AnySDK();
            }
            return instance;
        }

        public string getChannelId()
        {
            return ChannelId;
        }
    }

    // A parameter of an SDK function call (no function takes one here).
    public class AnySDKParam
    {
    }

    public class AnySDKUser
    {
        private static AnySDKUser instance;

        public static AnySDKUser getInstance()
        {
            if (instance == null)
            {
                instance = new AnySDKUser();
            }
            return instance;
        }

        // The user plug-in sends its events (login, logout, exit) to this method of the listener; with
        // no plug-in none ever comes.
        public void setListener(MonoBehaviour gameObject, string functionName)
        {
            Debug.Log("AnySDKUser.setListener(" + (gameObject != null ? gameObject.name : "null") + ", " + functionName + ")");
        }

        public bool isFunctionSupported(string functionName)
        {
            Debug.Log("AnySDKUser.isFunctionSupported(" + functionName + "): not supported");
            return false;
        }

        public void callFuncWithParam(string functionName, List<AnySDKParam> param)
        {
            Debug.Log("AnySDKUser.callFuncWithParam(" + functionName + "): not supported, nothing done");
        }
    }

    public class AnySDKUtil
    {
        // Reads the plug-in's message, a flat JSON object such as {"code":"1","msg":"ok"}, into a
        // dictionary of strings. Anything else gives an empty dictionary.
        public static Dictionary<string, string> stringToDictionary(string value)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(value))
            {
                return result;
            }
            JsonData data;
            try
            {
                data = JsonMapper.ToObject(value);
            }
            catch (JsonException)
            {
                return result;
            }
            if (!data.IsObject)
            {
                return result;
            }
            foreach (string key in data.Keys)
            {
                JsonData item = data[key];
                result[key] = item == null ? null : item.ToString();
            }
            return result;
        }
    }
}
