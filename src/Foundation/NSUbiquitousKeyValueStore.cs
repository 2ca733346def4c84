/*
 * Wraps the native ubiquitous key-value store, where each instance method forwards this object's
 * Uuid and the key in one native call. Primitive values cross directly, while arrays, dictionaries
 * and arbitrary objects go through _Serializer and NSData goes through its Uuid. Change notices
 * are exposed as events that register handlers with the default NSNotificationCenter, scoped to
 * this store, to any store, or to every notification from this store. The shared store is reached
 * with DefaultStore, which wraps the native identifier through _ObjectCache.
 */
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.Foundation {

public class NSUbiquitousKeyValueStore : NSObject {
	#region Class Native Methods
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSUbiquitousKeyValueStore_defaultStore();
	#endregion

	#region Instance Native Methods
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSUbiquitousKeyValueStore_arrayForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern bool UP_NSUbiquitousKeyValueStore_boolForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSUbiquitousKeyValueStore_dataForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSUbiquitousKeyValueStore_dictionaryForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSUbiquitousKeyValueStore_dictionaryRepresentation(string objUuid);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern double UP_NSUbiquitousKeyValueStore_doubleForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern long UP_NSUbiquitousKeyValueStore_longLongForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSUbiquitousKeyValueStore_objectForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_removeObjectForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_setArray_forKey_(string objUuid, string anArray, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_setBool_forKey_(string objUuid, bool value, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_setData_forKey_(string objUuid, string aData, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_setDictionary_forKey_(string objUuid, string aDictionary, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_setDouble_forKey_(string objUuid, double value, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_setLongLong_forKey_(string objUuid, long value, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_setObject_forKey_(string objUuid, string anObject, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern void UP_NSUbiquitousKeyValueStore_setString_forKey_(string objUuid, string aString, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSUbiquitousKeyValueStore_stringForKey_(string objUuid, string aKey);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern bool UP_NSUbiquitousKeyValueStore_synchronize(string objUuid);
	#endregion

	#region Constructors and Factories
	public NSUbiquitousKeyValueStore(_NewHelper helper) : base(helper) {
	}
	
	public NSUbiquitousKeyValueStore(_NewHelper helper, string uuid) : base(helper) {
		base._Init("NSUbiquitousKeyValueStore", uuid);
	}
	/// <summary>
	/// A null or empty identifier from native allocation leaves _uuid null instead of throwing.
	/// </summary>
	public NSUbiquitousKeyValueStore() : base(_newHelper) {
		string uuid = UP_NSObject_alloc_init("NSUbiquitousKeyValueStore");
		if(uuid != null && uuid.Length > 0) {
			base._Init("NSUbiquitousKeyValueStore", uuid);
		} else {
			this._uuid = null;
		}
	}
	
	/// <summary>
	/// Touches _CoreExtrasInit's static flag so that type is initialized first.
	/// </summary>
	static NSUbiquitousKeyValueStore() {
		if(_CoreExtrasInit._initialized) {
		}
	}
	#endregion

	#region Properties
	/// <summary>
	/// Each constant's value equals its native key name, kept beside the notification name below.
	/// </summary>
	public const string ChangedKeysKey = "NSUbiquitousKeyValueStoreChangedKeysKey";
	public const string ChangeReasonKey = "NSUbiquitousKeyValueStoreChangeReasonKey";
	#endregion

	#region Notifications
	public const string NSUbiquitousKeyValueStoreDidChangeExternallyNotification = "NSUbiquitousKeyValueStoreDidChangeExternallyNotification";
	/// <summary>
	/// Registers with the default center for this notification name, using this store as the sender
	/// filter, so only notices posted for this instance arrive. Removal must pass the same handler
	/// to undo it.
	/// </summary>
	public event System.EventHandler<NSNotificationEventArgs> DidChangeExternally {
		add {
			NSNotificationCenter.DefaultCenter().AddObserver(NSUbiquitousKeyValueStoreDidChangeExternallyNotification, this, value);
		}
		remove {
			NSNotificationCenter.DefaultCenter().RemoveObserver(NSUbiquitousKeyValueStoreDidChangeExternallyNotification, this, value);
		}
	}

	/// <summary>
	/// Uses the same notification with a null sender filter, so a handler added here hears the
	/// notice from any store instance.
	/// </summary>
	public static class AllInstances {
		public static event System.EventHandler<NSNotificationEventArgs> DidChangeExternally {
			add {
				NSNotificationCenter.DefaultCenter().AddObserver(NSUbiquitousKeyValueStoreDidChangeExternallyNotification, null, value);
			}
			remove {
				NSNotificationCenter.DefaultCenter().RemoveObserver(NSUbiquitousKeyValueStoreDidChangeExternallyNotification, null, value);
			}
		}
	}
	/// <summary>
	/// Uses a null name with this store as the filter, so the handler receives every notification
	/// for this instance, not only external changes.
	/// </summary>
	public event System.EventHandler<NSNotificationEventArgs> AllNotifications {
		add {
			NSNotificationCenter.DefaultCenter().AddObserver(null, this, value);
		}
		remove {
			NSNotificationCenter.DefaultCenter().RemoveObserver(null, this, value);
		}
	}
	#endregion

	#region Class Methods
	/// <summary>
	///   Returns whether instances of NSUbiquitousKeyValueStore respond to a selector.
	/// </summary>
	public static bool InstancesRespondToSelector(string selectorName) {
		return NSObject.UP_NSObject_instancesRespondToSelector("NSUbiquitousKeyValueStore", selectorName);
	}
	/// <summary>
	///   Returns whether the NSUbiquitousKeyValueStore class is available at runtime.
	/// </summary>
	public static bool ClassExists {
		get {
			// Treats the class as present when its instances respond to "init".
			return NSUbiquitousKeyValueStore.InstancesRespondToSelector("init");
		}
	}
	public static NSUbiquitousKeyValueStore DefaultStore() {
		string uuid = NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_defaultStore();
		// Wraps the identifier returned for the native shared store through _ObjectCache.
		return _ObjectCache._Create(typeof(NSUbiquitousKeyValueStore), uuid) as NSUbiquitousKeyValueStore;
	}
	#endregion

	#region Instance Methods
	public virtual object[] Array(string aKey) {
		// The `as` cast yields null whenever the deserialized value is not an object[], so an
		// entry of another type comes back as null rather than throwing.
		return _Serializer._Deserialize(NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_arrayForKey_(this.Uuid, aKey)) as object[];
	}

	public virtual bool Bool(string aKey) {
		// Primitive getters return the native result unchanged; the value for an absent key is
		// decided on the native side.
		return NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_boolForKey_(this.Uuid, aKey);
	}

	public virtual NSData Data(string aKey) {
		string uuid = NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_dataForKey_(this.Uuid, aKey);
		return _ObjectCache._Create(typeof(NSData), uuid) as NSData;
	}

	public virtual System.Collections.Generic.Dictionary<object, object> Dictionary(string aKey) {
		// Follows the same cast rule as Array: only a Dictionary<object, object> result survives,
		// and anything else becomes null.
		return _Serializer._Deserialize(NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_dictionaryForKey_(this.Uuid, aKey)) as System.Collections.Generic.Dictionary<object, object>;
	}

	public virtual System.Collections.Generic.Dictionary<object, object> DictionaryRepresentation() {
		// Deserializes the whole store contents into one dictionary under the same cast rule.
		return _Serializer._Deserialize(NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_dictionaryRepresentation(this.Uuid)) as System.Collections.Generic.Dictionary<object, object>;
	}

	public virtual double Double(string aKey) {
		return NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_doubleForKey_(this.Uuid, aKey);
	}

	public virtual long LongLong(string aKey) {
		return NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_longLongForKey_(this.Uuid, aKey);
	}

	public virtual object Object(string aKey) {
		// Untyped read: returns whatever _Serializer produces, with no cast.
		return _Serializer._Deserialize(NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_objectForKey_(this.Uuid, aKey));
	}

	public virtual void RemoveObject(string aKey) {
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_removeObjectForKey_(this.Uuid, aKey);
	}

	public virtual void SetArray(object[] anArray, string aKey) {
		// Serializes the whole array into one string before crossing, so each element must be a
		// value _Serializer can handle.
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_setArray_forKey_(this.Uuid, _Serializer._Serialize(anArray), aKey);
	}

	public virtual void SetBool(bool value, string aKey) {
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_setBool_forKey_(this.Uuid, value, aKey);
	}

	public virtual void SetData(NSData aData, string aKey) {
		// A null aData sends an empty identifier string rather than null.
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_setData_forKey_(this.Uuid, aData == null ? "" : aData.Uuid, aKey);
	}

	public virtual void SetDictionary(System.Collections.Generic.Dictionary<object, object> aDictionary, string aKey) {
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_setDictionary_forKey_(this.Uuid, _Serializer._Serialize(aDictionary), aKey);
	}

	public virtual void SetDouble(double value, string aKey) {
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_setDouble_forKey_(this.Uuid, value, aKey);
	}

	public virtual void SetLongLong(long value, string aKey) {
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_setLongLong_forKey_(this.Uuid, value, aKey);
	}

	public virtual void SetObject(object anObject, string aKey) {
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_setObject_forKey_(this.Uuid, _Serializer._Serialize(anObject), aKey);
	}

	public virtual void SetString(string aString, string aKey) {
		// Unlike SetData, the string is passed as it is, so null is marshaled as null.
		NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_setString_forKey_(this.Uuid, aString, aKey);
	}

	public virtual string String(string aKey) {
		return NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_stringForKey_(this.Uuid, aKey);
	}

	public virtual bool Synchronize() {
		// Returns the native result flag unchanged.
		return NSUbiquitousKeyValueStore.UP_NSUbiquitousKeyValueStore_synchronize(this.Uuid);
	}
	#endregion

	#region Static Sub-Classes
	#endregion
}
}
