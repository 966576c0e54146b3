/*
 * Schedules two Android local notifications for 19:30, the first at least 24 hours ahead and the
 * second 72 hours after it, after cancelling earlier ones and storing the new ids in
 * Configuration.
 */
using UnityEngine;
using System;
using Prime31;
public class LocalNotificationsOperations : MonoBehaviour
{
	public static LocalNotificationsOperations instance;
	
	private const int NUM_NOTIF = 2;
	
	void Awake()
	{
		// A later duplicate leaves the first instance in place and stays alive itself.
		if (instance)
		{
			print( "Only one instance of the LocalNotificationsOperations script in a scene is allowed" );
			return;
		}
		
		instance = this;
	}
	
	void localisationLoaded()
	{
		DateTime notifTime = DateTime.Now;
		notifTime = notifTime.AddHours(24);
		
		DateTime tomorrow = new DateTime(notifTime.Year, notifTime.Month, notifTime.Day, 19, 30, 0);
		// Example: at 20:00 on day D the base is D+1 20:00, past 19:30, so alerts land at D+2
		// 19:30 and D+5 19:30.
		if (notifTime.Hour > tomorrow.Hour || (notifTime.Hour == tomorrow.Hour && notifTime.Minute > tomorrow.Minute))
			tomorrow = tomorrow.AddDays(1);
		
		notifTime = notifTime.AddTicks(tomorrow.Ticks - notifTime.Ticks);
		
		int[] notifTimers = new int[NUM_NOTIF];
		
		// Delays are whole seconds from now, truncated by the int cast.
		notifTimers [0] = (int)notifTime.Subtract(System.DateTime.Now).TotalSeconds;
		notifTime = notifTime.AddHours(72);
		notifTimers [1] = (int)notifTime.Subtract(System.DateTime.Now).TotalSeconds;
		
		// Cancelling runs whether or not notifications are enabled, so old alerts are always
		// cleared first.
		EtceteraAndroid.cancelNotification(Configuration.currentNotifIdAndroid());
		
		for (int i = 0; i < NUM_NOTIF; i++)
			EtceteraAndroid.cancelNotification(Configuration.localNotifIdAndroid(i));
		
		if (Configuration.notifications())
		{
			int notifId = 0;
			
			for (int i = 0; i < NUM_NOTIF; i++)
			{
				notifId = EtceteraAndroid.scheduleNotification(notifTimers [i], Configuration.APP_NAME, Localizer.getString("notif1"),
				                                               Localizer.getString("notif1"), "scratchCard");
				Configuration.localNotifIdAndroid(i, notifId);
			}			
		}
		
	}
	
	public void enableNotifications(bool status)
	{
		if (status)
		{
			localisationLoaded();
		}
		else
		{
			EtceteraAndroid.cancelNotification(Configuration.currentNotifIdAndroid());
			for (int i = 0; i < NUM_NOTIF; i++)
				EtceteraAndroid.cancelNotification(Configuration.localNotifIdAndroid(i));
		}
	}
}
