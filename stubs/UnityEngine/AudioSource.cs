// Stand-in for Unity's AudioSource: keeps play state only; nothing is heard.
namespace UnityEngine;

public sealed class AudioSource : Behaviour
{
    private bool playing;

    [field: SerializeField] public AudioClip clip { get; set; }
    [field: SerializeField] public bool loop { get; set; }
    [field: SerializeField] public bool mute { get; set; }
    public bool isPlaying => playing && isActiveAndEnabled;

    public void Play() => playing = clip != null;
    public void Stop() => playing = false;
}
