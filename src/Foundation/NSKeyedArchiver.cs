using System;
using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// <para> A concrete subclass of NSCoder that provides a simple means of archiving an object graph.</para>
	/// <remarks>
	/// <para> You typically use this class to write a serialized form of one
	/// object (and any other objects to which it refers) to a stream. </para>
	///
	/// <para> The interface of NSKeyedArchiver is nearly identical to that
	/// of NSArchiver and they share the same encoding constraints, except
	/// that keys can be non-empty ASCII NSString objects instead of 32-bit
	/// integers. </para>
	///
	/// <para> Use an NSKeyedUnarchiver object to decode a serialized object produced
	/// by an NSKeyedArchiver object. </para>
	/// </remarks>
	/// </summary>
	public class NSKeyedArchiver : NSCoder {

		/// <summary>
		/// <para> Returns the archive of the object graph rooted at a given object in a data object.</para>
		/// <remarks>
		/// <para> This method is equivalent to allocating an archiver and
		/// initializing it with <see cref="InitForWritingWithMutableData" />, encoding an object,
		/// <see cref="FinishEncoding" />, then returning the NSMutableData object. </para>
		/// <para> </para>
		/// <para> You can have multiple root objects for a given byte stream
		/// by using this method or by calling <see cref="EncodeObjectforKey" /> and
		/// specifying different keys for different object roots. </para>
		///
		/// </remarks>
		/// </summary>
		/// <param name="rootObject"> The root object for the object graph.</param>
		/// <returns> <para> A data object containing the encoded object graph.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern string UP_NSKeyedArchiver_archivedDataWithRootObject_(
			string rootObject);

		/// <summary>
		/// <para> Encodes the object graph for a given root object into a new <see cref="NSData" /> object and
		/// atomically writes the bytes in the data object to a file at the specified path.</para>
		/// <remarks>
		/// <para> This method is equivalent to allocating an archiver and
		/// initializing it with <see cref="InitForWritingWithMutableData" />, encoding an object,
		/// <see cref="FinishEncoding" /> then writing the encoded data to a file at a specified
		/// path using <see cref="DataWithFileAtomically" />. </para>
		/// <para> </para>
		/// <para> You can have multiple root objects for a given byte stream
		/// by using this method or by calling <see cref="EncodeObjectforKey" /> and
		/// specifying different keys for different object roots. </para>
		///
		/// </remarks>
		/// </summary>
		/// <param name="rootObject"> The root object for the object graph.</param>
		/// <param name="path"> The path to a file.</param>
		/// <returns> <para> YES if data is successfully written to the file at path atomically,
		/// otherwise NO. <see cref="DataWriteToFileAtomically" /> for further information
		/// on the handling of the parameters. </para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern bool UP_NSKeyedArchiver_archiveRootObject_toFile_(
			string rootObject, string path);

		/// <summary>
		/// <para> Returns the archive's delegate.</para>
		///
		/// </summary>
		/// <returns> <para> The archive’s delegate.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern string UP_NSKeyedArchiver_delegate(
			string objUuid);

		/// <summary>
		/// <para> Encodes a Boolean in the receiver.</para>
		///
		/// </summary>
		/// <param name="boolv"> The Boolean to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_encodeBool_forKey_(
			string objUuid, bool boolv, string key);

		/// <summary>
		/// <para> Conditionally encodes a given object to the archive using a given key.</para>
		///
		/// </summary>
		/// <param name="objv"> The object to encode.</param>
		/// <param name="key"> The key to uniquely identify the object.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_encodeConditionalObject_forKey_(
			string objUuid, string objv, string key);

		/// <summary>
		/// <para> Encodes a double in the receiver as an NSNumber.</para>
		///
		/// </summary>
		/// <param name="realv"> The double to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_encodeDouble_forKey_(
			string objUuid, double realv, string key);

		/// <summary>
		/// <para> Encodes a float in the receiver as an NSNumber.</para>
		///
		/// </summary>
		/// <param name="realv"> The float to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_encodeFloat_forKey_(
			string objUuid, float realv, string key);

		/// <summary>
		/// <para> Encodes an .int32 in the receiver as an NSNumber. The value is 32-bits in length, and is decoded in 32-bit integer.</para>
		///
		/// </summary>
		/// <param name="intv"> The .int32 to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_encodeInt32_forKey_(
			string objUuid, int intv, string key);

		/// <summary>
		/// <para> Encodes an .int64 in the receiver as an NSNumber. The value is 64-bits in length, and is decoded in 64-bit integer.</para>
		///
		/// </summary>
		/// <param name="intv"> The .int64 to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_encodeInt64_forKey_(
			string objUuid, long intv, string key);

		/// <summary>
		/// <para> Encodes an integer in the receiver.</para>
		///
		/// </summary>
		/// <param name="intv"> The int to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_encodeInt_forKey_(
			string objUuid, int intv, string key);

		/// <summary>
		/// <para> Encodes an object in the receiver for a given key.</para>
		///
		/// </summary>
		/// <param name="objv"> The object to encode.</param>
		/// <param name="key"> The key to uniquely identify the object.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_encodeObject_forKey_(
			string objUuid, string objv, string key);

		/// <summary>
		/// <para> Finishes a keyed-archive encoding operation.</para>
		///
		/// </summary>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_finishEncoding(
			string objUuid);

		/// <summary>
		/// <para> Returns the output format of the receiver.</para>
		///
		/// </summary>
		/// <returns> <para> The format constant representing the receiver’s output format.</para>
		///
		/// </returns>
		[DllImport("__Internal")]
		protected static extern int UP_NSKeyedArchiver_outputFormat(
			string objUuid);

		/// <summary>
		/// <para> Sets the archive’s delegate to a given object.</para>
		///
		/// </summary>
		/// <param name="aDelegate"> The delegate for the receiver.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_setDelegate_(
			string objUuid, string aDelegate);

		/// <summary>
		/// <para> Sets the format for the archived property list.</para>
		///
		/// </summary>
		/// <param name="format"> The format constant for the archived property list.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_setOutputFormat_(
			string objUuid, int format);

		/// <summary>
		/// <para> Sets whether the receiver encodes and decodes objects using the model outlined in NSSecureCoding.</para>
		///
		/// </summary>
		/// <param name="b"> YES if the receiver encodes and decodes objects using the model outlined in NSSecureCoding, otherwise NO. The default is NO.</param>
		[DllImport("__Internal")]
		protected static extern void UP_NSKeyedArchiver_setRequiresSecureCoding_(
			string objUuid, bool b);

		/// <summary>
		/// Wraps an existing native object through the helper path without allocating anything; the
		/// instance has no native id until something else gives it one.
		/// </summary>
		public NSKeyedArchiver(_IosBaseClass._NewHelper helper) : base(helper) {}

		/// <summary>
		/// Binds this wrapper to a native archiver that already exists under the given id, as when
		/// a callback or a returned value names one.
		/// </summary>
		public NSKeyedArchiver(_IosBaseClass._NewHelper helper,
			string uuid) : base(helper) {
			_Init("NSKeyedArchiver", uuid);
		}

		/// <summary>
		/// <para> Returns an NSKeyedArchiver object initialized for encoding.</para>
		///
		/// </summary>
		public NSKeyedArchiver()
		: base(_newHelper) {
			// The native side allocates and initialises a fresh archiver and hands back its id as
			// a string.
			string uuid = _IosBaseClass
				.UP_NSObject_alloc_init("NSKeyedArchiver");

			// A null or empty id means the allocation failed; the wrapper is then left with a null
			// id rather than registered, so later calls pass a null receiver to the native side.
			if (uuid != null && uuid.Length > 0) {
				_Init("NSKeyedArchiver", uuid);
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// Reading the flag forces the shared native initialisation class to run its static setup
		/// before any call on this type; the empty body is enough for that.
		/// </summary>
		static NSKeyedArchiver() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		/// <summary>
		/// Asks the native runtime whether instances of the named class answer the given selector,
		/// without needing an instance.
		/// </summary>
		public static bool
			InstancesRespondToSelector(
			string selectorName) {

			// The class name is passed as a fixed string, so a renamed native class would make
			// this return false for every selector.
			return NSObject.UP_NSObject_instancesRespondToSelector(
				"NSKeyedArchiver",
				selectorName);
		}

		/// <summary>
		/// <para> Whether the platform class exists in the framework.</para>
		///
		/// </summary>
		new public static bool ClassExists {
			// The class counts as present when its instances answer init, which every platform
			// object class does; a missing class yields false.
			get {
				return InstancesRespondToSelector("init");
			}
		}

		/// <summary>
		/// <para> Returns the archive of the object graph rooted at a given object in a data object.</para>
		///
		/// </summary>
		/// <param name="rootObject"> The root object for the object graph.</param>
		/// <returns> <para> A data object containing the encoded object graph.</para>
		///
		/// </returns>
		public static NSData ArchivedData(object rootObject) {
			// The root object crosses to the native side in serialized form, and the archive comes
			// back as the id of a native data object.
			string _retVal = UP_NSKeyedArchiver_archivedDataWithRootObject_(
				_Serializer._Serialize(rootObject));
			// The cache turns the returned id into a wrapper of the requested type, reusing one if
			// that id is already known.
			return _ObjectCache._Create(
				typeof(NSData),
				_retVal) as NSData;
		}

		/// <summary>
		/// <para> Encodes the object graph for a given root object into a new <see cref="NSData" /> object and
		/// atomically writes the bytes in the data object to a file at the specified path.</para>
		///
		/// </summary>
		/// <param name="rootObject"> The root object for the object graph.</param>
		/// <param name="path"> The path to a file.</param>
		/// <returns> <para> YES if data is successfully written to the file at path atomically,
		/// otherwise NO. <see cref="DataWriteToFileAtomically" /> for further information
		/// on the handling of the parameters. </para>
		///
		/// </returns>
		public static bool ArchiveRootObject(object rootObject, string path) {
			// Only the success flag comes back; on false nothing says whether encoding or the file
			// write failed.
			return UP_NSKeyedArchiver_archiveRootObject_toFile_(
				_Serializer._Serialize(rootObject),
				path);
		}

		/// <summary>
		/// <para> Returns the archive's delegate.</para>
		///
		/// </summary>
		/// <returns> <para> The archive’s delegate.</para>
		///
		/// </returns>
		public virtual NSKeyedArchiverDelegate Delegate() {
			// The native side reports the delegate as an id, which the cache maps back to a
			// wrapper.
			string _retVal = UP_NSKeyedArchiver_delegate(Uuid);
			return _ObjectCache._Create(
				typeof(NSKeyedArchiverDelegate),
				_retVal) as NSKeyedArchiverDelegate;
		}

		/// <summary>
		/// <para> Encodes a Boolean in the receiver.</para>
		///
		/// </summary>
		/// <param name="boolv"> The Boolean to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		public override void EncodeBool(bool boolv, string key) {
			// Each encode call targets the native archiver named by this wrapper's id, so it needs
			// a successfully constructed instance.
			UP_NSKeyedArchiver_encodeBool_forKey_(
				Uuid,
				boolv,
				key);
		}

		/// <summary>
		/// <para> Conditionally encodes a given object to the archive using a given key.</para>
		///
		/// </summary>
		/// <param name="objv"> The object to encode.</param>
		/// <param name="key"> The key to uniquely identify the object.</param>
		public override void EncodeConditionalObject(object objv, string key) {
			// The object is serialized first; whether it is written at all is decided natively by
			// whether it is encoded unconditionally elsewhere in the same graph.
			UP_NSKeyedArchiver_encodeConditionalObject_forKey_(
				Uuid,
				_Serializer._Serialize(objv),
				key);
		}

		/// <summary>
		/// <para> Encodes a double in the receiver as an NSNumber.</para>
		///
		/// </summary>
		/// <param name="realv"> The double to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		public override void EncodeDouble(double realv, string key) {
			// Passed straight through as a double; no conversion happens on this side.
			UP_NSKeyedArchiver_encodeDouble_forKey_(
				Uuid,
				realv,
				key);
		}

		/// <summary>
		/// <para> Encodes a float in the receiver as an NSNumber.</para>
		///
		/// </summary>
		/// <param name="realv"> The float to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		public override void EncodeFloat(float realv, string key) {
			// Passed straight through as a float, so the stored value keeps single precision.
			UP_NSKeyedArchiver_encodeFloat_forKey_(
				Uuid,
				realv,
				key);
		}

		/// <summary>
		/// <para> Encodes an .int32 in the receiver as an NSNumber. The value is 32-bits in length, and is decoded in 32-bit integer.</para>
		///
		/// </summary>
		/// <param name="intv"> The .int32 to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		public override void EncodeInt32(int intv, string key) {
			// The value stays 32 bits wide on both sides of the call.
			UP_NSKeyedArchiver_encodeInt32_forKey_(
				Uuid,
				intv,
				key);
		}

		/// <summary>
		/// <para> Encodes an .int64 in the receiver as an NSNumber. The value is 64-bits in length, and is decoded in 64-bit integer.</para>
		///
		/// </summary>
		/// <param name="intv"> The .int64 to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		public override void EncodeInt64(long intv, string key) {
			// The 64-bit value crosses as a long, so nothing is narrowed on this side.
			UP_NSKeyedArchiver_encodeInt64_forKey_(
				Uuid,
				intv,
				key);
		}

		/// <summary>
		/// <para> Encodes an integer in the receiver.</para>
		///
		/// </summary>
		/// <param name="intv"> The int to encode.</param>
		/// <param name="key"> The key for the encoded value.</param>
		public override void EncodeInt(int intv, string key) {
			// Uses the plain integer entry point, which is separate from the fixed-width 32-bit
			// one even though both take an int here.
			UP_NSKeyedArchiver_encodeInt_forKey_(
				Uuid,
				intv,
				key);
		}

		/// <summary>
		/// <para> Encodes an object in the receiver for a given key.</para>
		///
		/// </summary>
		/// <param name="objv"> The object to encode.</param>
		/// <param name="key"> The key to uniquely identify the object.</param>
		public override void EncodeObject(object objv, string key) {
			// The object is serialized here; reusing a key for a second object inside one archive
			// replaces the first entry on the native side.
			UP_NSKeyedArchiver_encodeObject_forKey_(
				Uuid,
				_Serializer._Serialize(objv),
				key);
		}

		/// <summary>
		/// <para> Finishes a keyed-archive encoding operation.</para>
		///
		/// </summary>
		public virtual void FinishEncoding() {
			// Encoding calls after this point should not be expected to reach the finished
			// archive.
			UP_NSKeyedArchiver_finishEncoding(Uuid);
		}

		/// <summary>
		/// <para> Returns the output format of the receiver.</para>
		///
		/// </summary>
		/// <returns> <para> The format constant representing the receiver’s output format.</para>
		///
		/// </returns>
		public virtual NSPropertyListFormat Output() {
			// The native format arrives as a plain integer and is cast to the enum unchecked, so a
			// value the enum lacks still comes through.
			return (NSPropertyListFormat)UP_NSKeyedArchiver_outputFormat(Uuid);
		}

		/// <summary>
		/// <para> Sets the archive’s delegate to a given object.</para>
		///
		/// </summary>
		/// <param name="aDelegate"> The delegate for the receiver.</param>
		public virtual void SetDelegate(NSKeyedArchiverDelegate aDelegate) {
			// A null delegate is sent as an empty id, which the native side treats as clearing the
			// delegate.
			UP_NSKeyedArchiver_setDelegate_(
				Uuid,
				(aDelegate == null) ? "" : aDelegate.Uuid);
		}

		/// <summary>
		/// <para> Sets the format for the archived property list.</para>
		///
		/// </summary>
		/// <param name="format"> The format constant for the archived property list.</param>
		public virtual void SetOutput(NSPropertyListFormat format) {
			// The enum is sent as its underlying integer, so its values must match the native
			// constants.
			UP_NSKeyedArchiver_setOutputFormat_(Uuid, (int)format);
		}

		/// <summary>
		/// <para> Sets whether the receiver encodes and decodes objects using the model outlined in NSSecureCoding.</para>
		///
		/// </summary>
		/// <param name="b"> YES if the receiver encodes and decodes objects using the model outlined in NSSecureCoding, otherwise NO. The default is NO.</param>
		public virtual void SetRequiresSecureCoding(bool b) {
			// Setting this to true makes the native side apply its secure coding rules to objects
			// encoded afterwards.
			UP_NSKeyedArchiver_setRequiresSecureCoding_(Uuid, b);
		}
	}
}
