/*
 * Builds a request for the latest bundle version: it sends the current screen type as the
 * resolution field and names list_bundles as the response model.
 */
using UnityEngine;
using Common = Utility.Common;
//=============================================================================

class BundleVersionPacket : Packet
{
	//---------------------
	internal BundleVersionPacket()
	{
		m_form.AddField("resolution",ScreenScaler.GetScreenType().ToString());
	}

	internal override string GetAddUrl() 
	{ 
		return "get_last_bundle_version/"; 
	}
	internal override string GetModelName(){
		
		return "list_bundles";
	}
}
