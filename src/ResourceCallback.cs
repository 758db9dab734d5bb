/// <summary>
/// Bundles a LoadCallback with a parameter object; invokers pass this wrapper back into the
/// callback.
/// </summary>
public class ResourceCallback
{
    public LoadCallback Callback;
    public object m_Params;

    public ResourceCallback(LoadCallback callback, object parameters)
    {
        Callback = callback;
        m_Params = parameters;
    }
}
