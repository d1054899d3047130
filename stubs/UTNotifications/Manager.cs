// Stand-in for UTNotifications.Manager and UTNotifications.ReceivedNotification (UTNotifications
// library; not rebuilt): keeps the list of scheduled local notifications and prints each one
// scheduled. clickNotification(id) is the host's way to act as the player opening one.
using System;
using System.Collections.Generic;

namespace UTNotifications
{
	public class ReceivedNotification
	{
		public readonly int id;
		public readonly string title;
		public readonly string text;

		public ReceivedNotification(int id, string title, string text)
		{
			this.id = id;
			this.title = title;
			this.text = text;
		}
	}

	public class ScheduledNotification
	{
		public int id;
		public int triggerInSeconds;
		public string title;
		public string text;
	}

	public class Manager
	{
		private static Manager instance;

		public event Action<ReceivedNotification> OnNotificationClicked;

		public readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

		public bool Initialized { get; private set; }

		public static Manager Instance
		{
			get {
				if (instance == null)
					instance = new Manager();
				return instance;
			}
		}

		public bool Initialize(bool willHandleReceivedNotifications)
		{
			Initialized = true;
			return true;
		}

		/// <summary>Replaces any notification already scheduled under the same id.</summary>
		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id)
		{
			CancelNotification(id);
			ScheduledNotification n = new ScheduledNotification();
			n.id = id;
			n.triggerInSeconds = triggerInSeconds;
			n.title = title;
			n.text = text;
			Scheduled.Add(n);
			Console.WriteLine("notification scheduled: id=" + id + " in=" + triggerInSeconds + "s title=" + title + " text=" + text);
		}

		public void CancelNotification(int id)
		{
			Scheduled.RemoveAll(n => n.id == id);
		}

		public void CancelAllNotifications()
		{
			Scheduled.Clear();
		}

		/// <summary>Nothing is shown on a desktop, so hiding leaves no notification scheduled either.</summary>
		public void HideAllNotifications()
		{
			Scheduled.Clear();
		}

		/// <summary>For the host: the player opens the notification with this id.</summary>
		public void clickNotification(int id)
		{
			string title = null;
			string text = null;
			foreach (ScheduledNotification n in Scheduled) {
				if (n.id == id) {
					title = n.title;
					text = n.text;
				}
			}
			if (OnNotificationClicked != null)
				OnNotificationClicked(new ReceivedNotification(id, title, text));
		}
	}
}
