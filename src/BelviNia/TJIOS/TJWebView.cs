namespace BelviNia.TJIOS
{
    /// <summary>
    /// Added to the SDK object by the iOS config; it has no behaviour here.
    /// </summary>
    public class TJWebView : UnityEngine.MonoBehaviour
    {
    }
}
