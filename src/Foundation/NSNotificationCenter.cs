using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.Foundation {

/// <summary>
/// Carries the name and user info of a notification to its handlers.
/// </summary>
public class NSNotificationEventArgs : EventArgs
{
	/// <summary>
	/// The notification's name.
	/// </summary>
	public readonly string name;
	/// <summary>
	/// The notification's user info dictionary; null when it has none.
	/// </summary>
	public readonly Dictionary<object, object> userInfo;
	/// <summary>
	/// Holds the given name and user info.
	/// </summary>
	public NSNotificationEventArgs(string name, Dictionary<object, object> userInfo) : base() {
		this.name = name;
		this.userInfo = userInfo;
	}
}

/// <summary>
/// Passes notifications on to the observers registered for them.
/// </summary>
public class NSNotificationCenter : NSObject {
	#region Class Native Methods
	[DllImport("__Internal")]
	protected static extern string UP_NSNotificationCenter_defaultCenter();
	#endregion

	#region Instance Native Methods
	[DllImport("__Internal")]
	protected static extern void UP_NSNotificationCenter_addObserver(string objUuid, string name, string senderUuid, string callbackKey);
	[DllImport("__Internal")]
	protected static extern void UP_NSNotificationCenter_removeObserver(string objUuid, string callbackKey);
	#endregion

	#region Constructors and Factories
	/// <summary>
	/// Makes the wrapper alone; no native object is allocated or attached.
	/// </summary>
	public NSNotificationCenter(_NewHelper helper) : base(helper) {
	}
	
	/// <summary>
	/// Wraps the native object that already exists under the given uuid.
	/// </summary>
	public NSNotificationCenter(_NewHelper helper, string uuid) : base(helper) {
		_Init("NSNotificationCenter", uuid);
	}
	
	static NSNotificationCenter() {
		if(_CoreExtrasInit._initialized) {
		}
	}
	#endregion

	#region Class Methods
	/// <summary>
	/// The app's default notification center.
	/// </summary>
	public static NSNotificationCenter DefaultCenter() {
		return _ObjectCache._Create(typeof(NSNotificationCenter), UP_NSNotificationCenter_defaultCenter()) as NSNotificationCenter;
	}
	#endregion

	#region Instance Methods
	private readonly List<_Observer> _observers = new List<_Observer>();

	/// <summary>
	/// Calls the handler for each notification of that name posted by that sender.
	/// A null name or sender matches any.
	/// </summary>
	public virtual void AddObserver(string name, NSObject sender, EventHandler<NSNotificationEventArgs> handler) {
		string key = _CallbackCache._Add(_notification_callback, handler, this);
		_observers.Add(new _Observer { name = name, sender = sender, handler = handler, key = key });
		UP_NSNotificationCenter_addObserver(Uuid, name, sender == null ? "" : sender.Uuid, key);
	}

	/// <summary>
	/// Removes the observer added with the same name, sender and handler.
	/// </summary>
	public virtual void RemoveObserver(string name, NSObject sender, EventHandler<NSNotificationEventArgs> handler) {
		var observer = _observers.Find(o => o.name == name && o.sender == sender && o.handler == handler);
		if(observer != null) {
			_observers.Remove(observer);
			UP_NSNotificationCenter_removeObserver(Uuid, observer.key);
		}
	}

	private static object _notification_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
		var handler = _callbackGeneric as EventHandler<NSNotificationEventArgs>;
		var sender = _ObjectCache._Create(typeof(NSObject), args["object"] as string);
		var userInfo = _Serializer._Deserialize(args["userInfo"]) as Dictionary<object, object>;
		handler(sender, new NSNotificationEventArgs(args["name"] as string, userInfo));
		return null;
	}
	#endregion

	#region Static Sub-Classes
	private class _Observer {
		internal string name;
		internal NSObject sender;
		internal EventHandler<NSNotificationEventArgs> handler;
		internal string key;
	}
	#endregion
}
}
