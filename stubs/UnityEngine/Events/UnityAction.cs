// Stand-in for Unity's UnityAction (UnityEngine.Events): a listener without arguments.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
