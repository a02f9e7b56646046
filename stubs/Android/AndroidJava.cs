// Stand-in for Unity's Android Java bridge (UnityEngine.AndroidJavaObject/AndroidJavaClass): a device
// stand-in that answers exactly the calls the game makes to read the device id (E_Mail, UploadDB)
//   new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity")
//   currentActivity.Call<AndroidJavaObject>("getContentResolver")
//   new AndroidJavaClass("android.provider.Settings$Secure").CallStatic<string>("getString", resolver, "android_id")
// and the device's country (MainGui): new AndroidJavaClass("java.util.Locale").CallStatic<AndroidJavaObject>("getDefault").Call<string>("getCountry")
// The device id comes from the environment variable MMA_DEVICE_ID (default "standin-device"), the country
// from MMA_DEVICE_COUNTRY (default "US").
// Any other call throws NotSupportedException naming it.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal const string DefaultDeviceId = "standin-device";

        internal readonly string JavaClassName;

        /// <summary>
        /// Internal here, so game code cannot create one directly, unlike Unity's
        /// AndroidJavaObject, whose public constructor makes a Java instance from a class name and
        /// arguments.
        /// </summary>
        internal AndroidJavaObject(string javaClassName)
        {
            JavaClassName = javaClassName;
        }

        /// <summary>
        /// The arguments are ignored here, while Unity's bridge passes them to the Java method.
        /// </summary>
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            if (JavaClassName == "android.app.Activity" && methodName == "getContentResolver")
                return As<ReturnType>(new AndroidJavaObject("android.content.ContentResolver"), "Call", methodName);
            if (JavaClassName == "java.util.Locale" && methodName == "getCountry")
                return As<ReturnType>(Environment.GetEnvironmentVariable("MMA_DEVICE_COUNTRY") ?? "US", "Call", methodName);
            throw Unanswered("Call", methodName);
        }

        internal static T As<T>(object value, string how, string name)
        {
            if (value is T typed)
                return typed;
            throw new InvalidCastException("Android stand-in: " + how + "(\"" + name + "\") gives a "
                + value.GetType().Name + ", not a " + typeof(T).Name);
        }

        internal NotSupportedException Unanswered(string how, string name)
        {
            return new NotSupportedException("Android stand-in: " + JavaClassName + "." + how + "(\"" + name
                + "\") is not one of the calls the stand-in device answers");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (JavaClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return As<FieldType>(new AndroidJavaObject("android.app.Activity"), "GetStatic", fieldName);
            throw Unanswered("GetStatic", fieldName);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            if (JavaClassName == "android.provider.Settings$Secure" && methodName == "getString"
                && args != null && args.Length == 2
                && args[0] is AndroidJavaObject resolver && resolver.JavaClassName == "android.content.ContentResolver"
                && args[1] as string == "android_id")
            {
                string id = Environment.GetEnvironmentVariable("MMA_DEVICE_ID");
                return As<ReturnType>(string.IsNullOrEmpty(id) ? DefaultDeviceId : id, "CallStatic", methodName);
            }
            if (JavaClassName == "java.util.Locale" && methodName == "getDefault")
                return As<ReturnType>(new AndroidJavaObject("java.util.Locale"), "CallStatic", methodName);
            throw Unanswered("CallStatic", methodName);
        }
    }
}
