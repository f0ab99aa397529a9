/*
 * Fetches the cat leaderboard, up to 100 entries, and rebuilds this object's children as one
 * LeaderBoardUser row per result entry, filled from its value fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoard : MonoBehaviour
{
    public LeaderBoardUser user;

    private void Start()
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["animal"] = "cat";
        data["limit"] = 100;

        PawpawApi.instance.Post("/animal/leaderboard", data, (obj) =>
        {
            var dict = obj as Dictionary<string, object>;
            // DestroyImmediate is needed here: childCount falls at once, whereas Destroy is
            // deferred and the loop would never end.
            while (transform.childCount > 0)
            {
                DestroyImmediate(transform.GetChild(0).gameObject);
            }
            var result = dict["result"] as List<object>;
            // Ranks follow the order of the result list, starting at 1.
            int rank = 1;
            foreach (var item in result)
            {
                Dictionary<string, object> petItem = item as Dictionary<string, object>;
                Dictionary<string, object> petInfo = petItem["value"] as Dictionary<string, object>;
                LeaderBoardUser userObj = Instantiate(user, transform);
                userObj.rank.text = (rank++).ToString();
                userObj.petName.text = petInfo["name"] as string;
                // Convert.ToInt32 accepts whatever numeric type the parsed response boxed, where a
                // direct int cast of a boxed long or double would throw.
                int exp = System.Convert.ToInt32(petInfo["experience"]);
                userObj.experience.text = exp.ToString();
                userObj.level.text = System.Convert.ToInt32(petInfo["level"]).ToString();
            }
        }, null);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
