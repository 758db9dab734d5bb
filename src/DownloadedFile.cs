/*
 * Holds downloaded bytes in a memory stream and writes them to the cache directory under the last
 * segment of the URL. If the write fails, it reports the error and opens a dialog with a
 * low-disk-space message and only an Exit button. Either way the stream is disposed and set to
 * null, so a second save call returns at once.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

class DownloadedFile
{
	MemoryStream m_MemoryStream;
	internal string url;
	/// <summary>
	/// A null array leaves the stream null, which makes every later save call a no-op.
	/// </summary>
	internal DownloadedFile(byte[] arr)
	{
		url=string.Empty;
		if(arr!=null)
		{
			m_MemoryStream=new MemoryStream(arr);
		}
	}
		
	internal void SaveToCacheDirectory(string file_url,FileMode mode)
	{
	
		if(m_MemoryStream==null)
		{
			return ;
		}
		
		string url_to_file =Path.GetFileName(file_url);
		try
		{
            using (FileStream fs = new FileStream(ResourcesProc.GetCachedDirectory() + "/" + url_to_file, mode))
    		{
        	   	fs.Write(m_MemoryStream.ToArray(), 0, (int)m_MemoryStream.Length);
        	    fs.Flush();
            	fs.Close();
    		}
	    
		}
		catch(System.Exception exc)
		{
			ErrorReportException.SentFormattedMSG("ERROR: save file: "+exc.Message,exc.StackTrace );
			DialogOptions infoWindow=new DialogOptions();
			infoWindow.WindowId=147;
			infoWindow.UseHtmlParams=true;
			infoWindow.Caption=World.GetErrorTitle();
			infoWindow.HtmlParams=new Dictionary<string, object>();
			infoWindow.HtmlParams.Add("parametr",World.GetLowDiskSpaceMessage(World.RequiredSpaceMb*2));
			infoWindow.ButtonList=new System.Collections.ArrayList(){DialogButton.Exit};
			DialogController dlg=new DialogController(infoWindow);
			ScreenBase.OpenDialog(dlg);
		}
		finally
		{
			m_MemoryStream.Dispose();	
			m_MemoryStream=null;
		}
	}
}
