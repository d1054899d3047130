// Stand-in for UM_NotificationController (Stan's Assets Ultimate Mobile; not rebuilt): cancels a
// local notification by id. The device has one list of scheduled notifications, so this cancels the
// one UTNotifications.Manager scheduled under that id.
using SA.Common.Pattern;

public class UM_NotificationController : Singleton<UM_NotificationController>
{
	public void CancelLocalNotification(int id)
	{
		UTNotifications.Manager.Instance.CancelNotification(id);
	}
}
