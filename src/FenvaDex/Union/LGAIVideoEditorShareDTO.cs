/*
 * Builds the Java video-editor share DTO by writing its fields. The constructor creates it and
 * stores the current activity, and the setters fill named Java fields. GetAndroidJavaObject then
 * hands that same live object to whatever sends the share.
 */
using UnityEngine;
using System;

namespace FenvaDex.Union
{
    public class LGAIVideoEditorShareDTO
    {
        private AndroidJavaObject editShareDTO;

        public LGAIVideoEditorShareDTO()
        {
            editShareDTO = new AndroidJavaObject("com.ss.union.sdk.videoshare.dto.LGAIVideoEditorShareDTO");
            if (editShareDTO != null)
            {
                editShareDTO.Set("activity", LightGameSDK.GetActivity());
            }
        }

        public void SetInputVideoPath(String inputVideoPath)
        {
            editShareDTO.Set("inputVideoPath", inputVideoPath);
        }


        public void SetDyShareAfterEditoredVideo(Boolean share)
        {
            editShareDTO.Set("dyShareAfterEditedVideo", share);
        }

        public void SetBackClass(string backClassPath)
        {
            editShareDTO.Set("backClassName", backClassPath);
        }

        /// <summary>
        /// dyMicroAPPInfo must be non-null, because its Java object is stored by reference. Later
        /// setter calls on that info object therefore still show through here.
        /// </summary>
        public void SetDyMicroAPPInfo(LGDouyinShareDTO.DyMicroAPPInfo dyMicroAPPInfo)
        {
            editShareDTO.Set("dyMicroAppInfo", dyMicroAPPInfo.GetAndroidJavaObject());
        }

        public AndroidJavaObject GetAndroidJavaObject()
        {
            return editShareDTO;
        }
    }
}
