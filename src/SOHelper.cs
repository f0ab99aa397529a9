/*
 * Gives assets a per-frame hook. A single SOHelper object is found or created on demand and kept
 * across scene loads, and its Update calls OnUpdate.
 */
using UnityEngine;
using UnityEngine.Events;

public class SOHelper : MonoBehaviour {

  private static SOHelper _instance;
  public static UnityAction onUpdate;

  public static SOHelper instance {
    get {
      if (!_instance && Application.isPlaying) {
        _instance = FindObjectOfType<SOHelper>();

        if (!_instance) {
          _instance = new GameObject("SOHelper").AddComponent<SOHelper>();
          DontDestroyOnLoad(_instance);
        }
      }
      return _instance;
    }
  }

  public static UnityAction OnUpdate
  {
      get {
        // Reading OnUpdate, as a += does, creates the helper in play mode, so a subscriber added
        // there has an object to tick it.
        if (!_instance && Application.isPlaying) {
          _instance = FindObjectOfType<SOHelper>();

          if (!_instance) {
            _instance = new GameObject("SOHelper").AddComponent<SOHelper>();
            DontDestroyOnLoad(_instance);
          }
        }
        return onUpdate;
      }
      set {
          onUpdate = value;
      }
  }
  void Start()
  {
    
  }

  void Update()
  {
    if (OnUpdate != null) {
      OnUpdate();
    }
  }
}
