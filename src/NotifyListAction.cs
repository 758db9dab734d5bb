/*
 * An action that passes the list as sender to the handler during construction, if a handler is
 * given.
 */
using System;

using System.Collections;

internal class NotifyListAction:Action{
	internal NotifyListAction(ArrayList tt,EventHandler eventHandler){
		if(eventHandler!=null){
			eventHandler(tt, null);
		}
	}
}
