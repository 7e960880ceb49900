/*
 * Turns the mesh inside out for both rendering and collision. Every normal is negated, and the
 * first two indices of each triangle are swapped to flip its winding, so (0, 1, 2) becomes (1, 0,
 * 2). The flipped mesh is then given to the MeshCollider.
 */
using UnityEngine;
 
[RequireComponent (typeof(MeshFilter))]
public class ReverseNormals : MonoBehaviour
{
  void Start()
  {
     MeshFilter filter = GetComponent<MeshFilter>();
     if (filter != null)
     {
        Mesh mesh = filter.mesh;
 
// Reverse object normals by negating + For Mesh Collider objects.
        Vector3[] normals = mesh.normals;
        for (int i=0;i<normals.Length;i++)
           normals[i] = -normals[i];
           mesh.normals = normals;
 
        for (int m=0;m<mesh.subMeshCount;m++)
        {
           int[] triangles = mesh.GetTriangles(m);
           for (int i=0;i<triangles.Length;i+=3)
           {
           int temp = triangles[i + 0];
           triangles[i + 0] = triangles[i + 1];
           triangles[i + 1] = temp;
           }
           mesh.SetTriangles(triangles, m);
        }
     }

    GetComponent<MeshCollider>().sharedMesh = filter.mesh;
  }
 

}
