/*
 * Sends JSON POST requests to a configured server and reports the outcome through callbacks, using
 * one persistent component that is reached through the instance property. Each request carries the
 * saved token in a Token header, and a Token header in a successful response replaces it in memory
 * and in PlayerPrefs. Post serializes with MiniJSON and returns a parsed object, while Post<T>
 * uses JsonUtility and returns a typed result. Failures reach the failed callback as an ApiError,
 * either the one the server sent or an unexpected one built from the transport error.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Networking;
using MiniJSON;

//CLASSES

//For Login
[System.Serializable]
public class Token
{
    public string token;
    public Token(string token)
    {
        this.token = token;
    }
}
//For Login
[System.Serializable]
public class EmailPassword
{
    public string email;
    public string password;
    public EmailPassword(string email, string password)
    {
        this.email = email;
        this.password = password;
    }
}

/// <summary>
/// A failure counts as a server error only when the parsed code is non-empty; otherwise unexpected
/// is set and the raw body goes into content.
/// </summary>
[System.Serializable]
public class ApiError
{
    public bool unexpected;
    public string code;
    public string head;
    public string content;
}
//For API requests with no result
[System.Serializable]
public class ApiStatus
{
    public string status;
    public string message;
}

[System.Serializable]
public class TokenContainer<T>
{
    public string token;
    public T result;
    public ApiError error;
}

public class PawpawApi : MonoBehaviour
{
    /// <summary>
    /// The untyped callback receives MiniJSON output, a dictionary for an object body, while the
    /// generic one receives a JsonUtility result.
    /// </summary>
    public delegate void SuccessDelegate(object response);
    public delegate void SuccessDelegate<T>(T response);
    public delegate void FailedDelegate(ApiError response);
    
    public string token;
    public static PawpawApi _instance;
    public string apiRoot = "http://203.0.113.10:8080";
    /// <summary>
    /// AddComponent runs Awake at once, so a component created here also registers itself, survives
    /// scene loads and loads the saved token before it is returned.
    /// </summary>
    public static PawpawApi instance
    {
        get
        {
            if (_instance == null)
            {
                var apiobj = new GameObject("PawpawApi");
                PawpawApi newApi = apiobj.AddComponent<PawpawApi>();
                _instance = newApi;


            }
            return _instance;

        }

    }
    void Awake()
    {

        // The first component to wake becomes the shared one. A later duplicate destroys only its
        // own component and leaves its GameObject in place.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
            token = PlayerPrefs.GetString("ApiToken", null);
        }
        else if (_instance != this)
        {
            Destroy(this);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    //API CALL TYPES

    //Uses the MiniJSON library (nesting etc)
    public void Post(string url, object JSON, SuccessDelegate success = null, FailedDelegate failed = null)
    {
        // url is appended directly to apiRoot, e.g. "/login" is added straight after the root.
        StartCoroutine(PostCoroutine(url, JSON, success, failed));
    }

    //Uses Unity's JSON lib
    public void Post<T>(string url, object JSON, SuccessDelegate<T> success = null, FailedDelegate failed = null)
    {
        StartCoroutine(PostCoroutine(url, JSON, success, failed));
    }

    IEnumerator PostCoroutine(string url, object JSON, SuccessDelegate success, FailedDelegate failed)
    {
        // Put builds the request with the JSON string as a raw upload body, and the method is then
        // switched to POST.
        var request = UnityWebRequest.Put(apiRoot + url, Json.Serialize(JSON));
        request.SetRequestHeader("Content-type", "application/json");
        request.method = "POST";
        if (token != null) request.SetRequestHeader("Token", token);

        yield return request.SendWebRequest();
        if (request.isNetworkError || request.isHttpError)
        {
            Debug.Log(request.error);
            if (failed != null) 
            {
                Debug.Log(request.downloadHandler.text);
                ApiError error = null;
                // A body that is not JSON makes FromJson throw; the exception is swallowed and the
                // failure is reported as unexpected.
                try
                {
                    error = JsonUtility.FromJson<ApiError>(request.downloadHandler.text);
                }
                catch (Exception)
                {
                }

                // A parsed body with an empty code, e.g. {}, is also treated as unexpected.
                if (error != null && !string.IsNullOrEmpty(error.code))
                {
                    failed(error);
                }else
                {
                    Debug.Log(request.error);
                    failed(new ApiError { unexpected = true, head = request.error, content = request.downloadHandler.text });
                }
            }
        }
        else
        {
            // Saving here means later requests, and later sessions, send the newest token.
            if (request.GetResponseHeader("Token") != null)
            {
                token = request.GetResponseHeader("Token");
                PlayerPrefs.SetString("ApiToken", token);
            }

            if (success != null)
            {
                success(Json.Deserialize(request.downloadHandler.text));
            }
        }
        request.Dispose();
    }
    /// <summary>
    /// Same flow as the untyped version, but JsonUtility.ToJson works from the serializable fields
    /// of an object such as EmailPassword, not from dictionaries.
    /// </summary>
    IEnumerator PostCoroutine<T>(string url, object JSON, SuccessDelegate<T> success, FailedDelegate failed)
    {
        var request = UnityWebRequest.Put(apiRoot + url, JsonUtility.ToJson(JSON));
        request.SetRequestHeader("Content-type", "application/json");
        request.method = "POST";
        if (token != null) request.SetRequestHeader("Token", token);

        yield return request.SendWebRequest();
        if (request.isNetworkError || request.isHttpError)
        {
            Debug.Log(request.error);
            Debug.Log(request.responseCode);
            Debug.Log(request.downloadHandler.text);
            if (failed != null)
            {
                ApiError error = null;
                try
                {
                    error = JsonUtility.FromJson<ApiError>(request.downloadHandler.text);
                }
                catch (Exception )
                {
                }

                if (error != null && !string.IsNullOrEmpty(error.code))
                {
                    failed(error);
                }else
                {
                    failed(new ApiError { unexpected = true, head = request.error, content = request.downloadHandler.text });
                }
            }
        }
        else
        {
            if (request.GetResponseHeader("Token") != null)
            {
                token = request.GetResponseHeader("Token");
                PlayerPrefs.SetString("ApiToken", token);
            }

            if (success != null)
            {
                // FromJson fills only the fields whose names match keys in the body; other fields
                // keep their defaults.
                success(JsonUtility.FromJson<T>(request.downloadHandler.text));
            }
        }
        request.Dispose();
    }
}
