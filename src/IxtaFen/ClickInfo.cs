/*
 * Holds one click's event kind, position, index and time, starting as Used at index -1.
 */
using UnityEngine;

namespace IxtaFen
{	
	class ClickInfo
	{
		public EventType Kind;
		public Vector2 pos;
		public int idx;
		public float time=0;
		
		public ClickInfo()
		{
			Kind=EventType.Used;
			pos=Vector2.zero;
			idx=-1;
		}
	}
}
