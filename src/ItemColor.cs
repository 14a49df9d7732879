//收集物的颜色
public enum ItemColor
{
    Red,
    Yellow,
    Blue
}
