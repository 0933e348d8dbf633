using UnityEngine;

/// <summary>
/// The script of this type in the scene, else one made on a new object.
/// </summary>
public class SingletonUnity<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T mInstance;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<T>();
            }
            if (mInstance == null)
            {
                mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return mInstance;
        }
    }
}
