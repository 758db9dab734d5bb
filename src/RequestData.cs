/*
 * Holds a request's URI, its packet and name-value data in public fields.
 */
using System.Collections.Specialized;

using UnityEngine;
class RequestData{
	public System.Uri m_uri;
	public Packet RequestPacket;
	public NameValueCollection _data;
	public RequestData(){}
}
