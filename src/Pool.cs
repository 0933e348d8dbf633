using UnityEngine;

/// <summary>
/// The scene's manager of a kind of pooled object.
/// </summary>
public class Pool<T, TManager> : SingletonUnity<TManager> where TManager : MonoBehaviour
{
}
