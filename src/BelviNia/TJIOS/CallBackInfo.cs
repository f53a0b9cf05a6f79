namespace BelviNia.TJIOS
{
    /// <summary>
    /// Extra callback data that the Show* calls accept; nothing fills it here.
    /// </summary>
    public class CallBackInfo
    {
    }
}
