/*
 * Bridges a Unity game to an Android-side ad manager. A lazily created singleton component, kept
 * across scene loads, forwards init, listener registration, video and interstitial requests, and
 * app pause and resume to the Java ADManager singleton. Each bridge method looks up the current
 * Unity activity and the Java manager afresh, calls one Java method on the manager, and disposes
 * the wrappers when its using block ends. On platforms other than Android, the bridge calls do
 * nothing beyond logging in onPause and onResume.
 */
using UnityEngine;


namespace com.brirevio.ad
{
    public class BrireVioAds : MonoBehaviour
    {
        /// <summary>
        /// Registers the name of the GameObject this component sits on, which can differ from the
        /// singleton's SuperADSDK object, though the call itself runs through the singleton.
        /// </summary>
        public void m_setListener()
        {
            BrireVioAds.getInstance().setListener(this.transform.name);
        }

        /// <summary>
        /// Empty public handlers; nothing in this class calls them.
        /// </summary>
        public void VideoAdsLoadSuccess()
        {

        }
        public void VideoAdsCallBack()
        {

        }

        /// <summary>
        /// Shared by all callers and by OnApplicationPause; null until getInstance first runs.
        /// </summary>
        private static BrireVioAds instance;

        public static BrireVioAds getInstance()
        {

            // The first call builds a GameObject named SuperADSDK, marks it DontDestroyOnLoad so
            // scene changes keep it, and attaches the component; later calls return that same
            // component.
            if (instance == null)
            {
                GameObject go = new GameObject("SuperADSDK");
                GameObject.DontDestroyOnLoad(go);
                instance = go.AddComponent<BrireVioAds>();

                Debug.Log("SuperADSDK-Version 6.0");
               
            }
            return instance;

        }

        /// <summary>
        /// Unity calls this on pause and on resume; both cases go to the static instance rather
        /// than this component, so every copy reaches the same Java manager.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                instance.onPause();
            }
            else
            {
                instance.onResume();
            }
        }


        private void onPause()
        {
            Debug.Log("onpause");
            if (Application.platform == RuntimePlatform.Android)
            {
                // The nested using blocks dispose the ADManager, activity and UnityPlayer wrappers
                // in reverse order once the Java call returns.
                using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
                using (AndroidJavaObject pluginInstance = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance"))
                {
                    pluginInstance.Call("onPause", activity);
                }
            }

        }

        private void onResume()
        {
            Debug.Log("onresume");
            if (Application.platform == RuntimePlatform.Android)
            {
                using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
                using (AndroidJavaObject pluginInstance = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance"))
                {
                    pluginInstance.Call("onResume", activity);
                }
            }

        }



        public void init()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
                using (AndroidJavaObject pluginInstance = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance"))
                {
                    Debug.Log("Init");
                    pluginInstance.Call("initWithUnity", activity);
                }


            }
        }

        public void setListener(string gameObject)
        {
            if (Application.platform == RuntimePlatform.Android)
            {

                using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
                using (AndroidJavaObject pluginInstance = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance"))
                {
                    Debug.Log("setListener");
                    // Sends the activity and the name string; the Java method must accept exactly
                    // these two arguments, or the call fails at run time.
                    pluginInstance.Call("setListener", activity, gameObject);
                }
            }
        }

        public void videoAds()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
                using (AndroidJavaObject pluginInstance = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance"))
                {
                    Debug.Log("load Video");
                    // Java methods are matched by name string only when the call runs, so renaming
                    // either side is not caught at build time.
                    pluginInstance.Call("video", activity);

                }
            }


        }

        public void interstitialAds()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject activity = jclass.GetStatic<AndroidJavaObject>("currentActivity"))
                using (AndroidJavaObject pluginInstance = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance"))
                {
                    Debug.Log("load Ins");
                    // Interstitial requests go to the Java method named Insvideo.
                    pluginInstance.Call("Insvideo", activity);
                }
            }



        }



    }
}
