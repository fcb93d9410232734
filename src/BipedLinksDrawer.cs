/*
 * In the editor, draws a gizmo line between the two transforms of each listed pair.
 */
using UnityEngine;

public class BipedLinksDrawer : MonoBehaviour {
    public TwoTransforms[] transforms;

    private void Start() {
    }

    private void Update() {
    }

    private void OnDrawGizmos() {
        if (transforms != null && transforms.Length > 0) {
            foreach (TwoTransforms tr in transforms) {
                Gizmos.DrawLine(tr.a.position, tr.b.position);
            }
        }
    }
}
