/*
 * Turns Java result objects from native callbacks into C# result classes. A shared base holds the
 * error code and message, and each derived class adds its own fields. Each derived ParseAndroidObj
 * hides the base method and calls it explicitly, so a call through a base-typed reference fills
 * only Errno and ErrMsg.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 智能剪辑视频分享结果
    /// </summary>
    public sealed class LGAIVideoEditorShareResult : LGSDKBaseResult
    {
        /// <summary>
        /// ai剪辑后视频的本地路径
        /// </summary>
        public String AiEditedVideoPath { get; set; }

        /// <summary>
        /// 是否取消分享到抖音
        /// </summary>
        public bool StayInDouYin { get; set; }
        
        /// <summary>
        /// Checks for null before the base parse; a null object leaves every property at its
        /// default (null path, false, 0, null message).
        /// </summary>
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            if (androidJavaObject == null)
            {
                return;
            }
            base.ParseAndroidObj(androidJavaObject);
            AiEditedVideoPath = androidJavaObject.Get<String>("aiEditedVideoPath");
            StayInDouYin = androidJavaObject.Get<Boolean>("stayInDouYin");
        }
    }
    
    /// <summary>
    /// 抖音分享结果
    /// </summary>
    public sealed class LGDouYinShareResult : LGSDKBaseResult
    {
        /// <summary>
        /// 抖音分享取消/失败 stayInDouYin = true 是【取消】；=false 是【失败】同一个回调下用分享结果区分 
        /// </summary>
        public bool StayInDouYin { get; set; }
        
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            // The base parse runs before the null check because the base method returns early on
            // null itself, giving the same outcome as checking first.
            base.ParseAndroidObj(androidJavaObject);
            if (androidJavaObject == null)
            {
                return;
            }
            StayInDouYin = androidJavaObject.Get<Boolean>("stayInDouYin");
        }
    }

    /// <summary>
    /// 录屏结果
    /// </summary>
    public sealed class LGScreenRecordResult : LGSDKBaseResult
    {
        /// <summary>
        /// 录制保存文件路径
        /// </summary>
        public string RecordFilePath { get; set; }
        
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            base.ParseAndroidObj(androidJavaObject);
            if (androidJavaObject == null)
            {
                return;
            }
            RecordFilePath = androidJavaObject.Get<string>("recordFilePath");
        }
    }
    
    /// <summary>
    /// 基础结果信息
    /// </summary>
    public class LGSDKBaseResult
    {       
        /// <summary>
        /// 错误码
        /// </summary>
        public int Errno { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg { get; set; }

        /// <summary>
        /// Not virtual, so the derived versions hide it rather than override it. Values come from
        /// the getter methods getErrNo and getErrMsg, not from fields.
        /// </summary>
        internal void ParseAndroidObj(AndroidJavaObject androidJavaObject)
        {
            if (androidJavaObject == null)
            {
                return;
            }
            Errno = androidJavaObject.Call<int>("getErrNo");
            ErrMsg = androidJavaObject.Call<string>("getErrMsg");
        }
    }
}
