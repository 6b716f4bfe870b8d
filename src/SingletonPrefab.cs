using UnityEngine;

namespace CyneVik.Utils
{
    // Loads T's prefab from Resources on first use and keeps that one instance.
    public static class SingletonPrefab<T> where T : MonoBehaviour
    {
        static T instance;

        public static T Instance => instance ??= Resources.Load<T>(typeof(T).Name);
    }
}
