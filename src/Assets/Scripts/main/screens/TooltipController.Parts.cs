public partial class TooltipController
{
	/// <summary>Whether the tooltip window is up.</summary>
	internal bool IsShown
	{
		get { return tooltip != null && !isHidden; }
	}

	private void CreateTooltip()
	{
		tooltip = new ToolTipCanvas();
		isHidden = false;
	}
}
