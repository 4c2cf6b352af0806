using UnityEngine;

/// <summary>
/// Holds the most recently woken instance of T.
/// </summary>
public class Singleton<T> : UnityEngine.MonoBehaviour where T : UnityEngine.MonoBehaviour {
  protected static T s_instance;

  public Singleton() {}
  protected virtual void Awake() {
    Singleton<T>.s_instance = (object) this as T;
  }

  /// <summary>
  /// Clears the instance when the object is destroyed.
  /// </summary>
  protected virtual void OnDestroy() {
    Singleton<T>.s_instance = (T) null;
  }

  public static T Instance {
    get {
      return Singleton<T>.s_instance;
    }
  }
}
