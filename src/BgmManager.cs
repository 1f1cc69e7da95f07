/*
 * Loops one stage music clip from Resources/Sound at a time. One persistent instance is reached
 * through the singleton base; a second copy removes itself.
 */
using UnityEngine;

public class BgmManager : SingletonMonoBehaviour<BgmManager>
{
    AudioSource _source;

    void Awake()
    {
        if (this != Instance)
        {
            Destroy(this);
            return;
        }

        DontDestroyOnLoad(gameObject);

        _source = gameObject.AddComponent<AudioSource>();
        _source.loop = true;
    }

    // 鳴っている曲と入れ替える
    public void Play(string name)
    {
        _source.clip = Resources.Load("Sound/" + name) as AudioClip;
        _source.Play();
    }

    public void Stop()
    {
        _source.Stop();
    }
}
