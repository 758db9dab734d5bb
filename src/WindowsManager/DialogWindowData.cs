using System.Collections;

// One dialog template: what WindowsManager reads from Resources/Windowsb for a window id, or what the code builds itself.
public class DialogWindowData
{
	public int id;
	public string name = string.Empty;
	public ArrayList btn_list;
	public string caption = string.Empty;
	public string content = string.Empty;
	/// <summary>
	/// The field names, heigth included, stay as spelled.
	/// </summary>
	public float heigth;
	public float width;
	public float WindowX;
	public float WindowY;
	public float left;
	public float top;
	public WindowStyle style;
	public bool isModal;
	public string fxsound = string.Empty;
}
