/*
 * Exposes static property-list conversion on the native serialization class. Managed values are
 * serialized to strings and native objects are passed by Uuid, with a null NSError or NSData sent
 * as an empty string. Results come back either as an NSData wrapper resolved through _ObjectCache
 * or, when parsing, as values deserialized into managed form.
 */
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.Foundation {

public class NSPropertyListSerialization : NSObject {
	#region Class Native Methods
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSPropertyListSerialization_dataWithPropertyList_format_options_error_(string plist, int format, uint opt, string error);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern bool UP_NSPropertyListSerialization_propertyList_isValidForFormat_(string plist, int format);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	protected static extern string UP_NSPropertyListSerialization_propertyListWithData_options_format_error_(string data, uint opt, int format, string error);
	#endregion

	#region Instance Native Methods
	#endregion

	#region Constructors and Factories
	public NSPropertyListSerialization(_NewHelper helper) : base(helper) {
	}
	
	public NSPropertyListSerialization(_NewHelper helper, string uuid) : base(helper) {
		base._Init("NSPropertyListSerialization", uuid);
	}
	/// <summary>
	/// A null or empty identifier from native allocation leaves _uuid null instead of throwing.
	/// </summary>
	public NSPropertyListSerialization() : base(_newHelper) {
		string uuid = UP_NSObject_alloc_init("NSPropertyListSerialization");
		if(uuid != null && uuid.Length > 0) {
			base._Init("NSPropertyListSerialization", uuid);
		} else {
			this._uuid = null;
		}
	}
	
	/// <summary>
	/// Touches _CoreExtrasInit's static flag so that type is initialized first.
	/// </summary>
	static NSPropertyListSerialization() {
		if(_CoreExtrasInit._initialized) {
		}
	}
	#endregion

	#region Class Methods
	/// <summary>
	///   Returns whether instances of NSPropertyListSerialization respond to a selector.
	/// </summary>
	public static bool InstancesRespondToSelector(string selectorName) {
		return NSObject.UP_NSObject_instancesRespondToSelector("NSPropertyListSerialization", selectorName);
	}
	/// <summary>
	///   Returns whether the NSPropertyListSerialization class is available at runtime.
	/// </summary>
	public static bool ClassExists {
		get {
			// Treats the class as present when its instances respond to "init".
			return NSPropertyListSerialization.InstancesRespondToSelector("init");
		}
	}
	public static NSData Data(object plist, NSPropertyListFormat format, uint opt, NSError error) {
		// The format enum crosses as its int value and the options as an unsigned mask. The
		// returned identifier is wrapped as NSData through _ObjectCache.
		string uuid = NSPropertyListSerialization.UP_NSPropertyListSerialization_dataWithPropertyList_format_options_error_(_Serializer._Serialize(plist), (int)format, opt, error == null ? "" : error.Uuid);
		return _ObjectCache._Create(typeof(NSData), uuid) as NSData;
	}

	/// <summary>
	/// Validity check only: the serialized plist is tested against the given format.
	/// </summary>
	public static bool PropertyList(object plist, NSPropertyListFormat format) {
		return NSPropertyListSerialization.UP_NSPropertyListSerialization_propertyList_isValidForFormat_(_Serializer._Serialize(plist), (int)format);
	}

	/// <summary>
	/// The returned list is deserialized into managed values.
	/// </summary>
	public static object PropertyList(NSData data, uint opt, NSPropertyListFormat format, NSError error) {
		// Shares the name PropertyList with the validity check and differs only by parameters.
		// This overload parses and returns the deserialized managed value.
		return _Serializer._Deserialize(NSPropertyListSerialization.UP_NSPropertyListSerialization_propertyListWithData_options_format_error_(data == null ? "" : data.Uuid, opt, (int)format, error == null ? "" : error.Uuid));
	}
	#endregion

	#region Instance Methods
	#endregion

	#region Static Sub-Classes
	#endregion
}
}
