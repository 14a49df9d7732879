using UnityEngine;

public static class Debugger
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
