// Stand-in for the phone's local notifications plug-in, not the plug-in itself: it prints what is
// set or cancelled.
using System;
using UnityEngine;

public static class LocalNotification
{
	public static void CancelNotification(int id)
	{
		Console.WriteLine("Notification " + id + " cancelled");
	}

	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		Console.WriteLine("Notification " + id + " in " + delay + " s: " + title + ": " + message);
	}

	public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		Console.WriteLine("Notification " + id + " in " + delay + " s, every " + timeout + " s: " + title + ": " + message);
	}
}
