/// <summary>
/// Logout request to "player/logout/"; Dispose only writes a log line when debug logging is on.
/// </summary>
class LogoutPacket:Packet{
	internal LogoutPacket(){
	}
	/*! <summary> 
		Disposes.
		</summary>*/
	public void Dispose(){
		if(World.UseDebugLog)
			UnityEngine.Debug.Log("PacketQuit dispose");
	}
	internal override string GetAddUrl(){
		return "player/logout/";
	}
}
