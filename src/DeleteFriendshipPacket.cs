/// <summary>
/// Sends the given id as the "with" field to "player/delete_friendship/".
/// </summary>
class DeleteFriendshipPacket:Packet{
	internal DeleteFriendshipPacket(int id){
		m_form.AddField("with",id);
	}
	internal override string GetAddUrl(){
		return "player/delete_friendship/";
	}
	internal override string GetModelName(){
		return "current_user";
	}
}
