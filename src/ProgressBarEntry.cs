/*
 * Pairs a label, empty by default, with a colored progress bar.
 */
using IxtaFen;
class ProgressBarEntry{
	internal string Label;
	internal ProgressBarColored ProgressBar;
	internal ProgressBarEntry(){Label=string.Empty;}
}
