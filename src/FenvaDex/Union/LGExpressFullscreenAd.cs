/*
 * Presents a full-screen express ad interface without keeping the Java object passed in. Its show
 * and callback methods change nothing, and GetInteractionType always reports UNKNOWN.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    
    public sealed class LGExpressFullscreenAd 
    {
        internal LGExpressFullscreenAd(AndroidJavaObject javaObject)
        {

        }

        public void ShowExpressFullScreenAd()
        {

        }

        public void ShowExpressFullScreenAdWithScene(string scene)
        {
        
        }

        public void SetInteractionCallback(ILGFullScreenVideoAdInteractionCallback interactionCallback)
        {

        }

        public void SetDownloadCallback( ILGAppDownloadCallback downloadCallback)
        {

        }

        /// <summary>
        /// Constant result, independent of which ad was wrapped.
        /// </summary>
        public LGAdInteractionType GetInteractionType()
        {
            return LGAdInteractionType.UNKNOWN;
        }

        public void Dispose()
        {

        }
    }
}
