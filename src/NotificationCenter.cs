using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Message hub of the scripts. An observer registers under a name, once however often it asks,
/// and each post sends a Notification to every observer of that name with SendMessage. The center
/// lives on an object of the scene, so a new scene starts with a new center and no observers.
/// </summary>
public class NotificationCenter : MonoBehaviour
{
    private static NotificationCenter defaultCenter;
    private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter()
    {
        if (defaultCenter == null)
        {
            GameObject notificationObject = new GameObject("Default Notification Center");
            defaultCenter = notificationObject.AddComponent<NotificationCenter>();
        }
        return defaultCenter;
    }

    public void AddObserver(Component observer, string name)
    {
        if (!notifications.ContainsKey(name))
        {
            notifications[name] = new List<Component>();
        }
        if (!notifications[name].Contains(observer))
        {
            notifications[name].Add(observer);
        }
    }

    public void PostNotification(Component aSender, string aName)
    {
        PostNotification(new Notification(aSender, aName));
    }

    public void PostNotification(Component aSender, string aName, object aData)
    {
        PostNotification(new Notification(aSender, aName, aData));
    }

    /// <summary>
    /// A handler that takes a Notification gets it, and one that takes nothing is called without
    /// it. A name with no observer does nothing.
    /// </summary>
    private void PostNotification(Notification aNotification)
    {
        List<Component> observers;
        if (notifications.TryGetValue(aNotification.name, out observers))
        {
            foreach (Component observer in observers)
            {
                observer.SendMessage(aNotification.name, aNotification);
            }
        }
    }
}
