// Stands in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAAccount): prints each call.
using System;
using System.Collections.Generic;
using System.Linq;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) => Console.WriteLine($"TalkingData: OnStart {appId} {channelId}");

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
        => Console.WriteLine($"TalkingData: OnEvent {actionId} {{{string.Join(", ", (parameters ?? new Dictionary<string, object>()).Select(kv => kv.Key + "=" + kv.Value))}}}");

    public static void OnEnd() => Console.WriteLine("TalkingData: OnEnd");

    // The phone's one device id (GAME_DEVICE_ID), as the analytics SDK reports it.
    public static string GetDeviceId() => Jvm.com.fenvadex.applog.AppLog.getDid();
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        Console.WriteLine($"TalkingData: SetAccount {accountId}");
        return new TDGAAccount();
    }
}
