using UnityEngine;
using UnityEngine.Networking;

public class sharetext : MonoBehaviour
{
        /// <summary>
        /// Opens the Android share sheet through JNI; this only works on an Android device, and no
        /// text extra is set.
        /// </summary>
        public void shareText()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
         AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
         intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
         intentObject.Call<AndroidJavaObject>("setType", "text/plain");

         AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
         AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
         currentActivity.Call("startActivity", intentObject);
    }

   
}
