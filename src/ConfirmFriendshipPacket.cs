/// <summary>
/// Sends the given id as the "from" field to "player/confirm_friendship/".
/// </summary>
class ConfirmFriendshipPacket:Packet{
	internal ConfirmFriendshipPacket(int id){
		m_form.AddField("from",id);
	}
	internal override string GetAddUrl(){
		return "player/confirm_friendship/";
	}
	internal override string GetModelName(){
		return "current_user";
	}
}
