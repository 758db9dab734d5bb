/*
 * Gathers request parameters into a Unity WWWForm used as a POST body, and into a dictionary used
 * to build a query string or a NameValueCollection. The dictionary keeps only the first value
 * given for each key. The string overload of AddField still adds repeated keys to the form, while
 * the int overload skips them in both places. No escaping is applied to keys or values here.
 */
using System.Collections.Generic;


partial class RequestForm
{
    
    private UnityEngine.WWWForm m_form;
    private Dictionary<string, string> m_escapedUrlParams;

    public RequestForm()
    {
        m_form = new UnityEngine.WWWForm();
        m_escapedUrlParams = new Dictionary<string, string>();
    }

    internal bool HasField(string str)
    {
        return m_escapedUrlParams.ContainsKey(str);
    }

    internal void AddField(string Key, string Val)
    {
        if (!m_escapedUrlParams.ContainsKey(Key))
        {
            m_escapedUrlParams.Add(Key, Val);
        }

        m_form.AddField(Key, Val);
    }

    internal string BuildQueryString()
    {
        // Builds key=value pairs joined by &, for example a=1 and b=2 give "?a=1&b=2". With no
        // fields the result is "?". Pair order follows dictionary enumeration.
        string val = "?";
        int counter = 0;
        foreach (var param in m_escapedUrlParams)
        {
            val += param.Key + "=" + param.Value;
            if (counter != m_escapedUrlParams.Count - 1)
            {
                val += "&";
            }

            counter += 1;
        } 
        return val;
    }


    /// <summary>
    /// Contains one value per key, the first one added. Repeats that only went into the form are
    /// left out.
    /// </summary>
    internal System.Collections.Specialized.NameValueCollection GetDataParams() 
    {
        System.Collections.Specialized.NameValueCollection nv = new System.Collections.Specialized.NameValueCollection();
        foreach (var pair in m_escapedUrlParams)
        {
            nv.Add(pair.Key, pair.Value);
        }
        return nv;
    }

    internal void AddField(string Key, int Val)
    {
        if (!m_escapedUrlParams.ContainsKey(Key))
        {
            m_escapedUrlParams.Add(Key, Val.ToString());
            m_form.AddField(Key, Val);
        }        
    }


    internal UnityEngine.WWWForm GetForm()
    {
        return m_form;
    }
}
