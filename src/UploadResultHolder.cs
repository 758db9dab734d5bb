/// <summary>
/// Holds a System.Net upload-values completion result so it can be read later.
/// </summary>
internal class UploadResultHolder
{
	internal System.Net.UploadValuesCompletedEventArgs uploadResult;
}
