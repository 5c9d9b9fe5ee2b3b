// Stand-in for iTween's path component (iTweenPath): holds a named list of nodes; GetPath finds the
// path of that name among the enabled ones in the live scene.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    /// <summary>The nodes of the path with that name (any case), or null with a log line when none has it.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        foreach (iTweenPath p in FindObjectsOfType<iTweenPath>())
            if (string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
