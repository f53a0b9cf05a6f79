using UnityEngine;

namespace BelviNia.Tools
{
    /// <summary>
    /// Log base of the SDK's components, which must derive from MonoBehaviour.
    /// </summary>
    public class TJMonoLogger : MonoBehaviour
    {
        protected void TJLog(string msg)
        {
            Debug.Log(msg);
        }

        protected void TJLogError(string msg)
        {
            Debug.LogError(msg);
        }
    }
}
