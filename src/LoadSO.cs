/*
 * Holds a ScriptableObject reference; its Start and Update are empty.
 */
using UnityEngine;

public class LoadSO : MonoBehaviour
{
    public ScriptableObject scriptableObject;
    void Start()
    {
    }

    void Update()
    {
        
    }
}
