/*
 * Wraps a Java express ad handle. Only GetInteractionType reaches Java and returns its raw int;
 * the listener, show and dispose methods leave the handle untouched.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    
    public sealed class LGExpressAd : IDisposable
    {
        public AndroidJavaObject javaObject;

        /// <summary>
        /// Public and not set here; callers assign and read it.
        /// </summary>
        public int index;
        
        internal LGExpressAd(AndroidJavaObject expressAd)
        {
            javaObject = expressAd;
        }
        
        public AndroidJavaObject handle
        {
            get => javaObject;
        }

        public int GetInteractionType()
        {
            // Needs a non-null javaObject, as the constructor accepts whatever it is given.
            return javaObject.Call<int>("getInteractionType");
        }

        public void SetExpressInteractionListener(ILGExpressAdInteractionListener listener)
        {
        
        }

        public void SetDownloadListener(ILGAppDownloadCallback listener)
        {
        
        }
        

        public void SetNotAllowSdkCountdown()
        {
        }

        public void ShowExpressAd(float x,float y)
        {
          
        }

        public void Dispose()
        {
            
        }
    }
}
