public enum AudioId
{
    RunAudio
}
