/// <summary>
/// Builds a change-skin request form from a player name, gender as "f" or "m", head and body
/// numbers, and race as its integer text, with nose, eyes and mouth always zero.
/// </summary>
class ChangeSkinPacket:Packet{
	internal ChangeSkinPacket(string pl_name,CharacterRace race,Gender gender,int head,int body){
		m_form.AddField("name",pl_name);
		string g;
		if(gender==Gender.female){
			g="f";
		}else{
			g="m";
		}
		string si=g;
		m_form.AddField("gender",si);
		m_form.AddField("head",head);
		m_form.AddField("body",body);
		m_form.AddField("nose",0);
		m_form.AddField("eyes",0);
		m_form.AddField("mouth",0);
		m_form.AddField("race",((int)race).ToString());
	}
	internal override string GetAddUrl(){
		return "player/change_skin/";
	}
	internal override string GetModelName(){
		return "current_user;user";
	}
}
