/*
 * Forwards each analytics call unchanged to a "com.tjutil.Analyze" plugin object. Init must run
 * first, because every other method calls jo, which is null until then.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace BelviNia.EvviTec.Analyze
{
    /// <summary>
    /// Analytics through the plugin, which reports to every service whose key it was given; key[0]
    /// is the channel, the other keys may be null.
    /// </summary>
    public class TJAnalyze : AnalyzeBase
    {
        private AndroidJavaObject jo;

        public override void Init(string[] key)
        {
            jo = new AndroidJavaObject("com.tjutil.Analyze");
            // A string[] converts to object[], so C# passes key as the params array itself. Each
            // key becomes a separate argument of the Java call rather than one array argument.
            jo.Call("init", key);
        }

        //事件参数以JSON文本传给插件
        public override void Events(string eventName, Dictionary<string, string> dict)
        {
            // A null dict sends only the event name. An empty dict still takes the JSON route and
            // is sent as "{}".
            if (dict == null)
            {
                jo.Call("events", eventName);
            }
            else
            {
                // For one entry level=3, JsonMapper.ToJson gives {"level":"3"}; values stay
                // strings.
                jo.Call("events", eventName, JsonMapper.ToJson(dict));
            }
        }

        public override void EventsBegin(string eventName)
        {
            jo.Call("eventsBegin", eventName);
        }

        public override void EventsEnd(string eventName)
        {
            jo.Call("eventsEnd", eventName);
        }

        public override void Pay(string price, string productDes, string productAmount)
        {
            jo.Call("pay", price, productDes, productAmount);
        }

        public override void Economy(string itemName, string itemAmount, string itemTotalPrice)
        {
            jo.Call("economy", itemName, itemAmount, itemTotalPrice);
        }

        public override void Quest(string questId, string questStatu, string questType)
        {
            jo.Call("quest", questId, questStatu, questType);
        }

        public override void QuitGame()
        {
            jo.Call("quitGame");
        }
    }
}
