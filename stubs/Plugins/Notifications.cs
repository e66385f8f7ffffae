// Stand-in for the local-notification plug-in: keeps the list of scheduled notifications as a device would.
using System.Collections.Generic;

public class Notification
{
    public string Channel;
    public string Title;
    public string Text;

    public Notification(string smallIconOrChannelId, string title, string text)
    {
        Channel = smallIconOrChannelId;
        Title = title;
        Text = text;
    }
}

public static class NotificationManager
{
    public class Scheduled
    {
        public int Id;
        public Notification Notification;
        public long DelaySeconds;
    }

    public static readonly List<Scheduled> Pending = new List<Scheduled>();

    public static void ShowNotification(int id, Notification notification, long delaySeconds)
    {
        Pending.RemoveAll(s => s.Id == id);
        Pending.Add(new Scheduled { Id = id, Notification = notification, DelaySeconds = delaySeconds });
    }

    public static void CancelAll()
    {
        Pending.Clear();
    }
}
