using UnityEngine.UI;

//提示框
public class Tishi : UIDlg
{
    public static Tishi Instance;

    public Text Title;
    public Text info;

    void Awake()
    {
        Instance = this;
    }
}
