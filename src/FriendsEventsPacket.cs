/// <summary>
/// Request to "info_board/friends_events/", adding no form fields.
/// </summary>
class FriendsEventsPacket:Packet{
	internal FriendsEventsPacket(){}
	internal override string GetAddUrl(){
		return "info_board/friends_events/";
	}
	internal override string GetModelName(){
		return "friends_events";
	}
}
