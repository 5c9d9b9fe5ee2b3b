/*
 * At Start, builds a flat strip mesh one unit wide along +z, with a pair of vertices per row, and
 * assigns it to this object's MeshFilter as a shared mesh.
 */
using UnityEngine;

public class Create_MyLineMesh : MonoBehaviour
{
    private Mesh mesh;
    public int SplitMesh = 1;

    // Use this for initialization
    void Start()
    {
        mesh = new Mesh();
        Vector3[] _vertices = new Vector3[SplitMesh * 4];
        Vector2[] _uv = new Vector2[SplitMesh * 4];
        int[] _triangles = new int[6 * SplitMesh];

        for (int i = 0; i < SplitMesh * 4; i += 2)
        {
            // i / 2 is integer division, so each vertex pair shares one z row (0, 1, 2 and so on);
            // SplitMesh 1 gives rows 0 and 1.
            _vertices[i] = new Vector3(-0.5f, 0, i / 2);
            _vertices[i + 1] = new Vector3(0.5f, 0, i / 2);

            _uv[i] = new Vector2((i / 2) / ((float)SplitMesh), 0);
            _uv[i + 1] = new Vector2((i / 2) / ((float)SplitMesh), 1);
        }

        int TriangleIndex = 0, VerticeIndex = 0;
        // Runs SplitMesh times, each pass joining two adjacent rows into a quad; with SplitMesh 2,
        // the quads use vertices 0–3 and 2–5.
        while (TriangleIndex < SplitMesh * 2 * 3)
        {
            // 뒤에 면
            _triangles[TriangleIndex] = 0 + VerticeIndex;
            _triangles[TriangleIndex + 1] = 2 + VerticeIndex;
            _triangles[TriangleIndex + 2] = 1 + VerticeIndex;

            // 앞에 면
            _triangles[TriangleIndex + 3] = 2 + VerticeIndex;
            _triangles[TriangleIndex + 4] = 3 + VerticeIndex;
            _triangles[TriangleIndex + 5] = 1 + VerticeIndex;

            TriangleIndex += 6;
            VerticeIndex += 2;
        }

        mesh.vertices = _vertices;
        mesh.uv = _uv;
        // Triangles are set after vertices because Unity checks their indices against the current
        // vertex count.
        mesh.triangles = _triangles;

        GetComponent<MeshFilter>().sharedMesh = mesh;
        GetComponent<MeshFilter>().sharedMesh.name = "MyLineMesh";
    }

    // Update is called once per frame
    void Update()
    {
    }
}
