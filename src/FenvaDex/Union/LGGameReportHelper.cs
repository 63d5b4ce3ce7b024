/*
 * Forwards game analytics events to the static Java methods of
 * com.fenvadex.applog.GameReportHelper. These events cover registration, login, purchases,
 * checkout, quests, level changes, carts and content views. Each C# method calls the Java static
 * method of the same name once, with its arguments in the same order. The calls go through a
 * single Java object of that class, created by the static field initializer.
 */
namespace FenvaDex.Union
{
    using UnityEngine;

    public sealed class LGGameReportHelper
    {
        /// <summary>
        /// Created once, the first time the class is used. CallStatic on an AndroidJavaObject
        /// invokes a static method of that object's Java class, so every report shares this one
        /// handle.
        /// </summary>
        private static AndroidJavaObject instance = new AndroidJavaObject("com.fenvadex.applog.GameReportHelper");

        public static void OnEventRegister(string method, bool isSuccess)
        {
            // Unity builds the JNI signature from the C# argument types, so each string, bool and
            // int here must match the Java parameter types and order, or the method lookup fails.
            instance.CallStatic("onEventRegister", method, isSuccess);
        }

        public static void OnEventLogin(string method, bool isSuccess)
        {
            instance.CallStatic("onEventLogin", method, isSuccess);
        }

        public static void OnEventPurchase(string contentType, string contentName, string contentId, int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount)
        {
            // Eight arguments in Java order, with contentNumber and currencyAmount passed as Java
            // int and isSuccess as boolean. Swapping two string arguments would still find the
            // method but would report the wrong fields.
            instance.CallStatic("onEventPurchase", contentType, contentName, contentId, contentNumber, paymentChannel, currency, isSuccess, currencyAmount);
        }

        public static void OnEventAccessAccount(string accountType, bool isSuccess)
        {
            instance.CallStatic("onEventAccessAccount", accountType, isSuccess);
        }

        public static void OnEventQuest(string questId, string questType, string questName, int questNo, bool isSuccess, string description)
        {
            instance.CallStatic("onEventQuest", questId, questType, questName, questNo, isSuccess, description);
        }

        public static void OnEventUpdateLevel(int level)
        {
            instance.CallStatic("onEventUpdateLevel", level);
        }

        public static void OnEventCreateGameRole(string gameRoleId)
        {
            instance.CallStatic("onEventCreateGameRole", gameRoleId);
        }

        public static void OnEventCheckOut(string contentType, string contentName, string contentId, int contentNumber, bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess, int currencyAmount)
        {
            // Same rule with nine arguments: isVirtualCurrency comes before the virtualCurrency
            // and currency strings.
            instance.CallStatic("onEventCheckOut", contentType, contentName, contentId, contentNumber, isVirtualCurrency, virtualCurrency, currency, isSuccess, currencyAmount);
        }

        public static void OnEventAddToFavorite(string contentType, string contentName, string contentId, int contentNumber, bool isSuccess)
        {
            instance.CallStatic("onEventAddToFavorite", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        public static void OnEventAccessPaymentChannel(string paymentChannel, bool isSuccess)
        {
            instance.CallStatic("onEventAccessPaymentChannel", paymentChannel, isSuccess);
        }

        public static void OnEventAddCart(string contentType, string contentName, string contentId, int contentNumber, bool isSuccess)
        {
            instance.CallStatic("onEventAddCart", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        public static void OnEventViewContent(string contentType, string contentName, string contentId)
        {
            instance.CallStatic("onEventViewContent", contentType, contentName, contentId);
        }
    }
}
