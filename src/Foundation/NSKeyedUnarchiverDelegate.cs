/*
 * Bridges a native keyed-unarchiver delegate to managed virtual methods. In
 * _InitImplementedMethods, each of the four virtual methods that a subclass overrides is bound as
 * a delegate and assigned to a write-only handler property. That property registers it in
 * _CallbackCache, and all found selectors are then reported to native code in one call. Native
 * calls come back through the static value callbacks, which rebuild the arguments from a
 * string-keyed dictionary, invoke the stored delegate and serialize any result. Methods that are
 * not overridden are never registered.
 */
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.Foundation {

public class NSKeyedUnarchiverDelegate : _IosBaseDelegate {
	#region Class Protocol Methods

	#endregion

	#region Instance Protocol Methods

	#endregion

	#region Handler Methods

	#endregion

	#region Constructors and Handler Bindings
	#region unarchiver:didDecodeObject:
	/// <summary>
	/// Keeps the bound delegate referenced by this instance, since the setter below hands native
	/// code only a cache key string.
	/// </summary>
	private System.Func<NSKeyedUnarchiver,object,object> _unarchiver_didDecodeObject__handler_ref;
	/// <summary>
	/// Write-only. Assigning a delegate adds it to _CallbackCache with its static callback and this
	/// owner, then sends the returned key under this object's Uuid. Assigning null sends an empty
	/// string instead.
	/// </summary>
	private System.Func<NSKeyedUnarchiver,object,object> _unarchiver_didDecodeObject__handler {
		set {
			UP_NSKeyedUnarchiverDelegate_set__unarchiver_didDecodeObject__handler(
				this.Uuid,
				(value == null) ? "" : _CallbackCache._Add(_set__unarchiver_didDecodeObject__handler_value_callback, value, this)
			);
		}
	}
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSKeyedUnarchiverDelegate_set__unarchiver_didDecodeObject__handler(string objUuid, string value);
	
	/// <summary>
	/// Runs when native code invokes unarchiver:didDecodeObject:. The unarchiver arrives as an
	/// identifier string and is wrapped through _ObjectCache, and anObject is deserialized. The
	/// handler's return value is serialized and returned as the callback result.
	/// </summary>
	private static object _set__unarchiver_didDecodeObject__handler_value_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
		var _callback = _callbackGeneric as System.Func<NSKeyedUnarchiver,object,object>;
		var unarchiver = _ObjectCache._Create(typeof(NSKeyedUnarchiver), args["unarchiver"] as string) as NSKeyedUnarchiver;
		var anObject = _Serializer._Deserialize(args["anObject"]);
		return _Serializer._Serialize(_callback(unarchiver, anObject));
	}
	#endregion

	#region unarchiver:willReplaceObject:withObject:
	private System.Action<NSKeyedUnarchiver,object,object> _unarchiver_willReplaceObject_withObject__handler_ref;
	private System.Action<NSKeyedUnarchiver,object,object> _unarchiver_willReplaceObject_withObject__handler {
		set {
			UP_NSKeyedUnarchiverDelegate_set__unarchiver_willReplaceObject_withObject__handler(
				this.Uuid,
				(value == null) ? "" : _CallbackCache._Add(_set__unarchiver_willReplaceObject_withObject__handler_value_callback, value, this)
			);
		}
	}
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSKeyedUnarchiverDelegate_set__unarchiver_willReplaceObject_withObject__handler(string objUuid, string value);
	
	/// <summary>
	/// Rebuilds the same two arguments plus a deserialized newObject. The handler returns nothing,
	/// so null goes back.
	/// </summary>
	private static object _set__unarchiver_willReplaceObject_withObject__handler_value_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
		var _callback = _callbackGeneric as System.Action<NSKeyedUnarchiver,object,object>;
		var unarchiver = _ObjectCache._Create(typeof(NSKeyedUnarchiver), args["unarchiver"] as string) as NSKeyedUnarchiver;
		var anObject = _Serializer._Deserialize(args["anObject"]);
		var newObject = _Serializer._Deserialize(args["newObject"]);
		_callback(unarchiver, anObject, newObject);
		return null;
	}
	#endregion

	#region unarchiverDidFinish:
	private System.Action<NSKeyedUnarchiver> _unarchiverDidFinish__handler_ref;
	private System.Action<NSKeyedUnarchiver> _unarchiverDidFinish__handler {
		set {
			UP_NSKeyedUnarchiverDelegate_set__unarchiverDidFinish__handler(
				this.Uuid,
				(value == null) ? "" : _CallbackCache._Add(_set__unarchiverDidFinish__handler_value_callback, value, this)
			);
		}
	}
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSKeyedUnarchiverDelegate_set__unarchiverDidFinish__handler(string objUuid, string value);
	
	/// <summary>
	/// Only the unarchiver is rebuilt; the willFinish callback below has the same shape.
	/// </summary>
	private static object _set__unarchiverDidFinish__handler_value_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
		var _callback = _callbackGeneric as System.Action<NSKeyedUnarchiver>;
		var unarchiver = _ObjectCache._Create(typeof(NSKeyedUnarchiver), args["unarchiver"] as string) as NSKeyedUnarchiver;
		_callback(unarchiver);
		return null;
	}
	#endregion

	#region unarchiverWillFinish:
	private System.Action<NSKeyedUnarchiver> _unarchiverWillFinish__handler_ref;
	private System.Action<NSKeyedUnarchiver> _unarchiverWillFinish__handler {
		set {
			UP_NSKeyedUnarchiverDelegate_set__unarchiverWillFinish__handler(
				this.Uuid,
				(value == null) ? "" : _CallbackCache._Add(_set__unarchiverWillFinish__handler_value_callback, value, this)
			);
		}
	}
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSKeyedUnarchiverDelegate_set__unarchiverWillFinish__handler(string objUuid, string value);
	
	private static object _set__unarchiverWillFinish__handler_value_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
		var _callback = _callbackGeneric as System.Action<NSKeyedUnarchiver>;
		var unarchiver = _ObjectCache._Create(typeof(NSKeyedUnarchiver), args["unarchiver"] as string) as NSKeyedUnarchiver;
		_callback(unarchiver);
		return null;
	}
	#endregion

	#region Constructors

	/// <summary>
	/// Registers under the native class name "UP_NSKeyedUnarchiverDelegate". Subclasses can supply
	/// their own helper and name through the protected constructor.
	/// </summary>
	public NSKeyedUnarchiverDelegate() : base(_newHelper, "UP_NSKeyedUnarchiverDelegate")  {
	}
	protected NSKeyedUnarchiverDelegate(_NewHelper helper, string className) : base(helper, className) {
	}
	/// <summary>
	/// Reading the flag accesses a static field of _CoreExtrasInit, so the runtime initializes that
	/// type before this one is used.
	/// </summary>
	static NSKeyedUnarchiverDelegate() {
		if(_CoreExtrasInit._initialized) {
		}
	}
	#endregion
	#endregion

	#region Delegate Routed Methods
	/// <summary>
	/// Detects overrides by turning each virtual method into a delegate bound to this instance.
	/// That delegate targets the most derived override, so its Method.DeclaringType differs from
	/// this class exactly when a subclass supplied it. For example, a subclass overriding only
	/// DidFinish gets one handler and the list ["unarchiverDidFinish:"]. A subclass overriding
	/// nothing makes no native call.
	/// </summary>
	protected override void _InitImplementedMethods() {
		base._InitImplementedMethods();
		var baseClass = typeof(NSKeyedUnarchiverDelegate);
		var methods = new System.Collections.Generic.List<string>();
		if(((System.Func<NSKeyedUnarchiver,object,object>)this.DidDecodeObject).Method.DeclaringType != baseClass) {
			this._unarchiver_didDecodeObject__handler_ref = this.DidDecodeObject;
			this._unarchiver_didDecodeObject__handler = this._unarchiver_didDecodeObject__handler_ref;
			methods.Add("unarchiver:didDecodeObject:");
		}
		if(((System.Action<NSKeyedUnarchiver,object,object>)this.WillReplaceObject).Method.DeclaringType != baseClass) {
			this._unarchiver_willReplaceObject_withObject__handler_ref = this.WillReplaceObject;
			this._unarchiver_willReplaceObject_withObject__handler = this._unarchiver_willReplaceObject_withObject__handler_ref;
			methods.Add("unarchiver:willReplaceObject:withObject:");
		}
		if(((System.Action<NSKeyedUnarchiver>)this.DidFinish).Method.DeclaringType != baseClass) {
			this._unarchiverDidFinish__handler_ref = this.DidFinish;
			this._unarchiverDidFinish__handler = this._unarchiverDidFinish__handler_ref;
			methods.Add("unarchiverDidFinish:");
		}
		if(((System.Action<NSKeyedUnarchiver>)this.WillFinish).Method.DeclaringType != baseClass) {
			this._unarchiverWillFinish__handler_ref = this.WillFinish;
			this._unarchiverWillFinish__handler = this._unarchiverWillFinish__handler_ref;
			methods.Add("unarchiverWillFinish:");
		}
		// Selectors are serialized as one list and sent only when at least one override was found.
		if(methods.Count > 0) {
			UP_ProtocolBase_add_optionals(this.Uuid, _Serializer._Serialize(methods));
		}
	}
	#region unarchiver:didDecodeObject:
	/// <summary>
	/// Base implementation. It is never registered, so overriding it is what enables the selector.
	/// </summary>
	public virtual object DidDecodeObject(NSKeyedUnarchiver unarchiver, object anObject) {
		return null;
	}
	#endregion

	#region unarchiver:willReplaceObject:withObject:
	public virtual void WillReplaceObject(NSKeyedUnarchiver unarchiver, object anObject, object newObject) {
	}
	#endregion

	#region unarchiverDidFinish:
	public virtual void DidFinish(NSKeyedUnarchiver unarchiver) {
	}
	#endregion

	#region unarchiverWillFinish:
	public virtual void WillFinish(NSKeyedUnarchiver unarchiver) {
	}
	#endregion
	#endregion
}
}
