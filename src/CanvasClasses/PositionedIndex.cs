/// <summary>
/// Pairs an integer index with a Unity Vector3 position; both fields stay writable.
/// </summary>
internal class PositionedIndex
{
    internal int Index;
    
    internal UnityEngine.Vector3 Position;
    
    internal PositionedIndex(UnityEngine.Vector3 pos, int idx)
    {
        this.Index = idx;
        this.Position = pos;
    }
}
