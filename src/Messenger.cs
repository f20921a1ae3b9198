/*
 * A string-keyed event bus for handlers of one, two or three arguments. All three generic classes
 * share the one dictionary in MessengerInternal, so each event name holds one combined delegate of
 * a single Callback type. Adding creates the entry if needed and combines the handler. Removing
 * subtracts it and drops the entry once it is empty. Broadcasting invokes the stored delegate if
 * the name exists. MessengerInternal throws ListenerException when a delegate type does not match,
 * and BroadcastException on a signature mismatch or, in REQUIRE_LISTENER mode, on a name with no
 * listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

static public class Messenger<T, U> {
	/// <summary>
	/// Each closed generic type gets its own static field, but every one refers to the same
	/// dictionary, so names are shared across argument counts.
	/// </summary>
	static private Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

	static public void AddListener(string eventType, Callback<T, U> handler) {
		MessengerInternal.OnListenerAdding(eventType, handler);
		// OnListenerAdding has already ensured the key exists, so the indexer cannot miss. A null
		// entry casts to null, and combining then yields just the handler. Adding the same handler
		// twice makes it run twice.
		eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
	}

	static public void RemoveListener(string eventType, Callback<T, U> handler) {
		MessengerInternal.OnListenerRemoving(eventType, handler);	
		// Subtracting removes the last matching occurrence. If no handlers remain the result is
		// null, and OnListenerRemoved deletes the key.
		eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}

	static public void Broadcast(string eventType, T arg1, U arg2) {
		// The default mode is DONT_REQUIRE_LISTENER, so broadcasting a name with no listeners does
		// nothing.
		Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
	}
		
	static public void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode) {
		MessengerInternal.OnBroadcasting(eventType, mode);
		Delegate tempDelegate;
		if (eventTable.TryGetValue(eventType, out tempDelegate)) {
			// An entry of another Callback type under the same name fails this cast and throws,
			// instead of being skipped.
			var callback = tempDelegate as Callback<T, U>;
			if (callback != null) {
				// Handlers run in the order they were added. An exception from one stops the rest.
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

static public class Messenger<T> {
	static private Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

	static public void AddListener(string eventType, Callback<T> handler) {
		MessengerInternal.OnListenerAdding(eventType, handler);
		eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
	}

	static public void RemoveListener(string eventType, Callback<T> handler) {
		MessengerInternal.OnListenerRemoving(eventType, handler);
		eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}

	static public void Broadcast(string eventType, T arg1) {
		Broadcast(eventType, arg1, MessengerInternal.DEFAULT_MODE);
	}

	static public void Broadcast(string eventType, T arg1, MessengerMode mode) {
		MessengerInternal.OnBroadcasting(eventType, mode);
		Delegate tempDelegate;
		if (eventTable.TryGetValue(eventType, out tempDelegate)) {
			var callback = tempDelegate as Callback<T>;
			if (callback != null) {
				callback(arg1);
			}
			else {
				throw MessengerInternal.CreateBroadcastSignatureException(eventType);
			}
		}
	}
}

public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

public enum MessengerMode {
	DONT_REQUIRE_LISTENER,
	REQUIRE_LISTENER,
}

/// <summary>
/// The one table of all channels, by event name, and the checks that keep one delegate type a name.
/// </summary>
static internal class MessengerInternal {
	/// <summary>
	/// A key exists only while a listener is registered, apart from the moment OnListenerAdding
	/// inserts null just before the caller combines.
	/// </summary>
	static public readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	static public readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

	static public void OnListenerAdding(string eventType, Delegate listenerBeingAdded) {
		Delegate current;
		if (!eventTable.TryGetValue(eventType, out current)) {
			eventTable.Add(eventType, null);
		}
		else if (current != null && current.GetType() != listenerBeingAdded.GetType()) {
			throw new ListenerException(string.Format("Adding a {0} listener to \"{1}\", which holds {2} listeners.", listenerBeingAdded.GetType().Name, eventType, current.GetType().Name));
		}
	}

	static public void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved) {
		Delegate current;
		if (!eventTable.TryGetValue(eventType, out current)) {
			throw new ListenerException(string.Format("Removing a listener from \"{0}\", which has none.", eventType));
		}
		if (current.GetType() != listenerBeingRemoved.GetType()) {
			throw new ListenerException(string.Format("Removing a {0} listener from \"{1}\", which holds {2} listeners.", listenerBeingRemoved.GetType().Name, eventType, current.GetType().Name));
		}
	}

	static public void OnListenerRemoved(string eventType) {
		// Dropping empty keys lets REQUIRE_LISTENER detect that nobody listens, and lets the name
		// take another Callback type later.
		if (eventTable[eventType] == null) {
			eventTable.Remove(eventType);
		}
	}

	static public void OnBroadcasting(string eventType, MessengerMode mode) {
		// This check runs before the lookup, so REQUIRE_LISTENER turns a silent no-op into an
		// exception.
		if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType)) {
			throw new BroadcastException(string.Format("Broadcasting \"{0}\", which nobody listens to.", eventType));
		}
	}

	static public BroadcastException CreateBroadcastSignatureException(string eventType) {
		return new BroadcastException(string.Format("Broadcasting \"{0}\" with another signature than its listeners'.", eventType));
	}
}

public class BroadcastException : Exception {
	public BroadcastException(string msg) : base(msg) {
	}
}

public class ListenerException : Exception {
	public ListenerException(string msg) : base(msg) {
	}
}
