// Stand-in for Unity's Behaviour: a component that can be enabled or disabled.
namespace UnityEngine;

public class Behaviour : Component
{
    [SerializeField] private bool m_Enabled = true;

    public bool isActiveAndEnabled => m_Enabled && !dying && go.activeInHierarchy;

    public bool enabled
    {
        get => m_Enabled;
        set
        {
            m_Enabled = value;
            if (this is MonoBehaviour b) Engine.Refresh(b);
        }
    }
}
