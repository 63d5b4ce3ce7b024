/*
 * Creates the Java full-screen video request, logs it and stores the current activity as its
 * context for the inherited setters.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    
    public sealed class LGFullScreenVideoAdDTO : LGBaseConfigAdDTO
    {
        /// <summary>
        /// Not applied automatically; pass them to SetExpectedImageSize if wanted.
        /// </summary>
        public const int DEFAULT_EXPECTED_IMAGE_WIDTH = 1080;
        public const int DEFAULT_EXPECTED_IMAGE_HEIGHT = 1920;
        
        public LGFullScreenVideoAdDTO()
        {
            JavaObject = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGFullScreenVideoAdDTO");
            Debug.Log("LGFullScreenVideoAdDTO" + JavaObject);
            if (JavaObject != null)
            {
                JavaObject.Set("context", LightGameSDK.GetActivity());
            }
        }
    }
}
