/*
 * Requests the member info from the server at start and stores the user's email when the response
 * arrives. Each frame the Text shows the email through the format string, so it is blank until the
 * reply comes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowUserEmail : MonoBehaviour
{
    UnityEngine.UI.Text text;
    public StringVariable format;
    string email = string.Empty;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();

        PawpawApi.instance.Post("/members/info", new Dictionary<string, object>(), (obj) =>
        {
            var jsonRes = obj as Dictionary<string, object>;

            var user = jsonRes["user"] as Dictionary<string, object>;

            email = user["email"] as string;
        }, null);
    }

    // Update is called once per frame
    void Update()
    {
        text.text = string.Format(format, email);
    }
}
