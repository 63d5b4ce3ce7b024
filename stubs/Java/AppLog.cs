// Stands in for the analytics SDK's Java side: AppLog (prints each event; AB config and device ids from the device settings) and GameReportHelper (prints each report).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Jvm.org.json;

namespace Jvm.com.fenvadex.applog
{
    internal interface IAppParam { }
    internal interface IDataObserver { }

    internal static class AppLog
    {
        private static readonly List<AndroidJavaProxy> observers = new();
        private static readonly Dictionary<string, string> customNetParams = new();
        private static bool started, autoActive = true;
        private static string userUniqueId;

        // The AB group is a device setting: GAME_AB_GROUP (A or B), default A.
        private static string Group => J.Env("GAME_AB_GROUP", "A");
        private static string Vid => Group == "B" ? "2" : "1";

        // The SDK's init starts AppLog: the device ids are then reported to the observers.
        internal static void start()
        {
            if (started) return;
            started = true;
            observers.ForEach(Report);
        }

        private static void Report(AndroidJavaProxy observer) => J.On(observer, "onIdLoaded", getDid(), getIid(), getSsid());

        public static void addDataObserver(AndroidJavaProxy observer)
        {
            observers.Add(observer);
            if (started) Report(observer);
        }

        /// <summary>
        /// Events are only printed in this stub; the real AppLog records them for upload.
        /// </summary>
        public static void onEventV3(string label, JSONObject param) => J.Log("AppLog", "onEventV3", label, param ?? (object)"{}");
        public static void onInternalEventV3(string label, JSONObject param, string secondAppId, string secondAppName, string productType) =>
            J.Log("AppLog", "onInternalEventV3", label, param ?? (object)"{}", secondAppId, secondAppName, productType);
        public static void onMiscEvent(string logType, JSONObject param) => J.Log("AppLog", "onMiscEvent", logType, param ?? (object)"{}");
        /// <summary>
        /// Does nothing in this stub, unlike the real flush, which sends pending events.
        /// </summary>
        public static void flush() { }
        /// <summary>
        /// Only printed here; the real call sends an activation request.
        /// </summary>
        public static void manualActivate() => J.Log("AppLog", "manualActivate");
        public static void setAutoActiveState(bool isAutoActive) => autoActive = isAutoActive;
        public static bool getAutoActiveState() => autoActive;
        public static void setUserUniqueID(string id) => userUniqueId = id;
        public static string getUserUniqueID() => userUniqueId;
        public static void setCustomNetParams(string key, string value) => customNetParams[key] = value;
        public static void setHeaderInfo(java.util.HashMap custom) { }
        public static void setAbSrvVersion(string version) { }

        /// <summary>
        /// The AB config is a fixed one-key object built from the device setting, where the real
        /// AppLog fetches its config from its server.
        /// </summary>
        public static JSONObject getAbConfig() => new("{\"airdrop\":{\"val\":\"" + Group + "\",\"vid\":\"" + Vid + "\"}}");
        public static JSONObject getAbConfig(string key, JSONObject defaultValue) =>
            getAbConfig().node[key] is JsonObject o ? new JSONObject(o.ToJsonString()) : defaultValue;
        public static string getAbConfigVersion() => Vid;

        public static string getDid() => J.Env("GAME_DEVICE_ID", "1000000000000000001");
        /// <summary>
        /// Unlike the device id, these ids are fixed values in this stub; the real AppLog gets them
        /// from the device and its registration.
        /// </summary>
        public static string getIid() => "2000000000000000001";
        public static string getSsid() => "00000000-0000-4000-8000-000000000001";
        public static string getUdid() => "860000000000001";
        public static string getOpenUdid() => "0000000000000001";
        public static string getClientUdid() => "00000000-0000-4000-8000-000000000002";

        public static string appendNetParams(string url, bool isApi, AndroidJavaProxy appParam)
        {
            var ps = new Dictionary<object, object> { ["device_id"] = getDid(), ["iid"] = getIid() };
            foreach (var p in customNetParams) ps[p.Key] = p.Value;
            if (appParam?.Invoke("getExtraParams", new object[0])?.obj is java.util.HashMap extra)
                foreach (var p in extra.map) ps[p.Key] = p.Value;
            return url + (url.Contains('?') ? "&" : "?") + string.Join("&", ps.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value + "")));
        }
    }

    internal class GameReportHelper
    {
        private static void Report(string name, params object[] args) => J.Log("GameReportHelper", name + "(" + string.Join(", ", args.Select(a => a is bool b ? (b ? "true" : "false") : a)) + ")");

        public static void onEventRegister(string method, bool isSuccess) => Report("onEventRegister", method, isSuccess);
        public static void onEventLogin(string method, bool isSuccess) => Report("onEventLogin", method, isSuccess);
        public static void onEventPurchase(string contentType, string contentName, string contentId, int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount) =>
            Report("onEventPurchase", contentType, contentName, contentId, contentNumber, paymentChannel, currency, isSuccess, currencyAmount);
        public static void onEventAccessAccount(string accountType, bool isSuccess) => Report("onEventAccessAccount", accountType, isSuccess);
        public static void onEventQuest(string questId, string questType, string questName, int questNo, bool isSuccess, string description) =>
            Report("onEventQuest", questId, questType, questName, questNo, isSuccess, description);
        public static void onEventUpdateLevel(int level) => Report("onEventUpdateLevel", level);
        public static void onEventCreateGameRole(string gameRoleId) => Report("onEventCreateGameRole", gameRoleId);
        public static void onEventCheckOut(string contentType, string contentName, string contentId, int contentNumber, bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess, int currencyAmount) =>
            Report("onEventCheckOut", contentType, contentName, contentId, contentNumber, isVirtualCurrency, virtualCurrency, currency, isSuccess, currencyAmount);
        public static void onEventAddToFavorite(string contentType, string contentName, string contentId, int contentNumber, bool isSuccess) =>
            Report("onEventAddToFavorite", contentType, contentName, contentId, contentNumber, isSuccess);
        public static void onEventAccessPaymentChannel(string paymentChannel, bool isSuccess) => Report("onEventAccessPaymentChannel", paymentChannel, isSuccess);
        public static void onEventAddCart(string contentType, string contentName, string contentId, int contentNumber, bool isSuccess) =>
            Report("onEventAddCart", contentType, contentName, contentId, contentNumber, isSuccess);
        public static void onEventViewContent(string contentType, string contentName, string contentId) => Report("onEventViewContent", contentType, contentName, contentId);
    }
}
