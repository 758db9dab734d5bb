/*
 * A WebClient that applies a timeout, 10000 ms by default, to every request it creates, so the
 * value must be set before a request starts.
 */
using System.Net;
public class TimeoutWebClient:WebClient{
	int timeout=10000;
	[System.Runtime.CompilerServices.SpecialName]
	public int get_Timeout(){
		return timeout;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public void set_Timeout(int value){
		timeout=value;
	}
	internal void ExtendTimeout(int inc_milliseconds){}
	protected override WebRequest GetWebRequest(System.Uri address) {
		WebRequest wr=base.GetWebRequest(address);
		// WebRequest.Timeout is in milliseconds.
		wr.Timeout=timeout;
		return wr;
	}
}
