/*
 * Serializable pair that links an AudioId to an AudioClip, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class AudioClipInfo {
    public AudioId id;
    public AudioClip clip;

}
