public static class RoleId
{
    //默认拥有的角色
    public const int Default = 3;
}
