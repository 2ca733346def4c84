using System;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Maps native uuids to their managed wrappers, so one native object has one wrapper.
	/// </summary>
	public static class _ObjectCache
	{
		private static readonly Dictionary<string, _IosBaseClass> _objects = new Dictionary<string, _IosBaseClass>();

		internal static void _Add(_IosBaseClass obj)
		{
			_objects[obj.Uuid] = obj;
		}

		/// <summary>
		/// Gives the wrapper already made for uuid when it is of type, else a new one made through
		/// the type's (_NewHelper, string) constructor; null for no uuid or no such constructor.
		/// </summary>
		public static object _Create(Type type, string uuid)
		{
			if (string.IsNullOrEmpty(uuid)) {
				return null;
			}
			_IosBaseClass existing;
			if (_objects.TryGetValue(uuid, out existing) && type.IsInstanceOfType(existing)) {
				return existing;
			}
			var ctor = type.GetConstructor(new[] { typeof(_IosBaseClass._NewHelper), typeof(string) });
			if (ctor == null) {
				return null;
			}
			return ctor.Invoke(new object[] { _IosBaseClass._cacheHelper, uuid });
		}
	}
}
