/*
 * Creates the Java native banner request and stores the current activity as its context, after
 * which the inherited setters write to it.
 */
using UnityEngine;

namespace FenvaDex.Union
{
   

    
    public sealed class LGNativeBannerAdDTO : LGBaseConfigAdDTO
    {
        public LGNativeBannerAdDTO()
        {
            JavaObject = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGNativeBannerAdDTO");
            if (JavaObject != null)
            {
                JavaObject.Set("context", LightGameSDK.GetActivity());
            }
        }
    }
}
