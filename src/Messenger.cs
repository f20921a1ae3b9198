using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The two- and three-argument channels share MessengerInternal.eventTable, so each event name
/// holds only one delegate type, and a broadcast with another signature throws.
/// </summary>
static public class Messenger<T, U> {
	static private Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

	static public void AddListener(string eventType, Callback<T, U> handler) {
		MessengerInternal.OnListenerAdding(eventType, handler);
		// OnListenerAdding runs first because the indexer read here throws KeyNotFoundException
		// when the event name has no entry.
		eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
	}

	static public void RemoveListener(string eventType, Callback<T, U> handler) {
		MessengerInternal.OnListenerRemoving(eventType, handler);	
		// Taking away the last handler leaves null in the table. OnListenerRemoved runs after so
		// it sees that result.
		eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}

	static public void Broadcast(string eventType, T arg1, U arg2) {
		Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
	}
		
	static public void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode) {
		MessengerInternal.OnBroadcasting(eventType, mode);
		Delegate tempDelegate;
		// An event name with no entry is not an error; the broadcast simply reaches nobody.
		if (eventTable.TryGetValue(eventType, out tempDelegate)) {
			// The as cast yields null when the stored delegate has a different signature, which
			// leads to the throw below.
			var callback = tempDelegate as Callback<T, U>;
			if (callback != null) {
				callback(arg1, arg2);
			} 
			else {
				throw MessengerInternal.CreateBroadcastSignatureException(eventType);
			}
		}
	}
}

static public class Messenger<T, U, V> {
	static private Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

	static public void AddListener(string eventType, Callback<T, U, V> handler) {
		MessengerInternal.OnListenerAdding(eventType, handler);
		eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] + handler;
	}

	static public void RemoveListener(string eventType, Callback<T, U, V> handler) {
		MessengerInternal.OnListenerRemoving(eventType, handler);	
		eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}
		
	static public void Broadcast(string eventType, T arg1, U arg2, V arg3) {
		Broadcast(eventType, arg1, arg2, arg3, MessengerInternal.DEFAULT_MODE);
	}
		
	static public void Broadcast(string eventType, T arg1, U arg2, V arg3, MessengerMode mode) {
		MessengerInternal.OnBroadcasting(eventType, mode);
		Delegate tempDelegate;
		if (eventTable.TryGetValue(eventType, out tempDelegate)) {
			var callback = tempDelegate as Callback<T, U, V>;
			if (callback != null) {
				callback(arg1, arg2, arg3);
			} 
			else {
				throw MessengerInternal.CreateBroadcastSignatureException(eventType);
			}
		}
	}
}
