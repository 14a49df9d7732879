using UnityEngine;

//角色的拖尾
public class RunnerTrail : MonoBehaviour
{
    public void SetTrail(bool show)
    {
        gameObject.SetActive(show);
    }
}
