using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]

public class MeshCombiner : MonoBehaviour 
{
    //drag in list of chunk meshes
    public MeshFilter[] meshFilters;
    //combine the chunk meshes into one mesh on this object's mesh filter
    void Start()
    {
        // One combine entry per listed chunk, in list order.
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];

        for (int i = 0; i < meshFilters.Length; i++)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            // Bakes each chunk's world position, rotation and scale into its vertices.
            combine[i].transform = meshFilters[i].transform.localToWorldMatrix;

            //deactivate the source object so only the combined mesh is shown
            meshFilters[i].gameObject.active = false;
        }

        // A fresh Mesh gives CombineMeshes an empty target of its own.
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        // Shows this object again in case it was listed among the chunks.
        transform.gameObject.active = true;
    }
}
