using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Keeps the managed blocks and delegate methods that native code calls back by key.
	/// </summary>
	public static class _CallbackCache
	{
		public delegate object HelperDelegate(Delegate callback, Dictionary<string, object> args);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate string _DispatchDelegate(string key, string args);

		private class _Entry
		{
			internal HelperDelegate helper;
			internal Delegate callback;
			internal _IosBaseClass owner;
		}

		private static readonly Dictionary<string, _Entry> _entries = new Dictionary<string, _Entry>();
		private static int _nextKey;

		/// <summary>
		/// Held here so the collector never frees the pointer handed to native code.
		/// </summary>
		internal static readonly _DispatchDelegate _dispatch = _Dispatch;

		public static string _Add(HelperDelegate helper, Delegate callback, _IosBaseClass owner)
		{
			string key = (++_nextKey).ToString();
			_entries[key] = new _Entry { helper = helper, callback = callback, owner = owner };
			return key;
		}

		/// <summary>
		/// Native code calls this with the key of a kept entry and its arguments as one JSON object.
		/// </summary>
		[AOT.MonoPInvokeCallback(typeof(_DispatchDelegate))]
		internal static string _Dispatch(string key, string args)
		{
			_Entry entry;
			if (key == null || !_entries.TryGetValue(key, out entry)) {
				return null;
			}
			var argsDict = new Dictionary<string, object>();
			var parsed = _Serializer._Deserialize(args) as Dictionary<object, object>;
			if (parsed != null) {
				foreach (var pair in parsed) {
					argsDict[(string)pair.Key] = pair.Value;
				}
			}
			object result = entry.helper(entry.callback, argsDict);
			return result == null ? null : result.ToString();
		}
	}
}
