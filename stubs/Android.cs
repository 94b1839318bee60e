// Stand-ins for the Android side that this machine lacks: the device's loading indicator (Handheld) and
// the Java classes behind AndroidJavaObject (admob.admob). They only log what was asked.
namespace UnityEngine
{
    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Debug.Log("Activity indicator style " + style);
        public static void StartActivityIndicator() => Debug.Log("Activity indicator started");
    }

    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("new " + className + "(" + string.Join(", ", args) + ")");
        }

        public void Call(string methodName, params object[] args) => Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
    }
}
