using System.Collections.Generic;

class RequestData2
{
    public RequestData2()
    {Fields = new Dictionary<string, object>();    }

    internal NotificationCode Request;
    internal Dictionary<string, object> Fields;
}
