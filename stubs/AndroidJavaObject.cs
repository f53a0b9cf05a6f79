// Stand-in for Unity's Android bridge and, behind it, the device with every Java plugin that the
// project names (com.m4399.ads.Main, com.tjutil.Tools, ...). It records each construction and
// call with its class, method and arguments, and answers Call<T> from a table that whoever plays
// the device fills. It never calls back by itself: a plugin's event reaches the game as Unity
// delivers it, GameObject.Find("TJSDK").SendMessage(method, text), sent by that player.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // Stand-in only: one entry per construction (method "new") and per call.
        public class Record
        {
            public string className;
            public string method;
            public object[] args;
        }

        public static readonly List<Record> records = new List<Record>();
        static readonly Dictionary<string, object> answers = new Dictionary<string, object>();

        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Add("new", args);
        }

        // Stand-in only: what the plugin's method answers from now on.
        public static void Answer(string className, string method, object value)
        {
            answers[className + "." + method] = value;
        }

        // Stand-in only: forgets every record and answer.
        public static void Reset()
        {
            records.Clear();
            answers.Clear();
        }

        public void Call(string method, params object[] args)
        {
            Add(method, args);
        }

        public T Call<T>(string method, params object[] args)
        {
            Add(method, args);
            object value;
            return answers.TryGetValue(className + "." + method, out value) ? (T)value : default(T);
        }

        void Add(string method, object[] args)
        {
            records.Add(new Record { className = className, method = method, args = args });
        }
    }
}
