/*
 * Mesh extension methods that average the normals of vertices sharing a position and write the
 * result into a UV channel, the normals or the tangents. Split vertices at hard edges then get one
 * shared direction.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class SmoothNormal
{
    public static void SetSmoothNormalsToUVs(this Mesh mesh, int channel)
    {
        List<Vector3> normals = GetSmoothNormals(mesh);
        mesh.SetUVs(channel, normals);
    }

    public static void SetSmoothNormalsToNormal(this Mesh mesh)
    {
        List<Vector3> normals = GetSmoothNormals(mesh);
        mesh.SetNormals(normals);
    }

    public static void SetSmoothNormalsToTangent(this Mesh mesh)
    {
        List<Vector3> normals = GetSmoothNormals(mesh);
        List<Vector4> tan = new List<Vector4>();
        // w is 1 for every tangent.
        foreach (var normal in normals)tan.Add(new Vector4(normal.x, normal.y, normal.z, 1));
        mesh.SetTangents(tan);
    }

    static List<Vector3> GetSmoothNormals(Mesh mesh)
    {
        // Groups indices by exact Vector3 equality, so vertices that differ only by float error
        // stay separate.
        var groups = mesh.vertices.Select((vertex, index) => new KeyValuePair<Vector3, int>(vertex, index)).GroupBy(pair => pair.Key);

        List<Vector3> normals = new List<Vector3>(mesh.normals);

        foreach (var group in groups)
        {
            // Unshared vertices keep their own normal.
            if (group.Count() == 1)
            {
                continue;
            }

            var smoothNormal = Vector3.zero;
            // The sum is unweighted, so two vertices with normals up and right both get (0.707,
            // 0.707, 0).
            foreach (var pair in group) smoothNormal += normals[pair.Value];
            smoothNormal.Normalize();
            foreach (var pair in group) normals[pair.Value] = smoothNormal;
        }
        return normals;
    }
}
