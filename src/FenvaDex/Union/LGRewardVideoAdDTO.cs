/*
 * Creates the Java rewarded video request with the current activity as its context and adds
 * setters for the reward and user fields. Like the inherited setters, each returns without effect
 * when JavaObject is null.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{

    public sealed class LGRewardVideoAdDTO: LGBaseConfigAdDTO
    {
        public LGRewardVideoAdDTO()
        {
            JavaObject = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGRewardVideoAdDTO");

            if (JavaObject != null)
            {
                JavaObject.Set("context", LightGameSDK.GetActivity());
            }
        }

        public void SetUserID(String userID)
        {
            if (JavaObject == null)
            {
                return;
            }

            JavaObject.Set("userID",userID);
        }

        public void SetRewardName(String rewardName)
        {
            if (JavaObject == null)
            {
                return;
            }

            JavaObject.Set("rewardName",rewardName);
        }

        /// <summary>
        /// Written to the Java int field unchanged; zero or negative amounts are not rejected here.
        /// </summary>
        public void SetRewardAmount(int rewardAmount)
        {
            if (JavaObject == null)
            {
                return;
            }

            JavaObject.Set("rewardAmount",rewardAmount);
        }

        public void SetExtra(String extra)
        {
            if (JavaObject == null)
            {
                return;
            }

            JavaObject.Set("extra",extra);
        }
    }
}
