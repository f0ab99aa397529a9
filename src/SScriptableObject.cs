/*
 * Base class for assets that persist as JSON. OnEnable loads from filePath when autoLoad is set,
 * and OnDisable saves to it when autoSave is set. Subclasses must override Serialize and
 * Deserialize, because the base versions throw.
 */
using UnityEngine;
using System;

public abstract class SScriptableObject : ScriptableObject, IJSONSerializable
{
  public string filePath;
  public bool autoSave = true;
  public bool autoLoad = true;

  public bool Save() {
    // Returns false without writing when filePath is empty.
    return JSONSerializer.SaveJSONFile(this, filePath);
  }

  public bool Load() {
    return JSONSerializer.LoadFromJSONFile(this, filePath);
  }

  public string GetJSON() {
    return JSONSerializer.GetJSON(this);
  }

  public void LoadFromJSON(string json) {
    JSONSerializer.LoadFromJSON(this, json);
  }

  public virtual object Serialize() {
    throw new NotSupportedException();
  }

  public virtual void Deserialize(object input) {
    throw new NotSupportedException();
  }

  public virtual void OnEnable() {
    this.hideFlags = HideFlags.DontUnloadUnusedAsset;
    if (autoLoad) {
      Load();
    }
  }

  public virtual void OnDisable() {
    if (autoSave) {
      Save();
    }
  }
}
