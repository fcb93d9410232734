// Stand-in for Unity's Animator (UnityEngine): there are no clips, so it records what was asked;
// animation events that the host attached to a trigger are called a few frames later. As in Unity,
// an Animator that becomes active enters its default state, whose clip's events the host attaches
// under Engine.DefaultState.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal readonly List<string> triggers = new List<string>();
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        bool entered;

        /// <summary>Enters the default state each time the animator becomes active and enabled.</summary>
        internal void Refresh()
        {
            bool live = gameObject.InWorld && isActiveAndEnabled;
            if (live && !entered) Engine.Animate(gameObject, Engine.DefaultState);
            entered = live;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Engine.Animate(gameObject, name);
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }
}
