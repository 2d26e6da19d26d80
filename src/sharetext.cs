using UnityEngine;
using UnityEngine.Networking;

public class sharetext : MonoBehaviour
{
        /// <summary>
        /// Opens the Android share sheet through JNI with the game's store page as its text; this
        /// only works on an Android device.
        /// </summary>
        public void shareText()
    {
        using AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
         using AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
         intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND")).Dispose();
         intentObject.Call<AndroidJavaObject>("setType", "text/plain").Dispose();
         intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.example.tiger.sim").Dispose();

         using AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
         using AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
         currentActivity.Call("startActivity", intentObject);
    }

   
}
