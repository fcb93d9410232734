// Stand-in for Unity's Camera (UnityEngine): keeps its projection settings and maps screen points to the
// world as Unity does; nothing is rendered.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;

        /// <summary>
        /// As in Unity, the first enabled camera tagged "MainCamera"; when none is tagged, the first
        /// enabled camera, so scenes built without tags still have one.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject go in World.SceneObjects())
                {
                    if (!go.activeInHierarchy) continue;
                    foreach (Camera cam in go.GetComponents<Camera>())
                    {
                        if (!cam.enabled) continue;
                        if (go.tag == "MainCamera") return cam;
                        if (first == null) first = cam;
                    }
                }
                return first;
            }
        }

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        /// <summary>
        /// Screen (0,0) is the bottom-left corner; z is the distance in front of the camera, which looks
        /// along its own +Z.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtentsAt(position.z);
            float nx = 2f * position.x / Screen.width - 1f;
            float ny = 2f * position.y / Screen.height - 1f;
            Vector3 local = new Vector3(nx * half.x, ny * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>The inverse of ScreenToWorldPoint: z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            Vector2 half = HalfExtentsAt(local.z);
            return new Vector3((local.x / half.x + 1f) * Screen.width / 2f, (local.y / half.y + 1f) * Screen.height / 2f, local.z);
        }

        /// <summary>As in Unity, the ray starts on the near plane.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            Vector3 direction = orthographic
                ? transform.rotation * Vector3.forward
                : (origin - transform.position).normalized;
            return new Ray(origin, direction);
        }

        Vector2 HalfExtentsAt(float depth)
        {
            float halfHeight = orthographic
                ? orthographicSize
                : depth * (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            return new Vector2(halfHeight * aspect, halfHeight);
        }
    }
}
