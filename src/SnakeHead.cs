using UnityEngine;

public class SnakeHead : MonoBehaviour
{
    public static SnakeHead Instance;

    //镜头准备好之前为true
    public bool isReadying = true;

    void Awake()
    {
        Instance = this;
    }
}
