/*
 * Pairs a caption, empty by default, with a colored progress bar.
 */
using IxtaFen;
class ProgressBarRecord{
	internal string Caption;
	internal ProgressBarColored ProgressBar;
	internal ProgressBarRecord(){Caption=string.Empty;}
}
