using System;
using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// <para> A concrete subclass of NSCoder that provides a means of decoding data
	/// encoded by NSKeyedArchiver</para>
	/// <remarks>
	/// <para>
	/// When you unarchive a keyed archive, NSKeyedUnarchiver transparently unpacks the
	/// contents into the object graphs you are expecting. NSKeyedUnarchiver also
	/// provides methods to conditionally decode objects, and to decode objects that
	/// are replacements for other objects.
	/// </para>
	///
	/// <para> When NSKeyedUnarchiver decodes an archived object, it invokes the
	/// -initWithCoder: method of each object that is being unarchived.
	/// -initWithCoder: should decode instance variables, do any other
	/// necessary setup, and return self. </para>
	/// </remarks>
	/// </summary>
	public class NSKeyedUnarchiver : NSCoder {

		/// <summary>
		/// <para> Decompresses an object graph from the specified keyed archive.</para>
		///
		/// </summary>
		/// <param name="data"> The encoded graph.</param>
		/// <returns> <para> The object graph contained in data.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern string UP_NSKeyedUnarchiver_unarchiveObjectWithData_(
			string data);

		/// <summary>
		/// <para> Decompresses an object graph from the specified file containing a keyed archive.</para>
		///
		/// </summary>
		/// <param name="path"> A string that specifies the location of the file.</param>
		/// <returns> <para> The object graph contained in the file.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern string UP_NSKeyedUnarchiver_unarchiveObjectWithFile_(
			string path);

		/// <summary>
		/// <para> Returns a Boolean value indicating whether there is an encoded
		/// value for a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to check.</param>
		/// <returns> <para> <code>YES</code> if there is a value encoded in the
		/// archived file for key, otherwise <code>NO</code>.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern bool UP_NSKeyedUnarchiver_containsValueForKey_(
			string objUuid, string key);

		/// <summary>
		/// <para> Returns the Boolean associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The Boolean for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern bool UP_NSKeyedUnarchiver_decodeBoolForKey_(
			string objUuid, string key);

		/// <summary>
		/// <para> Returns the double associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The .double value for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern double UP_NSKeyedUnarchiver_decodeDoubleForKey_(
			string objUuid, string key);

		/// <summary>
		/// <para> Returns the float associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The float for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern float UP_NSKeyedUnarchiver_decodeFloatForKey_(
			string objUuid, string key);

		/// <summary>
		/// <para> Returns the 32-bit integer associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The 32-bit integer for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern int UP_NSKeyedUnarchiver_decodeInt32ForKey_(
			string objUuid, string key);

		/// <summary>
		/// <para> Returns the 64-bit integer associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The 64-bit integer for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern long UP_NSKeyedUnarchiver_decodeInt64ForKey_(
			string objUuid, string key);

		/// <summary>
		/// <para> Returns the integer associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The integer for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern int UP_NSKeyedUnarchiver_decodeIntForKey_(
			string objUuid, string key);

		/// <summary>
		/// <para> Returns an object associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The object for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern string UP_NSKeyedUnarchiver_decodeObjectForKey_(
			string objUuid, string key);

		/// <summary>
		/// <para> Returns the unarchiver's delegate.</para>
		///
		/// </summary>
		/// <returns> <para> The unarchiver’s delegate.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern string UP_NSKeyedUnarchiver_delegate(
			string objUuid);

		/// <summary>
		/// Marks the end of reading from this unarchiver on the native side.
		/// </summary>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedUnarchiver_finishDecoding(
			string objUuid);

		/// <summary>
		/// <para> Returns an initialized NSKeyedUnarchiver instance that decodes an archive from the data that you provide.</para>
		///
		/// </summary>
		/// <param name="data"> A block of typed data containing an archived object graph.</param>
		/// <returns> <para> An initialized NSKeyedUnarchiver instance that decodes an archive from data.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern string UP_NSKeyedUnarchiver_alloc_initForReadingWithData_(
			string className, string data);

		/// <summary>
		/// <para> Sets the unarchiver's delegate to a given object.</para>
		///
		/// </summary>
		/// <param name="aDelegate"> The delegate for the receiver.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedUnarchiver_setDelegate_(
			string objUuid, string aDelegate);

		/// <summary>
		/// Wraps without allocating; the instance has no native id until one is assigned elsewhere.
		/// </summary>
		public NSKeyedUnarchiver(_IosBaseClass._NewHelper helper) : base(helper) {}

		/// <summary>
		/// Binds to an existing native unarchiver by id, as when one is passed in from a callback.
		/// </summary>
		public NSKeyedUnarchiver(_IosBaseClass._NewHelper helper,
			string uuid) : base(helper) {
			_Init("NSKeyedUnarchiver", uuid);
		}

		/// <summary>
		/// <para>
		/// Returns an NSKeyedUnarchiver object initialized for decoding
		/// </para>
		///
		/// </summary>
		public NSKeyedUnarchiver()
		: base(_newHelper) {
			// An unarchiver made with plain init has no data to read; decoding results then depend
			// entirely on the native side.
			string uuid = _IosBaseClass.UP_NSObject_alloc_init(
				"NSKeyedUnarchiver");

			// An empty or null id means allocation failed; the wrapper stays with a null id and
			// does not register.
			if (uuid != null && uuid.Length > 0) {
				_Init("NSKeyedUnarchiver", uuid);
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// <para> Returns an initialized NSKeyedUnarchiver instance that decodes an archive from data.</para>
		///
		/// </summary>
		/// <param name="data"> A block of typed data containing an archived object graph.</param>
		public NSKeyedUnarchiver(NSData data)
		: base(_newHelper) {
			// Allocation and initialisation with the data happen in one native call; null data is
			// sent as an empty id.
			string uuid = UP_NSKeyedUnarchiver_alloc_initForReadingWithData_(
				"NSKeyedUnarchiver",
				(data == null) ? "" : data.Uuid);

			// The native side returns no id when it cannot read the data, which leaves this
			// wrapper with a null id.
			if (uuid != null && uuid.Length > 0) {
				_Init("NSKeyedUnarchiver", uuid);
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// Reading the flag forces shared native setup first; the empty body is intended.
		/// </summary>
		static NSKeyedUnarchiver() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		/// <summary>
		/// Checks the native class by name, with no instance needed.
		/// </summary>
		public static bool
			InstancesRespondToSelector(
			string selectorName) {

			return NSObject.UP_NSObject_instancesRespondToSelector(
				"NSKeyedUnarchiver",
				selectorName);
		}

		/// <summary>
		/// <para> Whether the platform class exists in the framework.</para>
		///
		/// </summary>
		new public static bool ClassExists {
			// Present means instances answer init; a missing class yields false.
			get {
				return InstancesRespondToSelector("init");
			}
		}

		/// <summary>
		/// <para> Decompresses an object graph from the specified keyed archive.</para>
		///
		/// </summary>
		/// <param name="data"> The encoded graph.</param>
		/// <returns> <para> The object graph contained in data.</para>
		///
		/// </returns>
		public static object UnarchiveObject(NSData data) {
			// Null data is sent as an empty id. The native result is the serialized root object,
			// rebuilt here as DecodeObject does.
			return _Serializer._Deserialize(UP_NSKeyedUnarchiver_unarchiveObjectWithData_(
				(data == null) ? "" : data.Uuid));
		}

		/// <summary>
		/// <para> Decompresses an object graph from the specified file containing a keyed archive.</para>
		///
		/// </summary>
		/// <param name="path"> A string that specifies the location of the file.</param>
		/// <returns> <para> The object graph contained in the file.</para>
		///
		/// </returns>
		public static object UnarchiveObject(string path) {
			// The file path is passed as given, with no checks on this side; the result is
			// rebuilt as in the data overload.
			return _Serializer._Deserialize(UP_NSKeyedUnarchiver_unarchiveObjectWithFile_(path));
		}

		/// <summary>
		/// <para> Returns a Boolean value indicating whether there is an encoded
		/// value for a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to check.</param>
		/// <returns> <para> <code>YES</code> if there is a value encoded in the
		/// archived file for key, otherwise <code>NO</code>.</para>
		///
		/// </returns>
		public override bool ContainsValue(string key) {
			// Use this to tell a key that is absent from one stored with a zero or false value,
			// because the decode calls return defaults for missing keys.
			return UP_NSKeyedUnarchiver_containsValueForKey_(
				Uuid,
				key);
		}

		/// <summary>
		/// <para> Returns the Boolean associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The Boolean for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		public override bool DecodeBool(string key) {
			// A missing key comes back as false, the same as a stored false.
			return UP_NSKeyedUnarchiver_decodeBoolForKey_(
				Uuid,
				key);
		}

		/// <summary>
		/// <para> Returns the double associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The .double value for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		public override double DecodeDouble(string key) {
			// A missing key comes back as 0.0.
			return UP_NSKeyedUnarchiver_decodeDoubleForKey_(
				Uuid,
				key);
		}

		/// <summary>
		/// <para> Returns the float associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The float for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		public override float DecodeFloat(string key) {
			return UP_NSKeyedUnarchiver_decodeFloatForKey_(
				Uuid,
				key);
		}

		/// <summary>
		/// <para> Returns the 32-bit integer associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The 32-bit integer for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		public override int DecodeInt32(string key) {
			// A missing key comes back as 0, with no way to tell it from a stored zero.
			return UP_NSKeyedUnarchiver_decodeInt32ForKey_(
				Uuid,
				key);
		}

		/// <summary>
		/// <para> Returns the 64-bit integer associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The 64-bit integer for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		public override long DecodeInt64(string key) {
			// A missing key comes back as 0; the full 64-bit range is kept.
			return UP_NSKeyedUnarchiver_decodeInt64ForKey_(
				Uuid,
				key);
		}

		/// <summary>
		/// <para> Returns the integer associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The integer for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		public override int DecodeInt(string key) {
			// Reads the plain integer entry; an archive written with the 64-bit call may hold
			// values that do not fit.
			return UP_NSKeyedUnarchiver_decodeIntForKey_(
				Uuid,
				key);
		}

		/// <summary>
		/// <para> Returns an object associated with a given key.</para>
		///
		/// </summary>
		/// <param name="key"> The key for the entry to search.</param>
		/// <returns> <para> The object for the entry associated with <code>key</code>.</para>
		///
		/// </returns>
		public override object DecodeObject(string key) {
			// The native value comes back serialized and is rebuilt here; a missing key gives
			// whatever the serializer returns for a null value.
			return _Serializer._Deserialize(UP_NSKeyedUnarchiver_decodeObjectForKey_(
				Uuid,
				key));
		}

		/// <summary>
		/// <para> Returns the unarchiver's delegate.</para>
		///
		/// </summary>
		/// <returns> <para> The unarchiver’s delegate.</para>
		///
		/// </returns>
		public virtual NSKeyedUnarchiverDelegate Delegate() {
			// The delegate id is mapped back through the object cache to a wrapper.
			string _retVal = UP_NSKeyedUnarchiver_delegate(Uuid);
			return _ObjectCache._Create(
				typeof(NSKeyedUnarchiverDelegate),
				_retVal) as NSKeyedUnarchiverDelegate;
		}

		/// <summary>
		/// Finishes reading on the native side; further decode calls then depend on native
		/// behaviour.
		/// </summary>
		public virtual void FinishDecoding() {
			UP_NSKeyedUnarchiver_finishDecoding(Uuid);
		}

		/// <summary>
		/// <para> Sets the unarchiver's delegate to a given object.</para>
		///
		/// </summary>
		/// <param name="aDelegate"> The delegate for the receiver.</param>
		public virtual void SetDelegate(NSKeyedUnarchiverDelegate aDelegate) {
			// A null delegate is sent as an empty id, which clears the delegate natively.
			UP_NSKeyedUnarchiver_setDelegate_(
				Uuid,
				(aDelegate == null) ? "" : aDelegate.Uuid);
		}
	}
}
