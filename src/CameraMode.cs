public enum CameraMode
{
    Normal,
    Pursue,
    Result
}
