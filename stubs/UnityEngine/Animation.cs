// Stand-in for Unity's legacy Animation (UnityEngine): there are no clips, so Play records the
// name and "plays" for a few frames; events that the host attached to the clip name are called
// as the clip would call them.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        internal string playing;
        int endFrame;

        public bool isPlaying { get { return playing != null && Time.frameCount < endFrame; } }

        public bool Play(string animation)
        {
            playing = animation;
            endFrame = Time.frameCount + Engine.AnimationFrames;
            Engine.Animate(gameObject, animation);
            return true;
        }

        public void Stop()
        {
            playing = null;
        }
    }
}
