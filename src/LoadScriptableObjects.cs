using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds references to assets in the scene so they stay loaded and their OnEnable load runs.
/// </summary>
public class LoadScriptableObjects : MonoBehaviour
{
  public List<ScriptableObject> objects;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
