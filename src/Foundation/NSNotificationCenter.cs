using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// Carries the name and user info of a notification to its handlers.
	/// </summary>
	public class NSNotificationEventArgs : EventArgs
	{
		public readonly string name;
		public readonly Dictionary<object, object> userInfo;
		public NSNotificationEventArgs(string name, Dictionary<object, object> userInfo) : base() { this.name = name; this.userInfo = userInfo; }
	}

	public class NSNotificationCenter : NSObject
	{
		[DllImport("__Internal")] protected static extern string UP_NSNotificationCenter_defaultCenter();
		[DllImport("__Internal")] protected static extern void UP_NSNotificationCenter_addObserver(string objUuid, string name, string senderUuid, string callbackKey);
		[DllImport("__Internal")] protected static extern void UP_NSNotificationCenter_removeObserver(string objUuid, string callbackKey);

		private class _Observer
		{
			internal string name;
			internal NSObject sender;
			internal EventHandler<NSNotificationEventArgs> handler;
			internal string key;
		}

		private readonly List<_Observer> _observers = new List<_Observer>();

		public NSNotificationCenter(_NewHelper helper) : base(helper) { }
		public NSNotificationCenter(_NewHelper helper, string uuid) : base(helper) { _Init("NSNotificationCenter", uuid); }

		static NSNotificationCenter()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public static NSNotificationCenter DefaultCenter()
		{
			return _ObjectCache._Create(typeof(NSNotificationCenter), UP_NSNotificationCenter_defaultCenter()) as NSNotificationCenter;
		}

		/// <summary>
		/// A null name or sender matches any.
		/// </summary>
		public virtual void AddObserver(string name, NSObject sender, EventHandler<NSNotificationEventArgs> handler)
		{
			string key = _CallbackCache._Add(_notification_callback, handler, this);
			_observers.Add(new _Observer { name = name, sender = sender, handler = handler, key = key });
			UP_NSNotificationCenter_addObserver(Uuid, name, sender == null ? "" : sender.Uuid, key);
		}

		public virtual void RemoveObserver(string name, NSObject sender, EventHandler<NSNotificationEventArgs> handler)
		{
			var observer = _observers.Find(o => o.name == name && o.sender == sender && o.handler == handler);
			if (observer != null) {
				_observers.Remove(observer);
				UP_NSNotificationCenter_removeObserver(Uuid, observer.key);
			}
		}

		private static object _notification_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var handler = _callbackGeneric as EventHandler<NSNotificationEventArgs>;
			var sender = _ObjectCache._Create(typeof(NSObject), args["object"] as string);
			var userInfo = _Serializer._Deserialize(args["userInfo"]) as Dictionary<object, object>;
			handler(sender, new NSNotificationEventArgs(args["name"] as string, userInfo));
			return null;
		}
	}
}
