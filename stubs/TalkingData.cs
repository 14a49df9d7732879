// Stand-in for the TalkingData analytics SDK: each call prints the event it would report.
using System;
using UnityEngine;

public enum AccountType
{
    ANONYMOUS,
    REGISTERED
}

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) => Debug.Log("TalkingData start: " + appId + " " + channelId);
    /// <summary>
    /// Gives the computer's name, where the SDK gives its own device id.
    /// </summary>
    public static string GetDeviceId() => Environment.MachineName;
}

public class TDGAAccount
{
    readonly string accountId;

    TDGAAccount(string accountId)
    {
        this.accountId = accountId;
    }

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TalkingData account: " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetAccountType(AccountType type) => Debug.Log("TalkingData account type: " + accountId + " " + type);
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
        => Debug.Log("TalkingData charge request: " + string.Join(" ", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType));

    public static void OnChargeSuccess(string orderId) => Debug.Log("TalkingData charge success: " + orderId);
}
