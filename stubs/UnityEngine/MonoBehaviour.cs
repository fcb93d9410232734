// Stand-in for Unity's MonoBehaviour (UnityEngine): the base of game scripts, with coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableCalled;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            World.coroutines.Add(c);
            c.Advance();
            return c;
        }

        /// <summary>
        /// Only the IEnumerator form exists here; Unity also stops a coroutine given its Coroutine
        /// handle or its method name.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in World.coroutines)
                if (c.owner == this && c.root == routine) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in World.coroutines)
                if (c.owner == this) c.done = true;
        }
    }
}
