/*
 * Offers the rewarded express ad calls, including showing by scene, without storing the Java
 * object given to the constructor. Its methods change no state, and Dispose releases nothing.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LGExpressRewardAd:IDisposable
    {
        internal LGExpressRewardAd(AndroidJavaObject rewardVideoAdObj)
        {

        }

        public void ShowExpressRewardAd()
        {

        }

        public void ShowExpressRewardAdWithScene(LGBURitSceneType type,string scene)
        {

        }

        public void SetInteractionCallback(ILGRewardAdInteractionCallback interactionCallback)
        {

        }

        public void SetDownloadCallback(ILGAppDownloadCallback downloadCallback)
        {

        }

        public LGAdInteractionType GetInteractionType()
        {

            // Always UNKNOWN, whatever ad object was supplied.
            return LGAdInteractionType.UNKNOWN;
        }

        public void Dispose()
        {

        }
    }
}
