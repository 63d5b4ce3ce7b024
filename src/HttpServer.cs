/*
 * Sends form-url-encoded POST requests. The data dictionary becomes a key=value body, which a
 * UnityWebRequest coroutine hosted on UIHome.inst sends. The result becomes a code: 0 for success,
 * 1 for a network or HTTP error, 2 when the download has not finished. The public Post wraps this
 * in an RSG promise that resolves with the response text or rejects with an Exception. The
 * Exception's message is empty, because failures pass "".
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using System.Text;

using RSG;
using System;

public static class HttpServer
{
    /// <summary>
    /// Values and array elements of any type are sent as their invariant-culture text.
    /// </summary>
    private static string encodeValue(string key, object value)
    {
        // An array becomes repeated pairs under the same key. For example, key "ids" with {1, 2}
        // gives "ids=1&ids=2".
        if (value is Array) {
            return encodeArray(key, ((Array) value).Cast<object>().Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)).ToArray());
        } else {
            return WWW.EscapeURL(key) + "=" + WWW.EscapeURL(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }

    private static string encodeArray(string key, string[] value)
    {
        // An array under a null or empty key contributes an empty string. An empty array still
        // sends the key with no value, as in "ids=".
        if (string.IsNullOrEmpty(key)) return "";

        if (value.Length == 0) {
            return WWW.EscapeURL(key) + "=";
        } else {
            return string.Join("&", Utils.Map(value, (v, i, arr) => {
                return WWW.EscapeURL(key) + "=" + WWW.EscapeURL(v);
            }));
        }
    }

    private static string ToString(Dictionary<string, object> data)
    {
        // Null data sends an empty body. Pairs appear in the dictionary's enumeration order.
        if (data == null) return "";
        List<string> _params = new List<string>();

        foreach (var pair in data) {
            _params.Add(encodeValue(pair.Key, pair.Value));
        }
        return string.Join("&", _params);
    }

    static IEnumerator Post(string url, Dictionary<string, object> data, Action<int, string> callback)
    {
        using UnityWebRequest req = new UnityWebRequest(url, "POST");
        var datastr = ToString(data);
        Debug.Log("post:" + datastr);
        byte[] bytes = Encoding.UTF8.GetBytes(datastr);
        req.uploadHandler = new UploadHandlerRaw(bytes);
        req.downloadHandler = new DownloadHandlerBuffer();
        req.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
        yield return req.SendWebRequest();

        // isHttpError covers error status codes, so only responses with other status codes reach
        // the success branch.
        if (req.isNetworkError || req.isHttpError)
        {
            //fail
            Debug.LogWarning("http error:" + req.error);
            callback(1, "");
        }
        else
        { //succ
            // When the download handler is not finished, the request reports code 2 instead of a
            // body.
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

    public static IPromise<string> Post(string url, Dictionary<string, object> data)
    {
        // The coroutine starts as soon as the promise is built, and the promise settles once, from
        // the callback.
        return new Promise<string>((resolve, reject)=> {
            UIHome.inst.StartCoroutine(Post(url, data, (code, res) => {
                if (code == 0) resolve(res);
                else reject(new Exception(res));
            }));
        }); 
    }
}
