/*
 * Shared helpers for the Area4b tests: a visibility check on an object's own active flag, batch
 * object building under one parent, and a check that nothing was logged as an exception or error.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Shared builders of the Area4b tests.
public abstract class Area4bScene : SceneTest
{
    protected static bool Shown(GameObject g) { return g.activeSelf; }

    protected static GameObject[] Gos(Transform parent, params string[] names)
    {
        return System.Array.ConvertAll(names, n => Go(n, parent));
    }

    protected static void NoErrors()
    {
        // Comparing against an empty array makes a failure list the offending log lines.
        Assert.Equal(new string[0], StandInEngine.Logs.Where(l => l.StartsWith("Exception") || l.StartsWith("Error")).ToArray());
    }
}
