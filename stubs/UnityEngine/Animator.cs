// Stand-in for Unity's Animator (UnityEngine): there are no clips, so it records what was asked;
// animation events that the host attached to a trigger are called a few frames later.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal readonly List<string> triggers = new List<string>();
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();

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
