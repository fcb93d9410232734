// Stand-in for ProBuilder 2: a face's automatic UV settings, applied by pb_Object.RefreshUV.
using UnityEngine;

namespace ProBuilder2.Common
{
    public class pb_UV
    {
        public enum Anchor
        {
            MiddleCenter,
            None
        }

        public Vector2 offset;
        public Vector2 scale;
        public Anchor anchor;

        public pb_UV()
        {
            offset = Vector2.zero;
            scale = new Vector2(1f, 1f);
            anchor = Anchor.None;
        }
    }
}
