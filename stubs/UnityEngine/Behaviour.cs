// Stand-in for Unity's Behaviour (UnityEngine): a component that can be enabled and disabled; an
// Animator that is enabled enters its default state, as it starts playing.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && owner != null) World.Refresh(mb);
                else if (this is Animator animator && owner != null && !World.loading) animator.Refresh();
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && owner != null && owner.activeInHierarchy; }
        }
    }
}
