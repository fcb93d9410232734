using System.Collections.Generic;
using UnityEngine;

namespace PatternDecorator {
    /// <summary>
    /// One of the decorations a Decorator picks from. Being picked again resets the objects it
    /// holds (coins, bombs), so a reused pattern shows them whole.
    /// </summary>
    public class Decoration : ReinitializableObject {
        public List<ReinitializableObject> reinitObjects;

        public override void Reinitialize()
        {
            foreach (ReinitializableObject _item in reinitObjects)
            {
                _item.Reinitialize();
            }
        }
    }
}
