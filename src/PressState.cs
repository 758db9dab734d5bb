/// <summary>
/// Tracks a pressed index and a down flag, where -1 marks no index.
/// </summary>
internal class PressState
{
	public int m_Index;

	public bool m_Down;

	public PressState()
	{
		this.m_Index = -1;
	}
}
