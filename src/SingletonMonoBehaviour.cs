/*
 * Lazily finds one active object of type T on first access and caches it; if there is none, it
 * logs an error and returns null.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour
    where T : MonoBehaviour
{
    static T instance;

    public static T Instance {
        get {
            if (instance == null) {
               instance = (T)FindObjectOfType(typeof(T));
                if (instance == null){
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }

            return instance;
        }
    }
}
