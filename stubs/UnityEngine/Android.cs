// Stands in for part of the Unity engine: the Java bridge, here answering as the game's Android share plug-in would and logging what it is asked.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }

    // No Java runs here: a call is logged, and an object-typed answer is a new stand-in object.
    public class AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Log(className + "." + methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Log(className + "." + methodName, args);
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(className);
            }
            return default(T);
        }

        private static void Log(string method, object[] args)
        {
            string list = string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : "\"" + a + "\""));
            Console.Out.WriteLine("[Android] " + method + "(" + list + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
