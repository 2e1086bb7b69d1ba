// Stand-in for Unity UI's Button: raises onClick when pressed and released (see Selectable.HostPress).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Button : Selectable
{
    [Serializable]
    public class ButtonClickedEvent : UnityEvent
    {
    }

    [field: SerializeField] public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

    internal override void Click() => onClick.Invoke();
}
