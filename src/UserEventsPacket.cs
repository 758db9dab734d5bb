/// <summary>
/// Request to "info_board/user_events/", adding no form fields, model "events".
/// </summary>
class UserEventsPacket:Packet{
	internal UserEventsPacket(){}
	internal override string GetAddUrl(){
		return "info_board/user_events/";
	}
	internal override string GetModelName(){
		return "events";
	}
}
