// Stand-in for Unity's UnityAction delegate (the namespace is imported by CharactersScroll).
namespace UnityEngine.Events;

public delegate void UnityAction();
