/*
 * Plays the sound effects and the warning music from Resources/Sound. One persistent instance is
 * reached through the singleton base; a second copy removes itself.
 */
using UnityEngine;

public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
    AudioSource _seSource;
    AudioSource _bgmSource;

    void Awake()
    {
        if (this != Instance)
        {
            Destroy(this);
            return;
        }

        DontDestroyOnLoad(gameObject);

        _seSource = gameObject.AddComponent<AudioSource>();
        _bgmSource = gameObject.AddComponent<AudioSource>();
        _bgmSource.loop = true;
    }

    // SE　他の音に重ねて鳴らす
    public void PlaySE(string name)
    {
        AudioClip clip = Resources.Load("Sound/" + name) as AudioClip;
        if (clip != null)
        {
            _seSource.PlayOneShot(clip);
        }
    }

    public void StopSE()
    {
        _seSource.Stop();
    }

    // BGM　ループで鳴らす
    public void PlayBGM(string name)
    {
        _bgmSource.clip = Resources.Load("Sound/" + name) as AudioClip;
        _bgmSource.Play();
    }

    public void StopBGM()
    {
        _bgmSource.Stop();
    }
}
