/*
 * Maps AdSlotType values to the integer codes sent to Android, e.g. AdSlotType.Banner.ToAndroid()
 * gives 1.
 */
using FenvaDex.Union;
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 供Android使用
    /// </summary>
    static class AdSlotTypeAndroid
    {
        public static int ToAndroid(this AdSlotType type)
        {
            switch (type)
            {
                case AdSlotType.Banner: return 1;
                case AdSlotType.InteractionAd: return 2;
                // Every other slot type throws, so no unmapped value reaches Android as a guessed
                // code.
                default:
                    throw new NotSupportedException(string.Format("Unknown AdSlotType: {0}", type));
            }
        }
    }
}
