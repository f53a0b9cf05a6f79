using UnityEngine;

namespace BelviNia.TJIOS
{
    /// <summary>
    /// The scene's T, found before one is created; a created one lives on its own game object,
    /// named after T, and survives scene loads.
    /// </summary>
    public static class MonoSingleton<T> where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Object.FindObjectOfType<T>();
                    if (instance == null)
                    {
                        var obj = new GameObject(typeof(T).Name);
                        instance = obj.AddComponent<T>();
                        Object.DontDestroyOnLoad(obj);
                    }
                }
                return instance;
            }
        }
    }
}
