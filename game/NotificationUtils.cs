/*
 * Maps push-type names to DiggerNotificationType values, dispatches a received type, and reads the
 * saved push token. handlePushType does nothing while notifications are off or no Game instance
 * exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NotificationUtils {
    private static Dictionary<string, DiggerNotificationType> pushTypesAvailable = new Dictionary<string, DiggerNotificationType>() {
        {"DailyComeBack", DiggerNotificationType.DailyComeBack},
        {"SpecialOffersSales", DiggerNotificationType.SpecialOffersSales},
        {"DailyFreeDiamondsAds", DiggerNotificationType.DailyFreeDiamondsAds}
    };

    /// <summary>
    /// Uses a linear scan with an exact, case-sensitive match, so "dailycomeback", null or any
    /// unlisted name gives Unknown.
    /// </summary>
    public static DiggerNotificationType stringToNotificationType(String name) {
        foreach (String n in pushTypesAvailable.Keys) {
            if (n == name) {
                return pushTypesAvailable[n];
            }
        }
        return DiggerNotificationType.Unknown;
    }

    public static void handlePushType(DiggerNotificationType pushType) {
        if (Game.get()==null || !Game.get().areNotificationEnabled) { return; }

        if (pushType == DiggerNotificationType.Unknown) {
            return;
        }
        switch (pushType) {
            case DiggerNotificationType.DailyComeBack:
                break;
            case DiggerNotificationType.SpecialOffersSales:
                break;
            case DiggerNotificationType.DailyFreeDiamondsAds:
                break;
        }
    }

    /// <summary>
    /// Returns "N/A" when no token has been saved under that key.
    /// </summary>
    public static string getPushID() {
        return PlayerPrefs.GetString("firebase_token", "N/A");
    }

    /// <summary>
    /// A null name and a missing key both give an empty string rather than throwing.
    /// </summary>
    private static string getIfExist(String name, Dictionary<string, string> data) {
        if (name == null) { return string.Empty; }
        if (data.ContainsKey(name)) {
            return data[name];
        }
        return string.Empty;
    }
}
