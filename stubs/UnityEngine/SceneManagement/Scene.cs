// Stand-in for Unity's Scene: a handle to a loaded scene and its root objects.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    internal sealed class Data
    {
        internal string name;
        internal readonly List<GameObject> roots = new();
    }

    internal readonly Data data;

    internal Scene(Data data) => this.data = data;

    public string name => data?.name;
    public GameObject[] GetRootGameObjects() => data?.roots.ToArray() ?? new GameObject[0];
}
