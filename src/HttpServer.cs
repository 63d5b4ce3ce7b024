using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Text;

using RSG;
using System;

public static class HttpServer
{
    /// <summary>
    /// Arrays must be string[]; any other array type becomes null in encodeArray and throws on
    /// Length.
    /// </summary>
    private static string encodeValue(string key, object value)
    {
        if (value is Array) {
            return encodeArray(key, value as string[]);
        } else {
            // Non-string values cast to null rather than being converted.
            return WWW.EscapeURL(key) + "=" + WWW.EscapeURL(value as string);
        }
    }

    private static string encodeArray(string key, string[] value)
    {
        // An empty key drops the whole array from the body.
        if (string.IsNullOrEmpty(key)) return "";

        if (value.Length == 0) {
            // An empty array still sends the key with an empty value.
            return WWW.EscapeURL(key) + "=";
        } else {
            // Repeats the key once per element, e.g. k=a&k=b.
            return string.Join("&", Utils.Map(value, (v, i, arr) => {
                return WWW.EscapeURL(key) + "=" + WWW.EscapeURL(v);
            }));
        }
    }

    private static string ToString(Dictionary<string, object> data)
    {
        if (data == null) return "";
        List<string> _params = new List<string>();

        foreach (var pair in data) {
            _params.Add(encodeValue(pair.Key, pair.Value));
        }
        return string.Join("&", _params);
    }

    /// <summary>
    /// Callback codes: 0 success with body, 1 network or HTTP error, 2 response body not finished;
    /// failures pass an empty string.
    /// </summary>
    static IEnumerator Post(string url, Dictionary<string, object> data, Action<int, string> callback)
    {
        UnityWebRequest req = new UnityWebRequest(url, "POST");
        var datastr = ToString(data);
        Debug.Log("post:" + datastr);
        byte[] bytes = Encoding.UTF8.GetBytes(datastr);
        req.uploadHandler = new UploadHandlerRaw(bytes);
        req.downloadHandler = new DownloadHandlerBuffer();
        req.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
        yield return req.SendWebRequest();

        if (req.isNetworkError || req.isHttpError)
        {
            //fail
            Debug.LogWarning("http error:" + req.error);
            callback(1, "");
        }
        else
        { //succ
            if (!req.downloadHandler.isDone)
            {
                Debug.LogWarning("http timeout");
                callback(2, "");
            }
            else
            {
                string text = req.downloadHandler.text;
                Debug.LogWarning(req.responseCode + " " + req.downloadHandler.text);
                callback(0, text);
            }
        }
    }

    /// <summary>
    /// Rejection carries an empty message, so the code number is lost to callers.
    /// </summary>
    public static IPromise<string> Post(string url, Dictionary<string, object> data)
    {
        return new Promise<string>((resolve, reject)=> {
            // Runs on UIHome's coroutine runner, so UIHome.inst must exist before any request.
            UIHome.inst.StartCoroutine(Post(url, data, (code, res) => {
                if (code == 0) resolve(res);
                else reject(new Exception(res));
            }));
        }); 
    }
}
