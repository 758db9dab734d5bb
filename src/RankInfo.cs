/// <summary>
/// Holds a rank's level and name, with the name starting empty rather than null.
/// </summary>
class RankInfo
{
    public int m_Level;
    public string m_Name;

    public RankInfo()
    {
        m_Name=string.Empty;
    }
}
