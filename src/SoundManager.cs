using UnityEngine;

// Plays the game's music and effects from the sounds DB on two AudioSources; silent while the SFX option is off.
public class SoundManager : Singleton<SoundManager>
{
    SoundsDBDefinition sounds;
    AudioSource music;
    AudioSource effects;

    void Awake()
    {
        sounds = DBProvider.GetSoundsDB();
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
        effects = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>Follows the SFX option: stops the music when it is turned off and resumes it when it is turned on.</summary>
    void Update()
    {
        if (!PlayerPrefsAdapter.SFX && music.isPlaying)
        {
            music.Stop();
        }
        else if (PlayerPrefsAdapter.SFX && music.clip != null && !music.isPlaying)
        {
            music.Play();
        }
    }

    public void PlayMenuMusic()
    {
        PlayMusic(sounds.menuMusic);
    }

    public void PlayCrowdMusic()
    {
        PlayMusic(sounds.crowdMusic);
    }

    public void StopCrowdMusic()
    {
        StopMusic();
    }

    public void StopMenuMusicAndPlayAmbient()
    {
        PlayMusic(sounds.ambient);
    }

    public void StopCrowdAmbientAndPlayMenuMusic()
    {
        PlayMusic(sounds.menuMusic);
    }

    public void MuteMusicWhenMinimised()
    {
        music.mute = true;
    }

    public void UnmuteMusicWhenMaximised()
    {
        music.mute = false;
    }

    public void PlayMascotUnlocked()
    {
        PlayEffect(sounds.mascotUnlocked);
    }

    public void PlayConfetti()
    {
        PlayEffect(sounds.confetti);
    }

    public void PlayOnMascotFail()
    {
        PlayEffect(sounds.mascotFail);
    }

    void PlayMusic(AudioClip clip)
    {
        music.Stop();
        music.clip = clip;
        if (PlayerPrefsAdapter.SFX)
        {
            music.Play();
        }
    }

    void StopMusic()
    {
        music.Stop();
        music.clip = null;
    }

    void PlayEffect(AudioClip clip)
    {
        if (PlayerPrefsAdapter.SFX)
        {
            effects.clip = clip;
            effects.Play();
        }
    }
}
