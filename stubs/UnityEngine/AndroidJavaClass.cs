// Stand-in for Unity's AndroidJavaClass (UnityEngine): a Java class of the Android player; see
// AndroidJavaObject for what its calls do.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            javaName = className;
            Debug.Log("AndroidJava: new class " + className);
        }
    }
}
