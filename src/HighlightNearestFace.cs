/*
 * Builds a subdivided ProBuilder plane at start, then each frame moves this object along a Perlin
 * noise path and paints blue the plane face whose center lies nearest. The generated mesh is kept
 * in target and the highlighted face in nearest, so each frame can repaint the previous face white
 * before choosing a new one.
 */
using UnityEngine;
using ProBuilder2.Common;
using ProBuilder2.MeshOperations;
 
public class HighlightNearestFace : MonoBehaviour {
 
    public float travel = 50f;
    public float speed = 0.2f;
 
    private pb_Object target;
    private pb_Face nearest;
 
    void Start()
    {
        target = pb_ShapeGenerator.PlaneGenerator(travel, travel, 25, 25, Axis.Up, false);
        target.SetFaceMaterial(target.faces, pb_Constant.DefaultMaterial);
        // Shifts the plane by half of travel on X and Z; with travel 50 that is (25, 0, 25).
        target.transform.position = new Vector3(travel*.5f, 0, travel*.5f);
        target.ToMesh();
        target.Refresh();
 
        Camera cam = Camera.main;
        cam.transform.position = new Vector3(25, 40, 0);
        cam.transform.localRotation = Quaternion.Euler(new Vector3(65, 0, 0));
    }
 
	void Update () {
	
		float perlin = Time.time * speed;
        // Perlin noise typically returns 0 to 1, so X and Z range about 0 to travel at a fixed
        // height of 2; for example Time.time 10 and speed 0.2 sample the noise at (2, 2) for X and
        // (3, 3) for Z.
        Vector3 pos = new Vector3(Mathf.PerlinNoise(perlin, perlin) * travel, 2, Mathf.PerlinNoise(perlin+1, perlin+1) * travel);
        transform.position = pos;
 
        if(target == null)
        {
            Debug.LogWarning("Missing the ProBuilder Mesh target!");
            return;
        }
 
        // get this position in the context of the mesh
        Vector3 cur = target.transform.InverseTransformPoint( transform.position );
 
        // Restores the face highlighted last frame before searching again; nearest is null only
        // before the first search.
        if(nearest != null)
            target.SetFaceColor(nearest, Color.white);
 
        int len = target.faces.Length;
        float dist = Mathf.Infinity;
        // The scan starts from the first face, so the plane must have at least one face.
        nearest = target.faces[0];
 
        for(int i = 0; i < len; i++)
        {
            float d = Vector3.Distance(cur, FaceCenter(target, target.faces[i]));
            if(d < dist)
            {
                dist = d;
                nearest = target.faces[i];
            }
        }
 
        target.SetFaceColor(nearest, Color.blue);
        target.RefreshColors();
    }
 
    /// <summary>
    /// Returns the mean of the face's distinct vertices in the mesh's local space, the same space
    /// as cur.
    /// </summary>
    private Vector3 FaceCenter(pb_Object pb, pb_Face face)
    {
        Vector3[] v = pb.vertices;
        Vector3 c = Vector3.zero;
        foreach(int i in face.distinctIndices)
        {
            c.x += v[i].x;
            c.y += v[i].y;
            c.z += v[i].z;
        }
        float count = face.distinctIndices.Length;
        c.x /= count;
        c.y /= count;
        c.z /= count;
        return c;
    }
}
