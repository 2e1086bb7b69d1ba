using System;
using UnityEngine;

// A trick's name as text and as name art.
[Serializable]
public class TrickInfo
{
    [SerializeField] protected string dunkNameString;
    [SerializeField] protected GameObject dunkName;

    public string DunkNameString { get { return dunkNameString; } }
    public GameObject DunkName { get { return dunkName; } }
}
