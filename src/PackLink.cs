/*
 * Groups one bundle with its link name, pack path and callback, and tracks its load state, which
 * starts as ArchiveLoadState.invalid.
 */
using System;
using UnityEngine;
using Common = Utility.Common;

//=============================================================================

public class PackLink
{
	internal ArchiveLoadState loadState = ArchiveLoadState.invalid;
	
	internal Bundle Bundle;
	internal string nameLink;
	internal string packPath;
	internal EventHandler callback; 
	public PackLink(Bundle _e, string _name_lnk, string _path_pack, EventHandler _callbak)
	{
	Bundle = _e;
	nameLink = _name_lnk;
	packPath = _path_pack;
	callback = _callbak; 
	}
}
