// Stand-in for the local-notification plug-in: keeps the list of scheduled notifications as a device would, and prints
// each one scheduled (its delay and text) and each one cancelled.
using System;
using System.Collections.Generic;

public class Notification
{
    public string Text;

    public Notification(string smallIconOrChannelId, string title, string text)
    {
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
        Console.WriteLine("[Notification] in " + delaySeconds + " s: " + notification.Text);
    }

    public static void CancelAll()
    {
        foreach (Scheduled s in Pending) Console.WriteLine("[Notification] cancelled: " + s.Notification.Text);
        Pending.Clear();
    }
}
