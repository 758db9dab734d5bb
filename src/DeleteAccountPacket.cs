/// <summary>
/// Account deletion request to "player/delete/", adding no form fields.
/// </summary>
class DeleteAccountPacket:Packet{
	public DeleteAccountPacket(){}
	internal override string GetAddUrl() {
		return "player/delete/";
	}
	internal override string GetModelName() {
		return "user;current_user;exit";
	}
}
