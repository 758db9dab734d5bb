/*
 * An action that calls the given handler once, with null sender and arguments, during
 * construction.
 */
using System;

class SignalAction:Action{
	internal SignalAction(EventHandler eventHandler){
		if(eventHandler!=null){
			eventHandler(null, null);
		}
	}
}
