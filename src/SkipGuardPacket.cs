/// <summary>
/// Request to "guard/skip/", adding no form fields.
/// </summary>
class SkipGuardPacket:Packet{
	internal SkipGuardPacket(){}
	internal override string GetAddUrl(){
		return "guard/skip/";
	}
	internal override string GetModelName(){
		return "current_user;user";
	}
}
