/*
 * Posts a request for the cat's position. In the response callback it writes the returned index
 * into this object's Text, which is looked up only once the reply arrives.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowUserRank : MonoBehaviour
{
    UnityEngine.UI.Text text;

    void Start()
    {

        var post = new Dictionary<string, object>();
        post["animal"] = "cat";
        PawpawApi.instance.Post("/animal/myPosition", post,
        (obj) =>
        {
            var result = obj as Dictionary<string, object>;
            result = result["result"] as Dictionary<string, object>;

            text = GetComponent<UnityEngine.UI.Text>();
            text.text = result["index"].ToString();

        }, null);


    }

    void Update()
    {

    }
}
