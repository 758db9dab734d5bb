/// <summary>
/// Request to "player/friends/", adding no form fields, model "user_friends".
/// </summary>
class FriendsListPacket:Packet{
	internal FriendsListPacket(){}
	internal override string GetAddUrl(){
		return "player/friends/";
	}
	internal override string GetModelName(){
		return "user_friends";
	}
}
