using System.Collections;

/// <summary>
/// What an observer receives: who posted, the notification's name and its optional data.
/// </summary>
public class clNotification
{
    public object sender;
    public string name;
    public Hashtable data;

    public clNotification(object aSender, string aName, Hashtable aData)
    {
        sender = aSender;
        name = aName;
        data = aData;
    }
}
