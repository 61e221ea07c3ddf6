/*
 * Forwards text to a static shareIntent method on an Android Java class.
 */
using UnityEngine;

internal class OSHookBridge
{
    public static void shareIntent(string text)
    {
        AndroidJavaClass bridge = new AndroidJavaClass("com.lannovel.oshook.Bridge");
        bridge.CallStatic("shareIntent", text);
    }
}
