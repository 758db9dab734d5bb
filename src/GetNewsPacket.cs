/// <summary>
/// Sends a news id as the "id" field to "news/get_news/".
/// </summary>
class GetNewsPacket:Packet{
	internal GetNewsPacket(string news_id){
		this.m_form.AddField("id",news_id);
	}
	internal override string GetAddUrl(){
		return "news/get_news/";
	}
	internal override string GetModelName(){
		return "inf_news";
	}	
}
