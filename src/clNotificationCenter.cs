using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Posting a notification calls the method of the same name on each observer registered for it,
/// passing a clNotification where the method takes one.
/// </summary>
public static class clNotificationCenter
{
    private static readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static void AddObserver(Component aObserver, string aName)
    {
        if (!observers.ContainsKey(aName))
            observers[aName] = new List<Component>();
        if (!observers[aName].Contains(aObserver))
            observers[aName].Add(aObserver);
    }

    public static void RemoveObserver(Component aObserver, string aName)
    {
        if (observers.ContainsKey(aName))
            observers[aName].Remove(aObserver);
    }

    public static void PostNotification(Component aSender, string aName)
    {
        PostNotification(aSender, aName, null);
    }

    public static void PostNotification(Component aSender, string aName, Hashtable aData)
    {
        if (!observers.ContainsKey(aName))
            return;
        // A copy, since an observer may remove itself while it is called. Destroyed observers are
        // dropped.
        observers[aName].RemoveAll(o => o == null);
        foreach (Component observer in observers[aName].ToArray())
        {
            MethodInfo method = observer.GetType().GetMethod(aName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                continue;
            object[] args = method.GetParameters().Length == 1 ? new object[] { new clNotification(aSender, aName, aData) } : null;
            method.Invoke(observer, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
