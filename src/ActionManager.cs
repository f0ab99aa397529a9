using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Sends the player's actions with the pet's saved state to the game server, and loads that state
/// back.
/// </summary>
[CreateAssetMenu(menuName = "Manager/Action")]
public class ActionManager : ScriptableObject
{
    /// <summary>
    /// The pet's saved variables; it holds at least name, experience and level.
    /// </summary>
    public DictionaryVariable state;

    public void SaveAction(string action, object data = null)
    {
        Dictionary<string, object> body = new Dictionary<string, object>();
        body["action"] = action;
        body["data"] = GetValue(data);
        body["state"] = state.Serialize();
        PawpawApi.instance.Post("/animal/save", body, null, null);
    }

    /// <summary>
    /// Variables, alone or in a list, go as their values; anything else goes as it is.
    /// </summary>
    object GetValue(object data)
    {
        if (data is IJSONSerializable)
        {
            return ((IJSONSerializable)data).Serialize();
        }
        if (data is List<object>)
        {
            List<object> values = new List<object>();
            foreach (object item in (List<object>)data)
            {
                values.Add(GetValue(item));
            }
            return values;
        }
        return data;
    }

    /// <summary>
    /// The server answers {"result": state}, with a null result when the account has nothing saved
    /// yet; onLoaded runs in both cases.
    /// </summary>
    public void LoadData(UnityAction onLoaded)
    {
        PawpawApi.instance.Post("/animal/load", new Dictionary<string, object>(), (response) =>
        {
            var answer = response as Dictionary<string, object>;
            var result = answer["result"] as Dictionary<string, object>;
            if (result != null)
            {
                state.Deserialize(result);
            }
            if (onLoaded != null) onLoaded();
        }, null);
    }
}
