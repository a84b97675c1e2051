using UnityEngine;
using System.Collections.Generic;

// Hands the controls' named notifications to the scripts that observe that name, as a Unity message.
public class NotificationCenter
{
	private static NotificationCenter defaultCenter = new NotificationCenter();
	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter()
	{
		return defaultCenter;
	}

	public void AddObserver(Component observer, string name)
	{
		if (!observers.ContainsKey(name))
		{
			observers[name] = new List<Component>();
		}
		// No duplicate check: an observer added twice gets each notification twice.
		observers[name].Add(observer);
	}

	public void PostNotification(Component sender, string name)
	{
		// A name nobody observes is dropped silently.
		if (observers.ContainsKey(name))
		{
			foreach (Component observer in observers[name])
			{
				// Goes to every script on the observer's GameObject.
				observer.gameObject.SendMessage(name, sender);
			}
		}
	}
}
