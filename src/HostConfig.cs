/*
 * Loads and saves a binary host configuration holding two parallel sets of settings, a debug set
 * and a pro set. m_Debug decides which set the public properties read and write. Read loads from
 * Resources while playing and from the editor asset path otherwise, reading fields in a fixed
 * order. SaveForGame and SaveForEditor write the same order, so any field change must be made in
 * all three. When m_Debug is false, the game file leaves out the debug values and keeps only the
 * active pro host.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;


public class HostConfig
{
	private Dictionary<string,string> mHosts;
	private Dictionary<string,string> mHostsPro;
	private string mActiveHost;
	private string mActiveHostPro;
	private string mVersion;
	private string mVersionPro;
	private string mMail;
	private string mMailPro;
	private int mReferer;
	private int mRefererPro;
	private int mVersionCode;
	public bool m_Debug;
	public string m_obfusc_path;
	public string sign_path;
	/// <summary>
	/// The constructor is private, so instances come only from Read.
	/// </summary>
	private HostConfig()
	{
		mHosts = new Dictionary<string,string>();
		mHostsPro = new Dictionary<string,string>();
		mActiveHost = string.Empty;
		mActiveHostPro = string.Empty;
		mVersion = string.Empty;
		mVersionPro = string.Empty;
		mMail = string.Empty;
		mMailPro = string.Empty;
		// Defaults to the debug set, which is what a config read from an empty asset exposes.
		m_Debug = true;
		m_obfusc_path = string.Empty;
		sign_path = string.Empty;
	}
	
	public int VersionCode {
		get { return mVersionCode; }
		set { mVersionCode = value; }
	}
	
	public string Mail {
		// Every property below reads and writes the set chosen by m_Debug at the time of the call.
		// Switching the flag later exposes the other set's values.
		get { return m_Debug ?  mMail : mMailPro; }
		set {
			if (m_Debug) mMail = value;
			else mMailPro = value;
		}
		
	}
	
	public string Version {
		get { return m_Debug ? mVersion : mVersionPro; }
		set {
			if (m_Debug) mVersion = value;
			else mVersionPro = value;
		}
	}
	
	public int Referer {
		get { return m_Debug ? mReferer : mRefererPro; }
		set {
			if (m_Debug) mReferer = value; 
			else mRefererPro = value;
		}
	}
	
	public string ActiveHost {
		get { return m_Debug ? mActiveHost : mActiveHostPro; }
		set { 
			if (m_Debug) mActiveHost = value; 
			else mActiveHostPro = value;
		}
		
	}
	
	public Dictionary<string,string> Hosts {
		get { return m_Debug ? mHosts : mHostsPro; }
		set { 
			if (m_Debug) mHosts = value;
			else mHostsPro = value;
		}
	}
	
	/// <summary>
	/// Returns null when the asset cannot be loaded, and a default-filled config when the asset is
	/// empty.
	/// </summary>
	public static HostConfig Read()
	{
		HostConfig s = new HostConfig();
		TextAsset textAsset = null;
		if (Application.isPlaying)
		{
			textAsset = (TextAsset)Resources.Load("config", typeof(TextAsset));
		} else {
			textAsset = (TextAsset)Resources.LoadAssetAtPath("Assets/config/config.bytes", typeof(TextAsset));
		}
		if (textAsset == null)
		{
			Debug.LogError (" TextAsset config = (TextAsset)Resources.Load(\"config\"); --- FAIL ");
			return null;
		}
		if (textAsset.bytes.Length == 0) return s;
		MemoryStream ms = new MemoryStream(textAsset.bytes);
		if (textAsset.bytes.Length == 0) return s;
		BinaryReader reader = new BinaryReader(ms);
		s.mVersion = reader.ReadString();
		s.mVersionPro = reader.ReadString();
		s.mReferer = reader.ReadInt32();
		s.mRefererPro = reader.ReadInt32();
		s.mMail = reader.ReadString();
		s.mMailPro = reader.ReadString();
		// m_Debug is read before ActiveHost so the ActiveHost setter stores the host in the set
		// the flag selects; for example, a false flag puts it in mActiveHostPro.
		s.m_Debug = reader.ReadBoolean();
		s.ActiveHost = reader.ReadString();
		int count = reader.ReadInt32();
		for(int i = 0; i < count; i++)
		{
			string key = reader.ReadString();
			string val = reader.ReadString();
			// Uses Dictionary.Add, so a duplicate key in the file throws.
			s.mHosts.Add(key, val);
		}
		count = reader.ReadInt32();
		for(int i = 0; i < count; i++)
		{
			string key = reader.ReadString();
			string val = reader.ReadString();
			s.mHostsPro.Add(key, val);
		}
		
		// Only the editor file carries the two trailing path strings. The game file ends after the
		// pro hosts, so these are read only outside play mode.
		if (!Application.isPlaying) {
			s.m_obfusc_path = reader.ReadString();
			s.sign_path = reader.ReadString();
		}
		
		reader.Close();
		ms.Close();
		ms.Dispose();
		ms = null;
		return s;
	}
	
	public void SaveForGame()
	{
		// Writes the Resources asset that Read loads while playing.
		string path = Application.dataPath+"/Resources/config.bytes";
		using (FileStream fileStream = new FileStream(path, FileMode.Create))
		{
			using (BinaryWriter writer = new BinaryWriter(fileStream))
			{
				// In pro mode the debug version and mail are written empty and the debug referer
				// as 0, so the game file keeps only the pro values.
				if (m_Debug) {
					writer.Write(mVersion);
					writer.Write(mVersionPro);
					writer.Write(mReferer);
					writer.Write(mRefererPro);
					writer.Write(mMail);
					writer.Write(mMailPro);
				} else {
					writer.Write(string.Empty);
					writer.Write(mVersionPro);
					writer.Write(0);
					writer.Write(mRefererPro);
					writer.Write(string.Empty);
					writer.Write(mMailPro);
				}
				writer.Write(m_Debug);
				writer.Write(ActiveHost);
				// Debug mode writes all debug hosts and a pro count of 0. Pro mode writes a debug
				// count of 0 and then only the active host's pro entry; for example, an active
				// host present in mHostsPro is written with count 1, its key and its value.
				if (m_Debug) {
					writer.Write(mHosts.Count);
					foreach(KeyValuePair<string,string> kvp in mHosts) {
						writer.Write(kvp.Key);
						writer.Write(kvp.Value);
					}
					writer.Write(0);
				} else {
					writer.Write(0);
					if (mHostsPro.ContainsKey(ActiveHost))
					{
						writer.Write(1);
						string valPro = mHostsPro[ActiveHost];
						writer.Write(ActiveHost);
						writer.Write(valPro);
					} else {
						writer.Write(0);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Writes every field, including both host sets and the two paths, to the file Read loads
	/// outside play mode.
	/// </summary>
	public void SaveForEditor()
	{
		string path = Application.dataPath+"/config/config.bytes";
		using (FileStream fileStream = new FileStream(path, FileMode.Create))
		{
			using (BinaryWriter writer = new BinaryWriter(fileStream))
			{
				writer.Write(mVersion);
				writer.Write(mVersionPro);
				writer.Write(mReferer);
				writer.Write(mRefererPro);
				writer.Write(mMail);
				writer.Write(mMailPro);
				writer.Write(m_Debug);
				writer.Write(ActiveHost);
				writer.Write(mHosts.Count);
				foreach(KeyValuePair<string,string> kvp in mHosts){
					writer.Write(kvp.Key);
					writer.Write(kvp.Value);
				}
				writer.Write(mHostsPro.Count);
				foreach(KeyValuePair<string,string> kvp in mHostsPro){
					writer.Write(kvp.Key);
					writer.Write(kvp.Value);
				}
				writer.Write(m_obfusc_path);
				writer.Write(sign_path);
			}
		}
		// Sets Unity's GUI.changed flag after the file is written.
		GUI.changed = true;
	}
	
	/// <summary>
	/// Writes the game file first, then the editor file.
	/// </summary>
	public void Save()
	{
		SaveForGame();
		SaveForEditor();
	}
}
