/*
 * Lets components subscribe to currency and UI events by sharing Action fields. Each field starts
 * as an empty lambda, so invoking it with no subscribers does not throw.
 */
using System.Numerics;
using System;

public class EventCenter
{
    /// <summary>
    /// The "1" variants receive the amount the value had before the change.
    /// </summary>
    public Action<BigInteger> coinsUpdateEvent1 = (before)=> { };
    public Action coinsUpdateEvent = () => { };

    public Action<int> gemsUpdateEvent1 = (before) => { };
    public Action gemsUpdateEvent = () => { };

    #region UI事件

    public Action<int> unlockNewHeroEvent = (lv) => { };
    public Action rankPulledEvent = () => { };
    public Action rankUpdatedEvent = () => { };
    public Action updateRedDotEvent = () => { };

    public Action shopADCDOverEvent = () => { };
    public Action shopADCDBeginEvent = () => { };

    public Action pulledRankEvent = () => { };
    #endregion
}
