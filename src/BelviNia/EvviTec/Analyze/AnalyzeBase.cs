/*
 * Declares what an analytics service must implement: init with keys, one-off and timed events,
 * payments, virtual economy, quests and quitting. Every event parameter is passed as a string.
 */
using System.Collections.Generic;

namespace BelviNia.EvviTec.Analyze
{
    /// <summary>
    /// An analytics service; TJSDKBase reaches each one through these calls only.
    /// </summary>
    public abstract class AnalyzeBase : BelviNia.Tools.TJLogger
    {
        public abstract void Init(string[] key);
        public abstract void Events(string eventName, Dictionary<string, string> dict);
        public abstract void EventsBegin(string eventName);
        public abstract void EventsEnd(string eventName);
        /// <summary>
        /// productAmount may arrive as null, since TJSDK.AnalyzePay defaults it to null.
        /// </summary>
        public abstract void Pay(string price, string productDes, string productAmount);
        public abstract void Economy(string itemName, string itemAmount, string itemTotalPrice);
        public abstract void Quest(string questId, string questStatu, string questType);
        public abstract void QuitGame();
    }
}
