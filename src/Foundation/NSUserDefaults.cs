/*
 * Wraps a native user-defaults object that is reached only through a string handle, Uuid, which
 * every instance method passes as the first argument to a matching native function. Scalars cross
 * the boundary directly. Arrays and dictionaries travel as strings written or read by _Serializer.
 * Native object results come back as handles that _ObjectCache._Create turns into managed
 * wrappers. The static constructor touches _CoreExtrasInit so its native setup runs before any
 * member here is used. Change notifications go through the default NSNotificationCenter, either
 * for one instance or for all instances.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSUserDefaults : NSObject
{
#region Externs
/// <summary>
/// Apart from the reset, standard and alloc entries, each native function takes the instance handle
/// first. Any value that is not a bool, int, float or double is passed and returned as a string.
/// </summary>
[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_resetStandardUserDefaults();
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_standardUserDefaults();
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_addSuiteNamed_(string objUuid, string suiteName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_arrayForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern bool UP_NSUserDefaults_boolForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_dataForKey_(string objUuid, string defaultName);

	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_dictionaryForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_dictionaryRepresentation(string objUuid);

	[DllImport("__Internal")]
	protected static extern double UP_NSUserDefaults_doubleForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern float UP_NSUserDefaults_floatForKey_(string objUuid, string defaultName);

	/// <summary>
	/// Receives the class name rather than a handle, because no instance exists yet; the returned
	/// string is the new object's handle.
	/// </summary>
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_alloc_initWithUser_(string className, string username);
	
	[DllImport("__Internal")]
	protected static extern int UP_NSUserDefaults_integerForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_objectForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern bool UP_NSUserDefaults_objectIsForcedForKey_(string objUuid, string key);
	
	[DllImport("__Internal")]
	protected static extern bool UP_NSUserDefaults_objectIsForcedForKey_inDomain_(string objUuid, string key, string domain);

	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_persistentDomainForName_(string objUuid, string domainName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_persistentDomainNames(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_registerDefaults_(string objUuid, string registrationDictionary);

	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_removeObjectForKey_(string objUuid, string defaultName);

	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_removePersistentDomainForName_(string objUuid, string domainName);
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_removeSuiteNamed_(string objUuid, string suiteName);
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_removeVolatileDomainForName_(string objUuid, string domainName);
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_setBool_forKey_(string objUuid, bool value, string defaultName);

	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_setDouble_forKey_(string objUuid, double value, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_setFloat_forKey_(string objUuid, float value, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_setInteger_forKey_(string objUuid, int value, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_setObject_forKey_(string objUuid, string value, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_setPersistentDomain_forName_(string objUuid, string domain, string domainName);
	
	/// <summary>
	/// Takes the URL's native handle, not the URL text; see SetURL for how a null URL is sent.
	/// </summary>
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_setURL_forKey_(string objUuid, string url, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern void UP_NSUserDefaults_setVolatileDomain_forName_(string objUuid, string domain, string domainName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_stringArrayForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_stringForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern bool UP_NSUserDefaults_synchronize(string objUuid);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_URLForKey_(string objUuid, string defaultName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_volatileDomainForName_(string objUuid, string domainName);
	
	[DllImport("__Internal")]
	protected static extern string UP_NSUserDefaults_volatileDomainNames(string objUuid);
#endregion

#region Notification keys
/// <!-- No overview for this constant in the documentation. --><para>
	///</para>
	/// <para>declared in Foundation/NSUserDefaults.h</para>
	public const string NSUserDefaultsDidChangeNotification = "NSUserDefaultsDidChangeNotification";
	
	#endregion
	
	/// <summary>
	/// For internal use only, do not call directly. Use _New() to safely handle cases where this class already exists.
	/// </summary>
	public NSUserDefaults(_IosBaseClass._NewHelper helper) : base(helper) { }
	
	/// <summary>
	/// For internal use only, do not call directly. Use _New() to safely handle cases where this class already exists.
	/// </summary>
	public NSUserDefaults(_IosBaseClass._NewHelper helper, string uuid) : base(helper) 
	{
		// Binds the wrapper to an existing native object instead of allocating a new one.
		_Init("NSUserDefaults", uuid);
	}

	/// <summary>
	/// Alloc Init constructor
	/// </summary>
	public NSUserDefaults() : base(_IosBaseClass._newHelper)
	{
		var tempUuid = _IosBaseClass.UP_NSObject_alloc_init("NSUserDefaults");
		// A null or empty handle means no native object was produced; in that case _Init is
		// skipped and _uuid is left null.
		if ((tempUuid != null) && (tempUuid.Length > 0))
		{
			_Init("NSUserDefaults", tempUuid);
		}
		else
		{
			_uuid = null;
		}
	}
	
	/// <summary>
	/// corresponds to alloc initWithUser:
	/// </summary>
	/// <see cref="UP_NSUserDefaults_alloc_initWithUser_"/>
	public NSUserDefaults(String username) : base(_IosBaseClass._newHelper)
	{
		var tempUuid = UP_NSUserDefaults_alloc_initWithUser_("NSUserDefaults", username);
		// Applies the same empty-handle rule as the parameterless constructor, this time to the
		// initWithUser: result.
		if ((tempUuid != null) && (tempUuid.Length > 0))
		{
			_Init("NSUserDefaults", tempUuid);
		}
		else
		{
			_uuid = null;
		}
	}

	/// <summary>
	/// Makes sure the native extras module is initialized before first use.
	/// </summary>
	static NSUserDefaults()
	{
		// The body is empty; only the read matters. Reading the static field forces the static
		// constructor of _CoreExtrasInit to run, and C# runs it only once, so native setup happens
		// before this class calls into native code. Removing the read would drop that ordering.
		if (_CoreExtrasInit._initialized)
		{
		}
	}

	/// <summary>
	/// Instance event handler to subscribe to the notification DidChange
	/// </summary>
	public event EventHandler<NSNotificationEventArgs> DidChange
	{
		add
		{
			// Registers the handler for this one notification name with this instance as the
			// object filter. To undo it, remove must pass the same name, object and handler.
			NSNotificationCenter.DefaultCenter().AddObserver(NSUserDefaultsDidChangeNotification, this, value);
		} 
		remove
		{
			NSNotificationCenter.DefaultCenter().RemoveObserver(NSUserDefaultsDidChangeNotification, this, value);
		}
	}
	
	public event EventHandler<NSNotificationEventArgs> AllNotifications
	{
		add
		{
			// Passes null in place of a notification name, so the only filter given is this
			// instance as the object.
			NSNotificationCenter.DefaultCenter().AddObserver(null, this, value);
		} 
		remove
		{
			NSNotificationCenter.DefaultCenter().RemoveObserver(null, this, value);
		}
	}
	
	/// <summary>
	/// AllInstances event handler to subscribe to the notification DidChange
	/// </summary>
	public static class AllInstances
	{
		public static event EventHandler<NSNotificationEventArgs> DidChange
		{
			add
			{
				// Passes null as the object, so the subscription is not tied to any one
				// NSUserDefaults instance.
				NSNotificationCenter.DefaultCenter().AddObserver(NSUserDefaultsDidChangeNotification, null, value);
			}
			remove
			{
				NSNotificationCenter.DefaultCenter().RemoveObserver(NSUserDefaultsDidChangeNotification, null, value);
			}
		}
	}
	public static bool InstancesRespondToSelector(string selectorName)
	{
		// Asks the native runtime about the class named NSUserDefaults, not about any particular
		// instance.
		return UP_NSObject_instancesRespondToSelector("NSUserDefaults", selectorName);
	}
	// This is true if this type or a subtype exist
	public static bool ClassExists
	{
		get
		{
			// Uses "init" as the probe selector: if instances answer it, the class is taken to be
			// present.
			return InstancesRespondToSelector("init");
		}
	}
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in Foundation/NSUserDefaults.h</para>
	public static void ResetStandardUserDefaults() {
		UP_NSUserDefaults_resetStandardUserDefaults();
	}
	
	/// <!-- No overview for this method in the documentation. --><para>
	///</para>
	/// <para>declared in Foundation/NSUserDefaults.h</para>
	public static NSUserDefaults StandardUserDefaults() {
		// The native call returns a handle, which _ObjectCache._Create maps to a wrapper. The as
		// cast yields null if that wrapper is not an NSUserDefaults.
		var result = UP_NSUserDefaults_standardUserDefaults();
		return _ObjectCache._Create(typeof(NSUserDefaults), result) as NSUserDefaults;
	}

    public virtual void AddSuiteNamed(string suiteName) {
		// Passes the suite name together with this instance's handle; RemoveSuiteNamed is its
		// counterpart.
		UP_NSUserDefaults_addSuiteNamed_(Uuid, suiteName);
	}
	
	
	public virtual object[] Array(string defaultName) {
		// The native array comes back as a serialized string. If it does not deserialize to
		// object[], the as cast returns null instead of throwing.
		return _Serializer._Deserialize(UP_NSUserDefaults_arrayForKey_(Uuid, defaultName)) as object[];
	}
	
	public virtual bool Bool(string defaultName) {
		return UP_NSUserDefaults_boolForKey_(Uuid, defaultName);
	}
	
	public virtual NSData Data(string defaultName) {
		var result = UP_NSUserDefaults_dataForKey_(Uuid, defaultName);
		// Uses the same handle-to-wrapper step as StandardUserDefaults, typed here as NSData.
		return _ObjectCache._Create(typeof(NSData), result) as NSData;
	}

	public virtual Dictionary<object, object> Dictionary(string defaultName) {
		return _Serializer._Deserialize(UP_NSUserDefaults_dictionaryForKey_(Uuid, defaultName)) as Dictionary<object, object>;
	}
	
	public virtual Dictionary<object, object> DictionaryRepresentation() {
		// Takes no key: the native result for this instance is deserialized in one step and cast,
		// yielding null when it is not a Dictionary<object, object>.
		return _Serializer._Deserialize(UP_NSUserDefaults_dictionaryRepresentation(Uuid)) as Dictionary<object, object>;
	}
	
	public virtual double Double(string defaultName) {
		return UP_NSUserDefaults_doubleForKey_(Uuid, defaultName);
	}
	
	public virtual float Float(string defaultName) {
		return UP_NSUserDefaults_floatForKey_(Uuid, defaultName);
	}
	
	public virtual int Integer(string defaultName) {
		return UP_NSUserDefaults_integerForKey_(Uuid, defaultName);
	}
	
	public virtual object Object(string defaultName) {
		// Unlike the typed getters, the deserialized value is returned without a cast, so its
		// runtime type is whatever _Serializer produced.
		return _Serializer._Deserialize(UP_NSUserDefaults_objectForKey_(Uuid, defaultName));
	}
	
	/// <summary>
	/// Maps to objectIsForcedForKey:; the overload below adds a domain argument.
	/// </summary>
	public virtual bool ObjectIs(string key) {
		return UP_NSUserDefaults_objectIsForcedForKey_(Uuid, key);
	}
	
	public virtual bool ObjectIs(string key, string domain) {
		return UP_NSUserDefaults_objectIsForcedForKey_inDomain_(Uuid, key, domain);
	}
	
	public virtual Dictionary<object, object> PersistentDomain(string domainName) {
		return _Serializer._Deserialize(UP_NSUserDefaults_persistentDomainForName_(Uuid, domainName)) as Dictionary<object, object>;
	}
	
	public virtual object[] PersistentDomainNames() {
		return _Serializer._Deserialize(UP_NSUserDefaults_persistentDomainNames(Uuid)) as object[];
	}

	public virtual void RegisterDefaults(Dictionary<object, object> registrationDictionary) {
		// The dictionary is serialized to a string before the call, so its keys and values must be
		// types that _Serializer can handle.
		UP_NSUserDefaults_registerDefaults_(Uuid, _Serializer._Serialize(registrationDictionary));
	}

	public virtual void RemoveObject(string defaultName) {
		UP_NSUserDefaults_removeObjectForKey_(Uuid, defaultName);
	}

	public virtual void RemovePersistentDomain(string domainName) {
		UP_NSUserDefaults_removePersistentDomainForName_(Uuid, domainName);
	}
	
	public virtual void RemoveSuiteNamed(string suiteName) {
		UP_NSUserDefaults_removeSuiteNamed_(Uuid, suiteName);
	}
	
	public virtual void RemoveVolatileDomain(string domainName) {
		UP_NSUserDefaults_removeVolatileDomainForName_(Uuid, domainName);
	}
	
	public virtual void SetBool(bool value, string defaultName) {
		// Value comes before key here and in every Set method, matching the native argument order.
		UP_NSUserDefaults_setBool_forKey_(Uuid, value, defaultName);
	}

	public virtual void SetDouble(double value, string defaultName) {
		UP_NSUserDefaults_setDouble_forKey_(Uuid, value, defaultName);
	}
	
	public virtual void SetFloat(float value, string defaultName) {
		UP_NSUserDefaults_setFloat_forKey_(Uuid, value, defaultName);
	}
	
	public virtual void SetInteger(int value, string defaultName) {
		UP_NSUserDefaults_setInteger_forKey_(Uuid, value, defaultName);
	}
	
	public virtual void SetObject(object value, string defaultName) {
		// The value is serialized to a string first, so the native side receives text rather than
		// an object handle.
		UP_NSUserDefaults_setObject_forKey_(Uuid, _Serializer._Serialize(value), defaultName);
	}
	
	public virtual void SetPersistentDomain(Dictionary<object, object> domain, string domainName) {
		UP_NSUserDefaults_setPersistentDomain_forName_(Uuid, _Serializer._Serialize(domain), domainName);
	}
	
	public virtual void SetURL(NSURL url, string defaultName) {
		// A null URL is sent as an empty string; any other URL is sent as its native handle. The
		// URL text itself is never passed from here.
		UP_NSUserDefaults_setURL_forKey_(Uuid, url == null ? "" : url.Uuid, defaultName);
	}
	
	public virtual void SetVolatileDomain(Dictionary<object, object> domain, string domainName) {
		UP_NSUserDefaults_setVolatileDomain_forName_(Uuid, _Serializer._Serialize(domain), domainName);
	}
	
	public virtual object[] StringArray(string defaultName) {
		// Deserialized to object[] rather than string[], so each element is typed object.
		return _Serializer._Deserialize(UP_NSUserDefaults_stringArrayForKey_(Uuid, defaultName)) as object[];
	}
	
	public virtual string String(string defaultName) {
		// Returned as the raw native string with no deserialization, unlike the collection
		// getters.
		return UP_NSUserDefaults_stringForKey_(Uuid, defaultName);
	}
	
	public virtual bool Synchronize() {
		return UP_NSUserDefaults_synchronize(Uuid);
	}
	
	public virtual NSURL URL(string defaultName) {
		var result = UP_NSUserDefaults_URLForKey_(Uuid, defaultName);
		// Wraps the returned handle as NSURL; a wrapper of any other type becomes null through the
		// as cast.
		return _ObjectCache._Create(typeof(NSURL), result) as NSURL;
	}
	
	public virtual Dictionary<object, object> VolatileDomain(string domainName) {
		// Follows the same deserialize-and-cast pattern as PersistentDomain, and
		// VolatileDomainNames below mirrors PersistentDomainNames.
		return _Serializer._Deserialize(UP_NSUserDefaults_volatileDomainForName_(Uuid, domainName)) as Dictionary<object, object>;
	}
	
	public virtual object[] VolatileDomainNames() {
		return _Serializer._Deserialize(UP_NSUserDefaults_volatileDomainNames(Uuid)) as object[];
	}
	}
}
