/*
 * Each frame, reshapes this object's mesh into a band between an inner ring at y 0 and an outer
 * ring at Height.
 */
using UnityEngine;

public class BM_WaveEffect : MonoBehaviour
{
    public float OutSize = 1.0f;
    public float InSize;
    public float Height;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        Mesh rMesh = GetComponent<MeshFilter>().mesh;
        Vector3[] rVertices = rMesh.vertices;

        // The loop reads index i + 1, so the mesh needs an even vertex count.
        for (int i = 0; i < rVertices.Length; i += 2)
        {
            // Pairs advance 8π/Length each, sweeping two full turns; 8 vertices give angles 0, π,
            // 2π and 3π.
            float Value = ((float)i / rVertices.Length) * 4 * Mathf.PI;

            // Lerp clamps InSize to 0..1, so the inner radius is OutSize × InSize.
            rVertices[i].x = Mathf.Cos(Value) * Mathf.Lerp(0, OutSize, InSize);
            rVertices[i].y = 0;
            rVertices[i].z = Mathf.Sin(Value) * Mathf.Lerp(0, OutSize, InSize);

            rVertices[i + 1].x = Mathf.Cos(Value) * OutSize;
            rVertices[i + 1].y = Height;
            rVertices[i + 1].z = Mathf.Sin(Value) * OutSize;
        }

        rMesh.vertices = rVertices;

    }
}
