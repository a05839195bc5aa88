// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject), which stands for the
// phone's app side. There is no phone, no ad and no native dialog here, so every call is answered at
// once the way the app answers a failure: it sends AdErrorCallback to the GameObject named
// AndroidHelper (UnitySendMessage).
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Debug.Log("[android] " + methodName);
            GameObject helper = GameObject.Find("AndroidHelper");
            if (helper != null)
            {
                helper.SendMessage("AdErrorCallback");
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject();
        }
    }
}
