// Stand-in for Unity's AndroidJavaObject (UnityEngine): stands for the Android activity and the Java
// objects the game asks it for. Every call is logged and answers default, except: an AndroidJavaObject
// is answered with a new one standing for what was asked; "currentActivity" is the activity;
// runOnUiThread runs its runnable; showVideoAd shows the video that the host made available
// (Engine.SetVideoAvailable) until the host ends it (Engine.FinishVideo: VideoSuccessCallBack when
// watched, VideoFailourCallBack when closed), and answers VideoFailourCallBack at once when there is
// none; doPay answers PayFailourCallBack (unpaid). Answers reach the "sdkManager" object one frame
// later, as the Java side would through UnitySendMessage.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        const string ActivityClass = "com.unity3d.player.UnityPlayerActivity";

        /// <summary>Whether the ad network has a video; whether one is showing.</summary>
        internal static bool videoAvailable, videoShowing;

        /// <summary>What this object stands for on the Java side, for the log.</summary>
        private protected string javaName;

        private protected AndroidJavaObject()
        {
        }

        public AndroidJavaObject(string className, params object[] args)
        {
            javaName = className;
            Debug.Log("AndroidJava: new " + className + "(" + Describe(args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Run("Call", methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Run("Call", methodName, args);
            return Answer<ReturnType>(javaName + "." + methodName + "()");
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Run("CallStatic", methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Run("CallStatic", methodName, args);
            return Answer<ReturnType>(javaName + "." + methodName + "()");
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Debug.Log("AndroidJava: " + javaName + ".GetStatic " + fieldName);
            return Answer<FieldType>(fieldName == "currentActivity" ? ActivityClass : javaName + "." + fieldName);
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return javaName;
        }

        static T Answer<T>(string standsFor)
        {
            if (typeof(T) != typeof(AndroidJavaObject)) return default(T);
            return (T)(object)new AndroidJavaObject { javaName = standsFor };
        }

        void Run(string kind, string methodName, object[] args)
        {
            Debug.Log("AndroidJava: " + javaName + "." + kind + " " + methodName + "(" + Describe(args) + ")");
            switch (methodName)
            {
                case "runOnUiThread":
                    foreach (object arg in args ?? new object[0])
                        if (arg is AndroidJavaRunnable runnable) runnable();
                    break;
                case "showVideoAd":
                    videoShowing = videoAvailable;
                    if (!videoAvailable) SendToUnity("sdkManager", "VideoFailourCallBack", "no video");
                    break;
                case "doPay":
                    SendToUnity("sdkManager", "PayFailourCallBack", "unpaid");
                    break;
            }
        }

        internal static void FinishVideo(bool watched)
        {
            if (!videoShowing) return;
            videoShowing = false;
            SendToUnity("sdkManager", watched ? "VideoSuccessCallBack" : "VideoFailourCallBack", watched ? "success" : "closed");
        }

        /// <summary>Like UnitySendMessage: the message reaches the object on a later frame, not during the call.</summary>
        static void SendToUnity(string objectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(objectName);
            if (target == null)
            {
                Debug.Log("SendMessage: object " + objectName + " not found!");
                return;
            }
            MonoBehaviour carrier = target.GetComponent<MonoBehaviour>();
            if (carrier == null)
            {
                target.SendMessage(methodName, message);
                return;
            }
            carrier.StartCoroutine(Deliver(target, methodName, message));
        }

        static IEnumerator Deliver(GameObject target, string methodName, string message)
        {
            yield return null;
            if (target != null) target.SendMessage(methodName, message);
        }

        static string Describe(object[] args)
        {
            if (args == null) return "";
            return string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a == null ? "null" : a.ToString()));
        }
    }
}
