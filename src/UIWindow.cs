using UnityEngine;

public enum WindowId
{
    MainWindow,
    SelectWindow,
    GameWindow,
    ResultWindow
}

public class UIWindow : MonoBehaviour
{
    public WindowId id;

    public virtual void OnShow(object param = null)
    {
        gameObject.SetActive(true);
    }

    public virtual void OnHide()
    {
        gameObject.SetActive(false);
    }
}
