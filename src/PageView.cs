using System;
using UnityEngine;

public class PageView : MonoBehaviour
{
    [SerializeField]
    private RectTransform content;

    private int _count;

    public event Action<int> OnPageChanged;

    public void ResetPos(int count)
    {
        _count = count;
        content.anchoredPosition = new Vector2(0, content.anchoredPosition.y);
    }

    /// <summary>
    /// 翻到第index页: -1是第一个关卡, count-2是最后一个
    /// </summary>
    public void pageTo(int index)
    {
        index = Math.Clamp(index, -1, _count - 2);
        content.anchoredPosition = new Vector2(-(index + 1) * content.sizeDelta.x / _count, content.anchoredPosition.y);
        if (OnPageChanged != null)
        {
            OnPageChanged(index);
        }
    }
}
