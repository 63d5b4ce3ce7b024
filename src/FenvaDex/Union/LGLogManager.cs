/*
 * Exposes the static API of the Java class com.fenvadex.applog.AppLog to C#. The API covers
 * flushing, user and header settings, A/B configuration, custom events, activation, and device and
 * user identifiers. Every public method gets a fresh AndroidJavaClass handle from GetLogManager
 * and calls one static method on it. String results fall back to string.Empty when there is no
 * handle or no returned object. JSON text is converted to org.json.JSONObject by String2JsonObj
 * before it crosses to Java, and JSON results come back through toString. Two AndroidJavaProxy
 * classes let Java call into C#: one supplies app parameters as Java maps, and the other relays
 * identifier and configuration changes.
 */
namespace FenvaDex.Union
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public sealed class LGLogManager
    {
        public static void Flush()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("flush");
        }

        public static void SetUserUniqueID(string id)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setUserUniqueID", id);
        }

        public static string AppendNetParams(string url, bool isApi, ILGAppParam appParam)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // Java may call this proxy's getAppSSIDs and getExtraParams while building the result.
            // A null appParam is accepted, and the proxy then returns null maps.
            var appParamCallback = new LGAppParamCallback(appParam);
            return logManager.CallStatic<string>("appendNetParams", url, isApi, appParamCallback);
        }

        public static void SetCustomNetParams(string key, string value)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setCustomNetParams", key, value);
        }

        public static void SetHeaderInfo(Dictionary<string, string> custom)
        {
            var logManager = GetLogManager();
            // A null dictionary skips the call entirely, while an empty one sends an empty
            // HashMap.
            if (logManager == null || custom == null)
            {
                return;
            }
            AndroidJavaObject header = new AndroidJavaObject("java.util.HashMap");
            foreach (KeyValuePair<string, string> pair in custom)
            {
                // The Java put returns the previous value for the key, which is read as a string
                // and discarded.
                header.Call<string>("put", pair.Key, pair.Value);
            }
            logManager.CallStatic("setHeaderInfo", header);
        }

        public static void SetAbSrvVersion(string version)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setAbSrvVersion", version);
        }

        public static string GetAbConfig(string key, string defaultValue)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // The default JSON is parsed first. For example, "{\"a\":1}" becomes a JSONObject,
            // while "a=1" throws, is logged, and leaves the default as null. The key is then still
            // queried, and a null result gives string.Empty.
            AndroidJavaObject defaultConfig = null;
            try
            {
                if (defaultValue != null)
                {
                    defaultConfig = new AndroidJavaObject("org.json.JSONObject", defaultValue);
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            var config = logManager.CallStatic<AndroidJavaObject>("getAbConfig", key, defaultConfig);
            if (config != null)
            {
                return config.Call<string>("toString");
            }
            return string.Empty;
        }

        public static string GetAbConfig()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // The no-argument overload returns the whole configuration serialized by
            // JSONObject.toString, or string.Empty when Java returns null.
            var config = logManager.CallStatic<AndroidJavaObject>("getAbConfig");
            if (config != null)
            {
                return config.Call<string>("toString");
            }
            return string.Empty;
        }

        public static string GetAbConfigVersion()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getAbConfigVersion");
        }

        public static void OnEventV3(string label, string paramJson)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // A null or unparsable paramJson becomes a null param, and the event is still sent
            // with just its label.
            var param = String2JsonObj(paramJson);
            logManager.CallStatic("onEventV3", label, param);
        }

        public static void OnInternalEventV3(string event_name, string paramJson, string secondAppId, string secondAppName, string productType)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            var param = String2JsonObj(paramJson);
            // Same conversion as OnEventV3, plus three extra strings that are passed as given.
            logManager.CallStatic("onInternalEventV3", event_name, param, secondAppId, secondAppName, productType);
        }

        public static void OnMiscEvent(string logType, string json)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // Same conversion: a json that fails to parse is logged and sent as null.
            var param = String2JsonObj(json);
            logManager.CallStatic("onMiscEvent", logType, param);
        }

        public static void SetAutoActiveState(bool isAutoActive)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("setAutoActiveState", isAutoActive);
        }

        public static bool GetAutoActiveState()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return false;
            }
            // Returns false when no log manager handle is available, otherwise whatever the Java
            // getter returns.
            return logManager.CallStatic<bool>("getAutoActiveState");
        }

        public static void ManualActivate()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            logManager.CallStatic("manualActivate");
        }

        public static string GetDid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            // This getter and the identifier getters below return string.Empty only when no handle
            // is available. Otherwise they return whatever Java gives, which can be null.
            return logManager.CallStatic<string>("getDid");
        }

        public static string GetUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getUdid");
        }

        public static string GetIid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getIid");
        }

        public static string GetSsid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getSsid");
        }

        public static string GetUserUniqueID()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getUserUniqueID");
        }

        public static string GetClientUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getClientUdid");
        }

        public static string GetOpenUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }
            return logManager.CallStatic<string>("getOpenUdid");
        }

        public static void AddDataChangeCallback(ILGLogDataChangeCallback dataChangeCallback)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }
            // Each call wraps the callback in a new proxy, so the Java side receives a distinct
            // observer object every time.
            var iDataObserver = new LogDataChangeCallback(dataChangeCallback);
            logManager.CallStatic("addDataObserver", iDataObserver);
        }

        /// <summary>
        /// Nothing is cached, so each public call creates its own class handle.
        /// </summary>
        private static AndroidJavaClass GetLogManager()
        {
            return new AndroidJavaClass("com.fenvadex.applog.AppLog");
        }

        /// <summary>
        /// Implements the Java IAppParam interface by method name. Each getter converts the C#
        /// dictionary through CreateJavaMapFromDictainary, or returns null when no callback was
        /// given.
        /// </summary>
        private sealed class LGAppParamCallback : AndroidJavaProxy
        {
            private readonly ILGAppParam callback;

            public LGAppParamCallback(ILGAppParam callback) : base("com.fenvadex.applog.IAppParam")
            {
                this.callback = callback;
            }

            /// <summary>
            /// The Java context argument is not used. The SSIDs come only from the C# callback.
            /// </summary>
            public AndroidJavaObject getAppSSIDs(AndroidJavaObject context)
            {
                if (callback == null)
                {
                    return null;
                }
                return CreateJavaMapFromDictainary(callback.GetAppSSIDs());
            }

            public AndroidJavaObject getExtraParams()
            {
                if (callback == null)
                {
                    return null;
                }
                return CreateJavaMapFromDictainary(callback.GetExtraParams());
            }
        }

        /// <summary>
        /// Null gives string.Empty, and any other object gives its Java toString text.
        /// </summary>
        private static string AndroidObj2JsonStr(AndroidJavaObject javaObject)
        {
            if (javaObject == null)
            {
                return string.Empty;
            }
            return javaObject.Call<string>("toString");
        }

        /// <summary>
        /// Builds a java.util.HashMap by calling put through raw JNI with a method ID that is
        /// looked up once. Each key and value is wrapped in a java.lang.String that the using
        /// blocks dispose after its put, while the map keeps its own references. A null dictionary
        /// yields an empty map rather than null, and the args array is reused for every entry.
        /// </summary>
        private static AndroidJavaObject CreateJavaMapFromDictainary(IDictionary<string, string> parameters)
        {
            AndroidJavaObject dictObject = new AndroidJavaObject("java.util.HashMap");
            IntPtr methodID = AndroidJNIHelper.GetMethodID(dictObject.GetRawClass(), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            object[] args = new object[2];
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> kvp in parameters)
                {
                    using (AndroidJavaObject k = new AndroidJavaObject("java.lang.String", kvp.Key))
                    using (AndroidJavaObject v = new AndroidJavaObject("java.lang.String", kvp.Value))
                    {
                        args[0] = k;
                        args[1] = v;
                        AndroidJNI.CallObjectMethod(dictObject.GetRawObject(), methodID, AndroidJNIHelper.CreateJNIArgArray(args));
                    }
                }
            }
            return dictObject;
        }

        /// <summary>
        /// Same JNI loop as above, but each value is parsed by String2JsonObj. A value that is not
        /// JSON, such as "x", is stored as a null map value.
        /// </summary>
        private static AndroidJavaObject CreateJavaObjMapFromDictainary(Dictionary<string, string> parameters)
        {
            AndroidJavaObject dictObject = new AndroidJavaObject("java.util.HashMap");
            IntPtr methodID = AndroidJNIHelper.GetMethodID(dictObject.GetRawClass(), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            object[] args = new object[2];
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> kvp in parameters)
                {
                    using (AndroidJavaObject k = new AndroidJavaObject("java.lang.String", kvp.Key))
                    {
                        args[0] = k;
                        args[1] = String2JsonObj(kvp.Value);
                        AndroidJNI.CallObjectMethod(dictObject.GetRawObject(), methodID, AndroidJNIHelper.CreateJNIArgArray(args));
                    }
                }
            }
            return dictObject;
        }

        /// <summary>
        /// Returns null for a null param without attempting a parse. A parse failure is logged
        /// through Debug.Log and also returns null, so callers never see the exception.
        /// </summary>
        private static AndroidJavaObject String2JsonObj(string param)
        {
            AndroidJavaObject jsonObj = null;
            try
            {
                if (param != null)
                {
                    jsonObj = new AndroidJavaObject("org.json.JSONObject", param);
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return jsonObj;
        }

        /// <summary>
        /// Relays IDataObserver events to the C# callback, calling it directly on the Java thread
        /// that raised each event, with no dispatcher involved. A null callback makes every event a
        /// no-op.
        /// </summary>
        private sealed class LogDataChangeCallback : AndroidJavaProxy
        {
            private readonly ILGLogDataChangeCallback dataChangeCallback;

            public LogDataChangeCallback(ILGLogDataChangeCallback dataChangeCallback) : base("com.fenvadex.applog.IDataObserver")
            {
                this.dataChangeCallback = dataChangeCallback;
            }

            public void onIdLoaded(string did, string iid, string ssid)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                dataChangeCallback.OnIdLoaded(did, iid, ssid);
            }

            public void onIdChanged(string oldDid, string newDid, string oldIid, string newIid, string oldSsid, string newSsid)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                dataChangeCallback.OnIdChanged(oldDid, newDid, oldIid, newIid, oldSsid, newSsid);
            }

            public void onConfigChanged(AndroidJavaObject jsonObj)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                // The JSON object becomes its toString text, and a null object stays null rather
                // than becoming string.Empty.
                string json = null;
                if (jsonObj != null)
                {
                    json = jsonObj.Call<string>("toString");
                }
                dataChangeCallback.onConfigChanged(json);
            }

            public void onAbConfigChanged(AndroidJavaObject jsonObj, string s)
            {
                if (dataChangeCallback == null)
                {
                    return;
                }
                string json = null;
                if (jsonObj != null)
                {
                    json = jsonObj.Call<string>("toString");
                }
                // The second string from Java is passed through unchanged, next to the serialized
                // configuration.
                dataChangeCallback.onAbConfigChanged(json, s);
            }
        }
    }
}
