// Stand-in for Unity's AndroidJavaRunnable (UnityEngine): code handed to the Android side to run.
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();
}
