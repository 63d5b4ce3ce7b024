/*
 * Assembles the Java short-video share request. The constructor creates it and stores the
 * activity; callers then add file paths, choose picture or video, and attach a back class and
 * mini-app info. GetDouyinDTO hands the live object on. DyMicroAPPInfo wraps a separate Java info
 * object, configured through Java setter methods rather than field writes.
 */
using UnityEngine;
using System;

namespace FenvaDex.Union
{
    /**
     * 抖音分享DTO
     */
    public sealed class LGDouyinShareDTO
    {
        private AndroidJavaObject shareDTO;
        public LGDouyinShareDTO()
        {
            shareDTO = new AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO");
            if (shareDTO != null)
            {
                shareDTO.Set("activity", LightGameSDK.GetActivity());
            }
        }
        
        /// <summary>
        /// Reads the share file directory from the Java class's static getShareFilePath method; the
        /// instance created here is used only to make that static call.
        /// </summary>
        public static string GetBaseDir() {
            AndroidJavaObject jc = new AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO");
            return jc.CallStatic<string>("getShareFilePath");
        }
            

        public void AddFilePath(string filePath) {
            if (shareDTO == null)
            {
                return;
            } 
            // Get returns a reference to the DTO's own Java list, so add changes it in place;
            // writing it back keeps the field on that same list.
            AndroidJavaObject fileList = shareDTO.Get<AndroidJavaObject>("pathList");
            // Java List.add returns a boolean, hence Call<bool>; its result is not used.
            fileList.Call<bool>("add", filePath);
            shareDTO.Set("pathList", fileList);
        }
            
        public void SetShareType(Type type) {
            if (shareDTO == null)
            {
                return;
            }
            AndroidJavaClass javaClass = new AndroidJavaClass("com.ss.union.sdk.videoshare.dto.LGDouYinShareDTO$Type");
            // Starts from the VIDEO constant, so any value other than Type.PICTURE sends VIDEO.
            AndroidJavaObject javaType = javaClass.GetStatic<AndroidJavaObject>("VIDEO");
            if (type == Type.PICTURE) {
                javaType = javaClass.GetStatic<AndroidJavaObject>("PICTURE");
            }
            shareDTO.Set("type", javaType);
        }

        public void SetBackClass(String backClassPath)
        {
            shareDTO.Set("backClassName", backClassPath);
        }

        public void SetDyMicroAPPInfo(DyMicroAPPInfo dyMicroAPPInfo)
        {
            // dyMicroAPPInfo must be non-null, since its Java object is read directly and stored
            // by reference.
            shareDTO.Set("dyMicroAppInfo", dyMicroAPPInfo.GetAndroidJavaObject());
        }

        internal AndroidJavaObject GetDouyinDTO() {
            return shareDTO;
        }

        public enum Type
        {
            PICTURE = 0,
            VIDEO = 1
        }

        /// <summary>
        /// Each setter calls a Java method on the wrapped info object and returns silently if that
        /// object is null.
        /// </summary>
        public class DyMicroAPPInfo
        {
            private AndroidJavaObject dyMicroAPPInfo;

            public DyMicroAPPInfo()
            {
                dyMicroAPPInfo = new AndroidJavaObject("com.fenvadex.sdk.open.aweme.base.TikTokMicroAppInfo");
            }
            public void SetAppTitle(String title)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppTitle", title);
            }

            public void SetDescription(String description)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setDescription", description);
            }

            public void SetAppId(String appId)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppId", appId);
            }

            public void SetAppUrl(String appUrl)
            {
                if (dyMicroAPPInfo == null)
                {
                    return;
                }
                dyMicroAPPInfo.Call("setAppUrl", appUrl);
            }

            internal AndroidJavaObject GetAndroidJavaObject()
            {
                return dyMicroAPPInfo;
            }
        }
    }
}
