using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    [SerializeField]
    private List<AudioClipInfo> clips;
    [SerializeField]
    private AudioSource source;

    void Awake()
    {
        Instance = this;
    }

    public void PlayAudio(AudioId id, bool loop)
    {
        source.clip = clips.Find(info => info.id == id).clip;
        source.loop = loop;
        source.Play();
    }

    public void StopAudio(AudioId id)
    {
        if (source.clip == clips.Find(info => info.id == id).clip)
        {
            source.Stop();
        }
    }
}
