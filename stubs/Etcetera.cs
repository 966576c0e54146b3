// Stands in for the Etcetera plug-in (Android): review prompt, local notifications, native share and the device id; records what was asked.
using System;
using System.Collections.Generic;

public static class EtceteraAndroid
{
	public record ReviewPrompt(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message);
	public record Notification(int id, int secondsFromNow, string title, string subtitle, string tickerText, string extraData);

	public static readonly List<ReviewPrompt> reviewPrompts = new List<ReviewPrompt>();
	public static readonly List<Notification> notifications = new List<Notification>();
	static int lastId;

	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool _)
	{
		reviewPrompts.Add(new ReviewPrompt(launchesUntilPrompt, hoursUntilFirstPrompt, hoursBetweenPrompts, title, message));
	}

	public static int scheduleNotification(int secondsFromNow, string title, string subtitle, string tickerText, string extraData)
	{
		notifications.Add(new Notification(++lastId, secondsFromNow, title, subtitle, tickerText, extraData));
		return lastId;
	}

	public static void cancelNotification(int id) { notifications.RemoveAll(n => n.id == id); }

	public static void reset() { reviewPrompts.Clear(); notifications.Clear(); }
}

public static class NativeShareAndroid
{
	public record Share(string imagePath, string subject, string text);

	public static readonly List<Share> shares = new List<Share>();

	public static void ShareText(string subject, string text) { shares.Add(new Share(null, subject, text)); }
	public static void ShareImageAndText(string imagePath, string subject, string text) { shares.Add(new Share(imagePath, subject, text)); }

	public static void reset() { shares.Clear(); }
}

public static class OpenUdidAndroid
{
	/// <summary>
	/// A new random id is made once per process run, so it changes between runs, unlike the
	/// OpenUDID this stands in for, which is meant to stay the same for the device.
	/// </summary>
	static readonly string udid = Guid.NewGuid().ToString("N");
	public static string getOpenUDID() { return udid; }
}
