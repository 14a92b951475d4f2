// A plain stand-in for Unity's Android bridge. The host here is no Android activity and there are no ads: the
// UnityPlayer class's "currentActivity" is an object that records and prints each call made on it, and shows nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>The stand-in's own: every method called on the activity, in order.</summary>
        public static readonly List<string> activityCalls = new List<string>();
        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (FieldType)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            throw new InvalidOperationException("the stand-in has no Java field " + className + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            activityCalls.Add(methodName);
            Console.WriteLine("[activity stand-in] " + methodName + "() called, no ad shown");
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
