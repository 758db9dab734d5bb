/*
 * An action that calls the given handler once, with null sender and arguments, during
 * construction.
 */
using System;

class NotifyAction:Action{
	internal NotifyAction(EventHandler eventHandler){
		if(eventHandler!=null){
			eventHandler(null, null);
		}
	}
}
