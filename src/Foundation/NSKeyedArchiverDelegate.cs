using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// <para> The NSObject base class for NSKeyedArchiverDelegate protocol</para>
	///
	/// </summary>
	public class NSKeyedArchiverDelegate : _IosBaseDelegate {
		/// <summary>
		/// These fields keep the bound handlers referenced from managed code for as long as this
		/// delegate lives, so the delegates handed to the callback cache are not collected.
		/// </summary>
		private Action<NSKeyedArchiver, object> _archiver_didEncodeObject__handler_ref;
		private Func<NSKeyedArchiver, object, object> _archiver_willEncodeObject__handler_ref;
		private Action<NSKeyedArchiver, object, object> _archiver_willReplaceObject_withObject__handler_ref;
		private Action<NSKeyedArchiver> _archiverDidFinish__handler_ref;
		private Action<NSKeyedArchiver> _archiverWillFinish__handler_ref;

		/// <summary>
		/// specifies an instance of a class that conforms to NSKeyedArchiverDelegate
		/// </summary>
		public NSKeyedArchiverDelegate(): base(_newHelper, "UP_NSKeyedArchiverDelegate") {
		}

		/// <summary>
		/// Lets subclasses name a different native delegate class while reusing the handler wiring
		/// below.
		/// </summary>
		protected NSKeyedArchiverDelegate(_IosBaseClass._NewHelper helper,
			string className) : base(helper, className) {}

		/// <summary>
		/// Each setter registers a callback id with the native delegate; an empty string
		/// unregisters that handler.
		/// </summary>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiverDelegate_set__archiver_didEncodeObject__handler(
			string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiverDelegate_set__archiver_willEncodeObject__handler(
			string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiverDelegate_set__archiver_willReplaceObject_withObject__handler(
			string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiverDelegate_set__archiverDidFinish__handler(
			string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiverDelegate_set__archiverWillFinish__handler(
			string objUuid, string value);

		/// <summary>
		/// Reading the flag triggers the shared native initialisation before this type is used; the
		/// body is empty on purpose.
		/// </summary>
		static NSKeyedArchiverDelegate() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		/// <summary>
		/// Finds which optional callbacks a subclass overrides and registers only those natively,
		/// so methods that are not overridden cost no managed round trip.
		/// </summary>
		protected override void _InitImplementedMethods() {
			base._InitImplementedMethods();

			// Compared with a method's declaring type: if a subclass overrides the method, the
			// bound delegate's method is declared on that subclass and not on this class.
			Type baseType = typeof(NSKeyedArchiverDelegate);
			List<string> optionals = new List<string>();

			// The binding is virtual, so DidEncodeObject resolves to the most derived override
			// before the declaring type is checked.
			if (new Action<NSKeyedArchiver, object>(DidEncodeObject).Method.DeclaringType !=
					baseType) {
				_archiver_didEncodeObject__handler_ref =
					DidEncodeObject;
				_archiver_didEncodeObject__handler =
					_archiver_didEncodeObject__handler_ref;
				optionals.Add("archiver:didEncodeObject:");
			}
			// This one returns a value, so a handler is registered only when a subclass overrides
			// it; the base version returning null is never called natively.
			if (new Func<NSKeyedArchiver, object, object>(WillEncodeObject).Method.DeclaringType !=
					baseType) {
				_archiver_willEncodeObject__handler_ref =
					WillEncodeObject;
				_archiver_willEncodeObject__handler =
					_archiver_willEncodeObject__handler_ref;
				optionals.Add("archiver:willEncodeObject:");
			}
			if (new Action<NSKeyedArchiver, object, object>(WillReplaceObject).Method.DeclaringType !=
					baseType) {
				_archiver_willReplaceObject_withObject__handler_ref =
					WillReplaceObject;
				_archiver_willReplaceObject_withObject__handler =
					_archiver_willReplaceObject_withObject__handler_ref;
				optionals.Add("archiver:willReplaceObject:withObject:");
			}
			// DidFinish and WillFinish are checked separately, so a subclass may take one without
			// the other.
			if (new Action<NSKeyedArchiver>(DidFinish).Method.DeclaringType !=
					baseType) {
				_archiverDidFinish__handler_ref =
					DidFinish;
				_archiverDidFinish__handler =
					_archiverDidFinish__handler_ref;
				optionals.Add("archiverDidFinish:");
			}
			if (new Action<NSKeyedArchiver>(WillFinish).Method.DeclaringType !=
					baseType) {
				_archiverWillFinish__handler_ref =
					WillFinish;
				_archiverWillFinish__handler =
					_archiverWillFinish__handler_ref;
				optionals.Add("archiverWillFinish:");
			}

			// When nothing is overridden, the native object is not told about any optional
			// selectors and answers none of them.
			if (optionals.Count > 0) {
				// The selector names must match the native protocol names exactly, colons
				// included, for the native side to route calls here.
				_IosBaseDelegate.UP_ProtocolBase_add_optionals(
					Uuid,
					_Serializer._Serialize(optionals));
			}
		}

		/// <summary>
		/// <para> Tells the delegate that the archiver has archived or encoded the given object.</para>
		///
		/// </summary>
		/// <param name="archiver"> The archiver.</param>
		/// <param name="anObject"> The object that is archived or encoded.</param>
		public virtual void DidEncodeObject(NSKeyedArchiver archiver, object anObject) {}

		/// <summary>
		/// <para> Tells the delegate that the given object will be archived or encoded.</para>
		///
		/// </summary>
		/// <param name="archiver"> The archiver.</param>
		/// <param name="anObject"> The object to be archived or encoded.</param>
		/// <returns> <para> The object to replace object.</para>
		///
		/// </returns>
		public virtual object WillEncodeObject(NSKeyedArchiver archiver, object anObject) {
			// The base version gives back null; this runs only when called directly, since the
			// native side is not told about it unless a subclass overrides it.
			return null;
		}

		/// <summary>
		/// <para> Tells the delegate that the given object will be replaced by the given new object.</para>
		///
		/// </summary>
		/// <param name="archiver"> The archiver.</param>
		/// <param name="anObject">The object that is being replaced.</param>
		/// <param name="newObject">The new object that will be encoded.</param>
		public virtual void WillReplaceObject(NSKeyedArchiver archiver, object anObject, object newObject) {}

		/// <summary>
		/// <para> Tells the delegate that the archiver has finished archiving or encoding an object graph.</para>
		///
		/// </summary>
		/// <param name="archiver"> The archiver.</param>
		public virtual void DidFinish(NSKeyedArchiver archiver) {}

		/// <summary>
		/// <para> Tells the delegate that the archiver is about to finish an archiving or encoding operation.</para>
		///
		/// </summary>
		/// <param name="archiver"> The archiver.</param>
		public virtual void WillFinish(NSKeyedArchiver archiver) {}

		/// <summary>
		/// Assigning here registers the handler with this class's native setter under a callback
		/// key; null clears it.
		/// </summary>
		private Action<NSKeyedArchiver, object> _archiver_didEncodeObject__handler {
			set {
				UP_NSKeyedArchiverDelegate_set__archiver_didEncodeObject__handler(
					Uuid,
					(value == null) ? "" : _CallbackCache._Add(
						_set__archiver_didEncodeObject__handler_value_callback,
						value,
						this));
			}
		}

		/// <summary>
		/// Static so the cache can call it without an instance; it turns the native argument
		/// dictionary into typed values and calls the stored handler.
		/// </summary>
		private static object _set__archiver_didEncodeObject__handler_value_callback(
			Delegate _callbackGeneric,
			Dictionary<string, object> args) {

			// A cast that fails gives a null callback here, and the call below then throws; the
			// cache has to store the matching delegate type.
			Action<NSKeyedArchiver, object> callback =
				_callbackGeneric as Action<NSKeyedArchiver, object>;
			// The archiver comes back as an id and is mapped to a cached wrapper, so the same
			// native archiver gives back the same managed object.
			NSKeyedArchiver archiver = _ObjectCache._Create(
				typeof(NSKeyedArchiver),
				args["archiver"] as string) as NSKeyedArchiver;
			object anObject = _Serializer._Deserialize(args["anObject"]);
			callback(
				archiver,
				anObject);
			// Action callbacks have nothing to return, so null goes back to the native side.
			return null;
		}
		/// <summary>
		/// The archiver uses the returned object in place of the one about to be encoded.
		/// </summary>
		private Func<NSKeyedArchiver, object, object> _archiver_willEncodeObject__handler {
			set {
				UP_NSKeyedArchiverDelegate_set__archiver_willEncodeObject__handler(
					Uuid,
					(value == null) ? "" : _CallbackCache._Add(
						_set__archiver_willEncodeObject__handler_value_callback,
						value,
						this));
			}
		}

		private static object _set__archiver_willEncodeObject__handler_value_callback(
			Delegate _callbackGeneric,
			Dictionary<string, object> args) {

			Func<NSKeyedArchiver, object, object> callback =
				_callbackGeneric as Func<NSKeyedArchiver, object, object>;
			NSKeyedArchiver archiver = _ObjectCache._Create(
				typeof(NSKeyedArchiver),
				args["archiver"] as string) as NSKeyedArchiver;
			object anObject = _Serializer._Deserialize(args["anObject"]);
			// The handler's result is serialized before returning; a null result is serialized as
			// well, and its meaning is left to the native side.
			return _Serializer._Serialize(callback(
				archiver,
				anObject));
		}
		private Action<NSKeyedArchiver, object, object> _archiver_willReplaceObject_withObject__handler {
			set {
				UP_NSKeyedArchiverDelegate_set__archiver_willReplaceObject_withObject__handler(
					Uuid,
					(value == null) ? "" : _CallbackCache._Add(
						_set__archiver_willReplaceObject_withObject__handler_value_callback,
						value,
						this));
			}
		}

		private static object _set__archiver_willReplaceObject_withObject__handler_value_callback(
			Delegate _callbackGeneric,
			Dictionary<string, object> args) {

			Action<NSKeyedArchiver, object, object> callback =
				_callbackGeneric as Action<NSKeyedArchiver, object, object>;
			NSKeyedArchiver archiver = _ObjectCache._Create(
				typeof(NSKeyedArchiver),
				args["archiver"] as string) as NSKeyedArchiver;
			object anObject = _Serializer._Deserialize(args["anObject"]);
			// Both objects are deserialized independently, so equal values in the archive do not
			// mean the same managed reference here.
			object newObject = _Serializer._Deserialize(args["newObject"]);
			callback(
				archiver,
				anObject,
				newObject);
			return null;
		}
		/// <summary>
		/// DidFinish and WillFinish share the same one-argument shape and differ only in which
		/// native setter they register with.
		/// </summary>
		private Action<NSKeyedArchiver> _archiverDidFinish__handler {
			set {
				UP_NSKeyedArchiverDelegate_set__archiverDidFinish__handler(
					Uuid,
					(value == null) ? "" : _CallbackCache._Add(
						_set__archiverDidFinish__handler_value_callback,
						value,
						this));
			}
		}

		private static object _set__archiverDidFinish__handler_value_callback(
			Delegate _callbackGeneric,
			Dictionary<string, object> args) {

			Action<NSKeyedArchiver> callback =
				_callbackGeneric as Action<NSKeyedArchiver>;
			NSKeyedArchiver archiver = _ObjectCache._Create(
				typeof(NSKeyedArchiver),
				args["archiver"] as string) as NSKeyedArchiver;
			// Only the archiver is passed; these notifications carry no object argument.
			callback(archiver);
			return null;
		}
		private Action<NSKeyedArchiver> _archiverWillFinish__handler {
			set {
				UP_NSKeyedArchiverDelegate_set__archiverWillFinish__handler(
					Uuid,
					(value == null) ? "" : _CallbackCache._Add(
						_set__archiverWillFinish__handler_value_callback,
						value,
						this));
			}
		}

		private static object _set__archiverWillFinish__handler_value_callback(
			Delegate _callbackGeneric,
			Dictionary<string, object> args) {

			Action<NSKeyedArchiver> callback =
				_callbackGeneric as Action<NSKeyedArchiver>;
			NSKeyedArchiver archiver = _ObjectCache._Create(
				typeof(NSKeyedArchiver),
				args["archiver"] as string) as NSKeyedArchiver;
			callback(archiver);
			return null;
		}
	}
}
