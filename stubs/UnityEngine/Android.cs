// Stand-in for the Android device bridge (AndroidJavaClass, AndroidJavaObject): answers the Java
// calls the game makes as the device would, and no others.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        readonly object[] args;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public T GetStatic<T>(string fieldName)
        {
            // Only currentActivity yields an object here; any other field gives the default value,
            // where Unity reads the named Java field.
            return fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject("android.app.Activity") : default(T);
        }

        /// <summary>
        /// Method names other than these two do nothing here, whereas Unity forwards every call to
        /// Java.
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread")
            {
                ((AndroidJavaRunnable)args[0])();
            }
            else if (methodName == "show" && className == "android.widget.Toast")
            {
                Debug.Log("Toast: " + this.args[1]);
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getApplicationContext")
            {
                return (T)(object)new AndroidJavaObject("android.content.Context");
            }
            return methodName == "getPackageName" ? (T)(object)Application.identifier : default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return methodName == "makeText" ? (T)(object)new AndroidJavaObject("android.widget.Toast", args) : default(T);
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
