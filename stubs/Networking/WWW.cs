// Stand-in for UnityEngine.WWW's URL escaping (form-style: spaces as "+").
using System.Web;

namespace UnityEngine
{
    public class WWW
    {
        public static string EscapeURL(string s) => HttpUtility.UrlEncode(s);
        public static string UnEscapeURL(string s) => HttpUtility.UrlDecode(s);
    }
}
