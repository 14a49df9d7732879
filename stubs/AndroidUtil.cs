// Stand-in for the game's Java side with its carrier billing SDK (com.unity.util.AndroidUtil), reached
// through AndroidJavaClass. A payment always answers unpaid, unless a test's own call sets Paid.
using System;
using UnityEngine;

namespace com.unity.util
{
    public static class AndroidUtil
    {
        static string receiver;
        static int orders;

        public static bool Paid;

        // Keeps the name of the object that receives the answers.
        public static AndroidJavaObject Instance(string gameObjectName)
        {
            receiver = gameObjectName;
            return new AndroidJavaObject(typeof(AndroidUtil), null);
        }

        // 1: pay through this class.
        public static int SDK_Util() => 1;

        public static void pay(string propId, string extra)
        {
            orders++;
            GameObject.Find(receiver).SendMessage("PayListener",
                "{\"Code\":" + (Paid ? 0 : 1) + ",\"Result\":" + (Paid ? "true" : "false") + ",\"SSID\":\"" + orders + "\",\"PBID\":\"" + propId + "\"}");
        }

        // "0": the game shows its own exit dialog.
        public static string ExitGame() => "0";

        public static string DianXin() => "0";

        // The SDK's gift string, from the setting GIFT_INFO; "NO" when it names none.
        public static string GiftInfo() => Environment.GetEnvironmentVariable("GIFT_INFO") ?? "NO";

        public static void MoreGame() => Debug.Log("Java: MoreGame");

        public static void DianXinExit() => Debug.Log("Java: DianXinExit");
    }
}
