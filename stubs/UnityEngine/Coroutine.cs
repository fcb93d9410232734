// Stand-in for Unity's Coroutine (UnityEngine): a running IEnumerator, nested ones on a stack.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float resumeAt;
        int yieldedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            if (waitingOn is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= yieldedFrame) return false;
            if (waitingOn is WaitForSeconds) return Time.time >= resumeAt;
            if (waitingOn is Coroutine c) return c.done;
            if (waitingOn is WWW w) return w.isDone;
            // Any other yielded object waits only until the next frame, whereas in Unity a yielded
            // AsyncOperation waits until the operation completes.
            return true;
        }

        internal void Advance()
        {
            while (!done)
            {
                if (owner == null || !owner.gameObject.activeInHierarchy) { done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (System.Exception e) { Debug.LogException(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                if (current is Coroutine c && c.done) continue;
                waitingOn = current;
                yieldedFrame = Time.frameCount;
                if (current is WaitForSeconds s) resumeAt = Time.time + s.seconds;
                return;
            }
        }
    }
}
