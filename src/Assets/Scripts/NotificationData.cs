/*
 * Pairs a notification request code with a field dictionary that the constructor creates empty.
 */
using System.Collections.Generic;

class NotificationData
{
    public NotificationData()
    {Fields = new Dictionary<string, object>();    }

    internal NotificationCode Request;
    internal Dictionary<string, object> Fields;
}
