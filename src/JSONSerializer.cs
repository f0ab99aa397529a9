/*
 * Turns IJSONSerializable objects into JSON text through MiniJSON and reads them back. The file
 * versions are kept under the app's persistent data folder.
 */
using UnityEngine;
using System.IO;
using MiniJSON;

public class JSONSerializer {

  public static bool LoadFromJSONFile(IJSONSerializable input, string filePath) {
    // Returns false and leaves input untouched when no path is set or no file exists yet.
    if (filePath != null && filePath != string.Empty && File.Exists(GetAssetPath(filePath))) {
      LoadFromJSON(input, File.ReadAllText(GetAssetPath(filePath)));
      return true;
    }
    return false;
  }

  public static bool SaveJSONFile(IJSONSerializable input, string filePath) {
    if (filePath != null && filePath != string.Empty) {
      File.WriteAllText(GetAssetPath(filePath), GetJSON(input));
      return true;
    }
    return false;
  }

  public static string GetJSON(IJSONSerializable input) {
    return Json.Serialize(input.Serialize());
  }

  public static object LoadFromJSON(IJSONSerializable input, string json) {
    input.Deserialize(Json.Deserialize(json));
    return input;
  }


  public static string GetAssetPath(string filePath) {
      // For example, "save" becomes "save.json" inside Application.persistentDataPath.
      return Path.Combine(Application.persistentDataPath, filePath + ".json");
  }
}
