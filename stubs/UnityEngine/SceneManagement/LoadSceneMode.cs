// Stand-in for Unity's LoadSceneMode: replace all scenes or add one.
namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single, Additive }
