/*
 * Gives static access to a Java SDK control class, which the static constructor looks up once.
 * Each call catches any exception and logs the method name; typed calls then return default(T).
 */
using UnityEngine;
using System;

public class SDKControl
{


    public static AndroidJavaObject instance_SDKControl;


    static SDKControl () {
		
        try
        {
            instance_SDKControl = new AndroidJavaClass("com.galtetra.sdk.control.SDKControl");

        }
        catch (Exception)
        {
            // A failed lookup leaves null, so later calls throw inside their try blocks and are
            // logged instead.
            instance_SDKControl = null;
        }
	}

    /// <summary>
    /// 静态调用
    /// </summary>
    public static void CallStatic(string method, params object[] arg)
    {
        try {
            instance_SDKControl.CallStatic(method, arg);

		}catch(Exception){
			Debugger.Log("CallStatic:" + method + ", error");
		}
    }

    /// <summary>
    /// 静态调用带返回
    /// </summary>
    public static T CallStatic<T>(string method, params object[] arg)
    {
        try {
            return instance_SDKControl.CallStatic<T>(method, arg);
		} catch(Exception){
			Debugger.Log("CallStatic:" + method + ", error");
            return default(T);
		}
    }
}
