// Stand-in for Stan's Assets' SA_Singleton<T>: the same MonoBehaviour singleton as Singleton<T>.
public abstract class SA_Singleton<T> : Singleton<T> where T : UnityEngine.MonoBehaviour
{
}
