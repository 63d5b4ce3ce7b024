/*
 * The user that the login, account switch and bind callbacks receive, read from the Java user
 * object's fields.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGUser
    {
        public string OpenId { get; set; }

        public string Token { get; set; }

        public string NickName { get; set; }

        /// <summary>
        /// 是否游客
        /// </summary>
        public bool IsVisitor { get; set; }

        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            if (androidJavaObject == null)
            {
                return;
            }
            OpenId = androidJavaObject.Get<string>("open_id");
            Token = androidJavaObject.Get<string>("token");
            NickName = androidJavaObject.Get<string>("nick_name");
            IsVisitor = androidJavaObject.Get<bool>("is_visitor");
        }
    }
}
