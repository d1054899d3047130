using UnityEngine;
using DateTime = System.DateTime;
using System;

/// <summary>
/// Values follow declaration order, so Unknown is zero and the default.
/// </summary>
public enum NotificationType
{
    Unknown,
    DailyComeBack,   // daily notification
    SpecialOffersSales,   // special offers & sales
    DailyFreeDiamondsAds
}
