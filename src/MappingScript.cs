/*
 * Sets a texture offset on every face of the ProBuilder mesh on the same object, chosen by the
 * direction the face points. Up, -Z and +X faces each get their own offset, and every other face
 * gets a zero offset. The work runs whenever the component is enabled, in the editor as well as in
 * play mode, and ends by rebuilding the mesh and its UVs.
 */
using UnityEngine;
using UnityEngine.UI;
using ProBuilder2.Common;

[ExecuteInEditMode]
public class MappingScript : MonoBehaviour
{
    pb_Object mesh;

    private void OnEnable()
    {
        ProcessMeshUV();        
    }

    private void ProcessMeshUV()
    {
        mesh = gameObject.GetComponent<pb_Object>();
        if (mesh && mesh.faces != null && mesh.faces.Length > 0)
        {
            Debug.Log("mesh.faceCount: " + mesh.faceCount);
            Debug.Log("mesh.vertexCount: " + mesh.vertexCount);
            Debug.Log("mesh.uv.Length: " + mesh.uv.Length);

            foreach (pb_Face face in mesh.faces)
            {
                // Clearing manualUV lets the pb_UV settings assigned below drive this face's UVs.
                face.manualUV = false;

                Vector3 norm = pb_Math.Normal(mesh, face);      //  возвращает нормаль к плоскости, по которой расположены вершины.
                // Unity's Vector3 equality is approximate, so only normals within a tiny tolerance
                // of these axes match; tilted faces fall through to None.
                if (norm == Vector3.up)
                {
                    ConfigureUV(face, FaceMapping.Top);
                }
                else if (norm == new Vector3(0, 0, -1))
                {
                    ConfigureUV(face, FaceMapping.Side);
                }
                else if (norm == new Vector3(1, 0, 0))
                {
                    ConfigureUV(face, FaceMapping.Front);
                }
                else
                {
                    ConfigureUV(face, FaceMapping.None);
                }
            }

            // The mesh is rebuilt once, after every face is configured, so all the new UV settings
            // are applied together.
            mesh.ToMesh();
            mesh.RefreshUV(mesh.faces);
        }
    }

    private void ConfigureUV(pb_Face _face, FaceMapping _mapping)
    {
        pb_UV textureParams = new pb_UV();
        textureParams.anchor = pb_UV.Anchor.MiddleCenter;
        // Every mapping shares this centre anchor and this scale; only the offset differs from
        // case to case.
        textureParams.scale = new Vector2(0.00001f, 0.00001f);

        switch (_mapping)
        {
            case FaceMapping.Top:
                textureParams.offset = new Vector2(0.406f, -0.47f);
                break;
            case FaceMapping.Front:
                textureParams.offset = new Vector2(0.2654f, -0.47f);              
                break;
            case FaceMapping.Side:
                textureParams.offset = new Vector2(0.406f, -0.2805f);                
                break;
            case FaceMapping.None:
                textureParams.offset = Vector2.zero;                
                break;
            default:
                break;
        }
        _face.uv = textureParams;
    }     
}
