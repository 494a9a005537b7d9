/*
 * Cancels the daily reminders on start and keeps this object across scene loads. On quit it
 * schedules two daily repeating reminders: one at 13:00 and one six hours later. While the app is
 * paused it schedules a single reminder with delay 100, and cancels it on resume.
 */
using UnityEngine;

public class NotificationManager : MonoBehaviour 
{
	void Start () 
	{
		LocalNotification.CancelNotification(1);
		LocalNotification.CancelNotification(2);
		DontDestroyOnLoad(gameObject);
	}
	
	void OnApplicationQuit()
	{
		LocalNotification.CancelNotification (3);
		
		System.DateTime now = System.DateTime.Now;
		int secondsSinceMidnight = now.Hour * 3600 + now.Minute * 60 + now.Second;
		
		int timeDelay1 = 46800/*13:00*/-secondsSinceMidnight;
		// Once 13:00 has passed, the first reminder moves to the next day; for example, at 15:00
		// (54000 s) the delay is 32400 + 46800 = 79200 seconds.
		if(secondsSinceMidnight>=46800)
		{
			timeDelay1 = (86400-secondsSinceMidnight) + 46800; 
		}
		int timeDelay2 = timeDelay1 + 21600; 
		
		LocalNotification.SendRepeatingNotification (1, timeDelay1, 24 * 3600, "Barley-break", "Не забывай хорошее приложение! Сыграй игру!", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon");
		LocalNotification.SendRepeatingNotification (2, timeDelay2, 24 * 3600, "Barley-break", "Не забывай хорошее приложение! Сыграй игру!", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon");
		
	}
	
	void OnApplicationPause(bool state)
	{
		if(state)
			LocalNotification.SendNotification (3, 100, "Barley-break", "Попробуй еще разок!", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon");
		else
			LocalNotification.CancelNotification (3);
	}
}
