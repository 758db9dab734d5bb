/// <summary>
/// Request to "news/index/", adding no form fields, model "news_list".
/// </summary>
class NewsListPacket:Packet{
	internal NewsListPacket(){}
	internal override string GetAddUrl(){
		return "news/index/";
	}
	internal override string GetModelName(){
		return "news_list";
	}
}
