using System.Collections.Generic;
using UnityEngine;
using UTNotifications;
using System;
using SA.Common.Pattern;

public class LocalNotificationUtils : MonoBehaviour {

    private static string PUSH_PERMISSION = "pushPermissionAsked";

    private Dictionary<DiggerNotificationType, string> notificationDescID = new Dictionary<DiggerNotificationType, string>() {
        {DiggerNotificationType.DailyComeBack, "notification_DailyComeBack"},
        {DiggerNotificationType.DailyFreeDiamondsAds, "notification_DailyFreeDiamondsAds"},
        {DiggerNotificationType.SpecialOffersSales, "notification_SpecialOffersSales"}
    };

    private static LocalNotificationUtils _localNotifyMgr;

    private Dictionary<DiggerNotificationType, LocalNotifyCheckingDelegate> notificationDictionary =
        new Dictionary<DiggerNotificationType, LocalNotifyCheckingDelegate>();

    void Awake() {
        _localNotifyMgr = this;

        Manager manager = Manager.Instance;
        manager.OnNotificationClicked += checkNotifications;
        manager.Initialize(false);
        
        addAllNotifications();
    }

    public static LocalNotificationUtils get() {
        return _localNotifyMgr;
    }

    public void updateLocalNotification() {
        if (Game.get()==null || !Game.get().areNotificationEnabled) {
            get().cancelAllNotifications();
            return;
        }
        get().cancelAllNotifications();

        long nowTime = BelteRexV2.getTimeInMinutesAsInt();
        foreach (KeyValuePair<DiggerNotificationType,LocalNotifyCheckingDelegate> pair in notificationDictionary) {
            String key = "local_notification_" + pair.Key.ToString();
            cancelNotificationForID(key);

            long minutes = getTimeIfItIsNightTime(nowTime, pair.Value(nowTime));
            if (minutes <= 0) { continue; }

            int id = ((int) pair.Key);
            UTNotifications.Manager.Instance.ScheduleNotification((int) (minutes * 60),
                                                                    TORVOROLoc.Get("notification_title"),
                                                                    TORVOROLoc.Get(notificationDescID[pair.Key]),
                                                                    id);
            PlayerPrefs.SetInt(key, id);
            PlayerPrefs.SetString("local_notification_" + id, pair.Key.ToString());
            PlayerPrefs.Save();
            TORVOROBaseAbstract.d("Adding local notification for " + key);
        }
    }

    private void checkNotifications(ReceivedNotification notification) {
        if (notification == null) {
            get().cancelAllNotifications();
            return;
        }

        DiggerNotificationType notType = NotificationUtils.stringToNotificationType(PlayerPrefs.GetString("local_notification_" + notification.id, string.Empty));
        TORVOROBaseAbstract.i("Open via local notification with id: " + notType);

        TORVOROThread.onPostStart(Game.get(), 1500, delegate ()
        {
            NotificationUtils.handlePushType(notType);
        });
        get().cancelAllNotifications();
    }

    public void checkAvailableLocalNotifications() {
        if (Game.get() == null || !Game.get().areNotificationEnabled)
        {
            get().cancelAllNotifications();
            return;
        }
#if !UNITY_EDITOR && UNITY_ANDROID
        AndroidLocalPushController.get().checkIfPushLocalIsOpen();
#endif
    }

    public void cancelAllNotifications() {
        TORVOROBaseAbstract.d("Canceling all notifications...");
        UTNotifications.Manager.Instance.CancelAllNotifications();
        UTNotifications.Manager.Instance.HideAllNotifications();
    }

    public void updatePushNotificationsStatus() {
#if !UNITY_EDITOR && UNITY_ANDROID
        AndroidPushHandler.get().checkNotificationStatus();
#endif
    }

    public void registerForNotification() {
#if !UNITY_EDITOR && UNITY_ANDROID
        AndroidPushHandler.get().registerForNotifications();
#elif !UNITY_EDITOR && UNITY_IOS
        TORVOROBaseAbstract.i("Asking for iOS authorization....");
        NotificationServices.RegisterForNotifications(NotificationServices.NotificationType.Alert |
            NotificationServices.NotificationType.Badge |
            NotificationServices.NotificationType.Sound);
#endif
    }

    public static void askForPermission(AdsDelegateEndAds endDel) {
        int askedPermission = PlayerPrefs.GetInt(PUSH_PERMISSION, -1);
        if (askedPermission > 0) {
            TORVOROBaseAbstract.i("Already asked for permission - " + Game.get().areNotificationEnabled);
            endDel();
            return;
        }

        PlayerPrefs.SetInt(PUSH_PERMISSION, 20);
        PlayerPrefs.Save();
        Game.get().areNotificationEnabled = true;
        endDel();
    }

    /** 
     * Add All Notifications instance  
     **/
    private void addAllNotifications() {
        notificationDictionary.Add(DiggerNotificationType.DailyComeBack, calculateNotificationForDailyComeBack);
        notificationDictionary.Add(DiggerNotificationType.DailyFreeDiamondsAds, calculateNotificationForFreeRewards);
    }

    private void cancelNotificationForID(String newKey) {
        int id = PlayerPrefs.GetInt(newKey, -1);
        if (id != -1) {
            Singleton<UM_NotificationController>.Instance.CancelLocalNotification(id);
            PlayerPrefs.DeleteKey("local_notification_" + id);
        }
        PlayerPrefs.SetInt(newKey, -1);
        PlayerPrefs.Save();
    }

    public long getTimeIfItIsNightTime(long nowTime, long timeLeft) {
        if (timeLeft <= 0) { return timeLeft; }

        long minutes = timeLeft;
        long advanceTime = nowTime + minutes;
        DateTime dt = new DateTime(2010, 1, 1, 0, 0, 0);
        dt = dt.AddMinutes(advanceTime);
        int hour = dt.Hour;
        if (hour < 15) {
            minutes += ((15 - hour) * 60);
        }

        return minutes;
    }

    /** 
     * Calculate time to DailyComeBack 
     * @param timeNowInMinutes Time Now
     * @return compare time
     **/
    private long calculateNotificationForDailyComeBack(long timeNowInMinutes) {
        int lastPlayTime = PlayerPrefs.GetInt("time_LastGameOpen", BelteRexV2.getTimeInMinutesAsInt());
        long timeLeft = 1440 - (timeNowInMinutes - lastPlayTime);

        if (timeLeft <= 0) {
            TORVOROBaseAbstract.i("reward is currently available");
            return 0;
        }

        TORVOROBaseAbstract.d("Daily reward need: " + timeLeft + " minutes");
        return timeLeft;
    }

    /** 
     * Calculate time to Daily Ads Show 
     * @param timeNowInMinutes Time Now
     * @return compare time
     **/
    private long calculateNotificationForFreeRewards(long timeNowInMinutes) {
        if (AdvertiseUtils.canShowAdsFor(AdvertiseUtils.ADS_REWARDS_DAILY)) {
            TORVOROBaseAbstract.i("free rewards is currently available");
            return 0;
        }

        DateTime dt = new DateTime(2010, 1, 1, 0, 0, 0);
        dt = dt.AddMinutes(timeNowInMinutes);
        long timeLeft = (23 - dt.Hour) * 60; //need minutes
        timeLeft += 540; //9hr per day
        long deltaTime = timeLeft + 5;

        if (deltaTime <= 0) {
            TORVOROBaseAbstract.i("free hint is currently available");
            return 0;
        }

        TORVOROBaseAbstract.d("Daily reward need: " + deltaTime + " minutes");
        return deltaTime;
    }

    private long calcDebug(long timeNowInMinutes) {
        return 1;
    }
}
