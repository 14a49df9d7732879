/*
 * Wraps calls into the Java class com.unity.util.AndroidUtil. The two CallStatic forms call its
 * static methods directly. Call<T> instead calls an instance method on the Java object that
 * PayControl obtains, and it creates PayControl first if none exists.
 */
using UnityEngine;

public class AndroidUtil
{
    public static AndroidJavaObject instance_AndroidUtil = new AndroidJavaClass("com.unity.util.AndroidUtil");

    /// <summary>
    /// 静态调用
    /// </summary>
    public static void CallStatic(string method, params object[] arg)
    {
        instance_AndroidUtil.CallStatic(method, arg);
    }

    /// <summary>
    /// 静态调用带返回
    /// </summary>
    public static T CallStatic<T>(string method, params object[] arg)
    {
        return instance_AndroidUtil.CallStatic<T>(method, arg);
    }

    /// <summary>
    /// 非静态调用带返回
    /// </summary>
    public static T Call<T>(string method, params object[] arg)
    {
        return PayControl.Instance.instance_JObject.Call<T>(method, arg);
    }

}
