/*
 * Packs files into one binary archive and unpacks it. The layout is a 32-bit entry count, then for
 * each entry a name written by BinaryWriter with a length prefix, a 32-bit data length and the raw
 * bytes. AddFile collects files and a running size, and Save writes them. CheckPack walks an
 * archive's headers without reading the data, and ExtractFromStream writes the entries under a
 * target folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class PackFile
{
	/// <summary>
	/// Running total of the added file lengths, each cast to int.
	/// </summary>
	public int size;

	private List<FileInfo> files;

	public string filename;

	public PackFile(string name)
	{
		this.files = new List<FileInfo>();
		this.filename = string.Empty;
		this.filename = name;
	}

	public void AddFile(string filename)
	{
		FileInfo fileInfo = new FileInfo(filename);
		this.files.Add(fileInfo);
		this.size += (int)fileInfo.Length;
	}

	public void AddFile(FileInfo fi)
	{
		this.files.Add(fi);
		this.size += (int)fi.Length;
	}

	public static void ExtractFromStream(Stream fs, string path)
	{
		BinaryReader binaryReader = new BinaryReader(fs);
		int num = binaryReader.ReadInt32();
		for (int i = 0; i < num; i++)
		{
			string nameWithoutTarget = World.GetNameWithoutTarget(binaryReader.ReadString());
			int num2 = binaryReader.ReadInt32();
			FileStream stream = null;
			try
			{
				// The name is lowercased and joined under path with a forward slash.
				string target = path + "/" + nameWithoutTarget.ToLower();
				if (PackFile.IsInsideFolder(path, target))
				{
					stream = new FileStream(target, FileMode.Create);
				}
			}
			catch (Exception ex)
			{
				if (World.UseDebugLog)
				{
					Debug.LogError("ERROR : " + ex.Message);
				}
				ErrorReportException.SentFormattedMSG("ERROR : " + ex.Message, ex.StackTrace);
			}
			// An entry whose target falls outside the folder, or whose file could not be created,
			// is read and discarded so the next header lines up.
			if (stream == null)
			{
				binaryReader.ReadBytes(num2);
				continue;
			}
			BinaryWriter binaryWriter = new BinaryWriter(stream);
			byte[] value = binaryReader.ReadBytes(num2);
			binaryWriter.Write(value);
			binaryWriter.Flush();
			binaryWriter.Close();
			stream.Close();
			stream.Dispose();
		}
		// Closing the reader also closes fs.
		binaryReader.Close();
	}

	private static bool IsInsideFolder(string path, string target)
	{
		// Both paths are resolved to full form, so "data/../x" falls outside the base "data/". The
		// length test rejects a target equal to the folder itself, as an empty name would give.
		string basePath = Path.GetFullPath(path + "/");
		string fullPath = Path.GetFullPath(target);
		return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.Ordinal);
	}

	public static bool CheckPack(Stream fs)
	{
		using (BinaryReader binaryReader = new BinaryReader(fs))
		{
			if (binaryReader.BaseStream.Length < 4L)
			{
				return false;
			}
			int num = binaryReader.ReadInt32();
			for (int i = 0; i < num; i++)
			{
				string value = binaryReader.ReadString();
				int num2 = binaryReader.ReadInt32();
				// A declared length larger than the bytes left makes the pack invalid. Otherwise
				// the data is skipped by moving Position.
				if (num2 > binaryReader.BaseStream.Length - binaryReader.BaseStream.Position)
				{
					return false;
				}
				binaryReader.BaseStream.Position += num2;
			}
			binaryReader.Close();
		}
		return true;
	}

	public void Save()
	{
		FileStream fileStream = new FileStream(this.filename, FileMode.Create);
		BinaryWriter binaryWriter = new BinaryWriter(fileStream);
		binaryWriter.Write(this.files.Count);
		for (int i = 0; i < this.files.Count; i++)
		{
			// Only FileInfo.Name is stored, without the directory.
			binaryWriter.Write(this.files[i].Name);
			binaryWriter.Write((int)this.files[i].Length);
			FileStream fileStream2 = this.files[i].Open(FileMode.Open);
			BinaryReader binaryReader = new BinaryReader(fileStream2);
			byte[] value = binaryReader.ReadBytes((int)fileStream2.Length);
			binaryWriter.Write(value);
			binaryReader.Close();
			fileStream2.Close();
		}
		binaryWriter.Flush();
		binaryWriter.Close();
		fileStream.Close();
	}
}
