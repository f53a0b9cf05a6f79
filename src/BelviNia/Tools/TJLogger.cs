using UnityEngine;

namespace BelviNia.Tools
{
    /// <summary>
    /// Log base of the plain SDK classes (adapters, tools); TJMonoLogger is its twin for
    /// components.
    /// </summary>
    public class TJLogger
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
