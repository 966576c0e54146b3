using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest, IDisposable
{
	public void Dispose() { TimeZoneInfo.ClearCachedData(); }

	// DateTime.Now reads h:m (seconds as in UTC) through a local zone of the right offset
	static void at(int h, int m)
	{
		DateTime utc = DateTime.UtcNow;
		int off = ((h * 60 + m - utc.Hour * 60 - utc.Minute) % 1440 + 2160) % 1440 - 720;
		object data = typeof(TimeZoneInfo).GetField("s_cachedData", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		data.GetType().GetField("_localTimeZone", BindingFlags.NonPublic | BindingFlags.Instance)
			.SetValue(data, TimeZoneInfo.CreateCustomTimeZone("test", TimeSpan.FromMinutes(off), "test", "test"));
	}

	static void firstAt(DateTime first)
	{
		var n = EtceteraAndroid.notifications;
		Assert.Equal(2, n.Count);
		Assert.InRange((DateTime.Now.AddSeconds(n[0].secondsFromNow) - first).TotalSeconds, -2, 2);
		Assert.InRange(n[1].secondsFromNow - n[0].secondsFromNow, 72 * 3600 - 1, 72 * 3600);
	}

	static T box<T>() where T : Component
	{
		var box = (GameObject)UnityEngine.Object.Instantiate(Engine.loadPrefab("check", typeof(T)), new Vector3(0, 0, 0), Quaternion.identity);
		Engine.frame();
		return box.GetComponent<T>();
	}

	[Fact]
	public void notificationsOffCancelsOnSchedulesTwo()
	{
		CheckBoxNotification box = box<CheckBoxNotification>();
		Assert.Equal("Notifications", box.text.Text);
		Assert.True(box.check.activeSelf);
		tap(box.gameObject);
		Assert.False(Configuration.notifications());
		Assert.False(box.check.activeSelf);
		Assert.Empty(EtceteraAndroid.notifications);
		at(10, 0);
		tap(box.gameObject);
		Assert.True(box.check.activeSelf);
		firstAt(DateTime.Today.AddDays(1).AddHours(19.5));
		var n = EtceteraAndroid.notifications;
		Assert.Equal(new[] { n[0].id, n[1].id }, new[] { Configuration.localNotifIdAndroid(0), Configuration.localNotifIdAndroid(1) });
		Assert.Equal(Configuration.APP_NAME, n[0].title);
		Assert.Equal(Localizer.getString("notif1"), n[1].subtitle);
		Assert.Equal(2, SoundManager.instance.GetComponent<AudioSource>().played.Count);
	}

	[Fact]
	public void vibrationFlipsOnlyTheSetting()
	{
		var before = EtceteraAndroid.notifications.ToArray();
		CheckBoxVibration box = box<CheckBoxVibration>();
		Assert.True(box.check.activeSelf);
		tap(box.gameObject);
		Assert.False(Configuration.vibration());
		Assert.False(box.check.activeSelf);
		Assert.True(Configuration.notifications());
		Assert.Equal(before, EtceteraAndroid.notifications);
	}

	[Fact]
	public void justPast1930GoesToTheDayAfter()
	{
		at(19, 31);
		LocalNotificationsOperations.instance.enableNotifications(true);
		firstAt(DateTime.Today.AddDays(2).AddHours(19.5));
	}
}
