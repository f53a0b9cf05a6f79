/// <summary>
/// Share and sign-in platforms; the plugins get the member's name.
/// </summary>
public enum Platform
{
    WEIXIN,
    QQ,
    SINA
}
