/*
 * Wraps a native NSCoder object for C# callers by forwarding each call through P/Invoke to a
 * native function that takes the object's Uuid string as its first argument. Primitive values such
 * as bool, int, long, float and double cross the boundary directly. Transforms, points, rects,
 * sizes and arbitrary objects are turned into strings by _Serializer on the way in and rebuilt
 * from strings on the way out. An NSData argument travels as its own Uuid, and a decoded data
 * object is wrapped through _ObjectCache. Every instance method uses the Uuid set up by one of the
 * constructors.
 */
namespace TELREVIK.iOS.Native.Foundation {
	using UnityEngine;
	using System.Runtime.InteropServices;
	
	using TELREVIK.iOS.Native.Internals;
	using CGPointJson = TELREVIK.Utils.Json.Vector2;
	
	public class NSCoder : NSObject {
		#region DLL Imports
		/// <summary>
		/// Every import binds to "__Internal", the native code linked into the app itself; each
		/// takes the target object's Uuid first, and string parameters or returns carry serialized
		/// values rather than native structs.
		/// </summary>
		[DllImport("__Internal")] protected static extern bool UP_NSCoder_allowsKeyedCoding( string objUuid );
		[DllImport("__Internal")] protected static extern bool UP_NSCoder_containsValueForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern bool UP_NSCoder_decodeBoolForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern string UP_NSCoder_decodeCGAffineTransformForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern string UP_NSCoder_decodeCGPointForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern string UP_NSCoder_decodeCGRectForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern string UP_NSCoder_decodeCGSizeForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern string UP_NSCoder_decodeDataObject( string objUuid );
		[DllImport("__Internal")] protected static extern double UP_NSCoder_decodeDoubleForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern float UP_NSCoder_decodeFloatForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern int UP_NSCoder_decodeInt32ForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern long UP_NSCoder_decodeInt64ForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern int UP_NSCoder_decodeIntegerForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern int UP_NSCoder_decodeIntForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern string UP_NSCoder_decodeObject( string objUuid );
		[DllImport("__Internal")] protected static extern string UP_NSCoder_decodeObjectForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern string UP_NSCoder_decodePropertyListForKey_( string objUuid, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeBool_forKey_( string objUuid, bool boolv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeBycopyObject_( string objUuid, string anObject );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeByrefObject_( string objUuid, string anObject );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeCGAffineTransform_forKey_( string objUuid, string transform, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeCGPoint_forKey_( string objUuid, string point, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeCGRect_forKey_( string objUuid, string rect, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeCGSize_forKey_( string objUuid, string size, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeConditionalObject_( string objUuid, string anObject );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeConditionalObject_forKey_( string objUuid, string objv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeDataObject_( string objUuid, string data );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeDouble_forKey_( string objUuid, double realv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeFloat_forKey_( string objUuid, float realv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeInt32_forKey_( string objUuid, int intv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeInt64_forKey_( string objUuid, long intv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeInt_forKey_( string objUuid, int intv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeInteger_forKey_( string objUuid, int intv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeObject_( string objUuid, string anObject );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeObject_forKey_( string objUuid, string objv, string key );
		[DllImport("__Internal")] protected static extern void UP_NSCoder_encodeRootObject_( string objUuid, string rootObject );
		[DllImport("__Internal")] protected static extern bool UP_NSCoder_requiresSecureCoding( string objUuid );
		[DllImport("__Internal")] protected static extern uint UP_NSCoder_systemVersion( string objUuid );
		#endregion
		
		#region Constructors
		/// <summary>
		/// Passes only the helper to the base and does not call _Init, so no native object is bound
		/// here.
		/// </summary>
		public NSCoder( _IosBaseClass._NewHelper helper ) : base( helper ) { }
		/// <summary>
		/// Wraps an existing native object named by uuid instead of allocating one, handing the
		/// class name and uuid to _Init.
		/// </summary>
		public NSCoder( _IosBaseClass._NewHelper helper, string uuid ) : base ( helper ) { _Init( "NSCoder", uuid ); }
		public NSCoder() : base ( _newHelper ) {
			// Allocates and initializes a fresh native object by class name and returns its Uuid
			// as a string.
			string allocUuid = UP_NSObject_alloc_init( "NSCoder" );
			// A null or empty result is treated as no object: _Init is skipped and _uuid stays
			// null, so later calls pass a null Uuid to the native side.
			if ( allocUuid != null && allocUuid.Length > 0 ) {
				_Init( "NSCoder", allocUuid );
			} else {
				_uuid = null;
			}
		}
		
		// ********** IMPORTANT **********
		// You can change this static constructor, by adding on what you need, but
		// DO NOT call a UP_* method within it.  Instead, put any UP_* calls in
		// _CoreExtrasInit to ensure it's called at the proper time.
		static NSCoder() {
			if ( _CoreExtrasInit._initialized ) {
			}
		}
		#endregion
		
		#region Static Methods
		/// <summary>
		/// Asks the native runtime about the class by name, so it works without an instance.
		/// </summary>
		public static bool InstancesRespondToSelector( string selectorName ) {
			return UP_NSObject_instancesRespondToSelector( "NSCoder", selectorName );
		}
		#endregion
		
		#region Static Properties
		/// <summary>
		/// Hides the base property with a class-specific check: the class counts as present when
		/// its instances respond to init.
		/// </summary>
		public new static bool ClassExists {
			get {
				return InstancesRespondToSelector( "init" );
			}
		}
		#endregion
		
		#region Public Methods
		public virtual bool AllowsKeyedCoding() {
			return UP_NSCoder_allowsKeyedCoding( Uuid );
		}
				
		public virtual bool ContainsValue( string key ) {
			return UP_NSCoder_containsValueForKey_( Uuid, key );
		}
				
		public virtual bool DecodeBool( string key ) {
			return UP_NSCoder_decodeBoolForKey_( Uuid, key );
		}
				
		/// <summary>
		/// The native side returns the transform as a serialized string. Matrix4x4 is a struct, so
		/// the direct cast throws if _Serializer rebuilds anything else, including null.
		/// </summary>
		public virtual UnityEngine.Matrix4x4 DecodeCGAffineTransform( string key ) {
			return (UnityEngine.Matrix4x4)_Serializer._Deserialize( UP_NSCoder_decodeCGAffineTransformForKey_( Uuid, key ) );
		}
				
		/// <summary>
		/// Same pattern as the transform decoder: the string is rebuilt by _Serializer and unboxed,
		/// and the cast throws if the result is not a Vector2.
		/// </summary>
		public virtual UnityEngine.Vector2 DecodeCGPoint( string key ) {
			return (UnityEngine.Vector2)_Serializer._Deserialize( UP_NSCoder_decodeCGPointForKey_( Uuid, key ) );
		}
				
		/// <summary>
		/// The cast throws if the rebuilt value is not a Rect.
		/// </summary>
		public virtual UnityEngine.Rect DecodeCGRect( string key ) {
			return (UnityEngine.Rect)_Serializer._Deserialize( UP_NSCoder_decodeCGRectForKey_( Uuid, key ) );
		}
				
		/// <summary>
		/// The direct cast fails with an exception if the rebuilt value is of another type.
		/// </summary>
		public virtual TELREVIK.Utils.Size DecodeCGSize( string key ) {
			return (TELREVIK.Utils.Size)_Serializer._Deserialize( UP_NSCoder_decodeCGSizeForKey_( Uuid, key ) );
		}
				
		public virtual NSData DecodeDataObject() {
			// The native result is a string that _ObjectCache._Create pairs with the NSData type
			// to produce a wrapper.
			string nativeResult = UP_NSCoder_decodeDataObject( Uuid );
			
			// The as cast yields null instead of throwing when the created object is not an
			// NSData.
			return _ObjectCache._Create(typeof(NSData), nativeResult) as NSData;
		}
				
		public virtual double DecodeDouble( string key ) {
			return UP_NSCoder_decodeDoubleForKey_( Uuid, key );
		}
				
		public virtual float DecodeFloat( string key ) {
			return UP_NSCoder_decodeFloatForKey_( Uuid, key );
		}
				
		public virtual int DecodeInt32( string key ) {
			return UP_NSCoder_decodeInt32ForKey_( Uuid, key );
		}
				
		public virtual long DecodeInt64( string key ) {
			return UP_NSCoder_decodeInt64ForKey_( Uuid, key );
		}
				
		public virtual int DecodeInteger( string key ) {
			return UP_NSCoder_decodeIntegerForKey_( Uuid, key );
		}
				
		public virtual int DecodeInt( string key ) {
			return UP_NSCoder_decodeIntForKey_( Uuid, key );
		}
				
		/// <summary>
		/// Unlike the struct decoders, object results come back uncast, so the caller gets whatever
		/// type _Serializer produces and must check it.
		/// </summary>
		public virtual object DecodeObject() {
			return _Serializer._Deserialize( UP_NSCoder_decodeObject( Uuid ) );
		}
				
		public virtual object DecodeObject( string key ) {
			return _Serializer._Deserialize( UP_NSCoder_decodeObjectForKey_( Uuid, key ) );
		}
				
		public virtual object DecodePropertyList( string key ) {
			return _Serializer._Deserialize( UP_NSCoder_decodePropertyListForKey_( Uuid, key ) );
		}
				
		public virtual void EncodeBool( bool boolv, string key ) {
			UP_NSCoder_encodeBool_forKey_( Uuid, boolv, key );
		}
				
		/// <summary>
		/// Each object encoder serializes its argument to a string first. The bycopy, byref,
		/// conditional and root variants differ only in which native function receives that string.
		/// </summary>
		public virtual void EncodeBycopyObject( object anObject ) {
			UP_NSCoder_encodeBycopyObject_( Uuid, _Serializer._Serialize( anObject ) );
		}
				
		public virtual void EncodeByrefObject( object anObject ) {
			UP_NSCoder_encodeByrefObject_( Uuid, _Serializer._Serialize( anObject ) );
		}
				
		/// <summary>
		/// The whole 4x4 matrix is serialized. How it maps onto the native transform is left to
		/// _Serializer and the native side.
		/// </summary>
		public virtual void EncodeCGAffineTransform( UnityEngine.Matrix4x4 transform, string key ) {
			UP_NSCoder_encodeCGAffineTransform_forKey_( Uuid, _Serializer._Serialize(transform), key );
		}
				
		public virtual void EncodeCGPoint( UnityEngine.Vector2 point, string key ) {
			UP_NSCoder_encodeCGPoint_forKey_( Uuid, _Serializer._Serialize(point), key );
		}
				
		public virtual void EncodeCGRect( UnityEngine.Rect rect, string key ) {
			UP_NSCoder_encodeCGRect_forKey_( Uuid, _Serializer._Serialize(rect), key );
		}
				
		public virtual void EncodeCGSize( TELREVIK.Utils.Size size, string key ) {
			UP_NSCoder_encodeCGSize_forKey_( Uuid, _Serializer._Serialize(size), key );
		}
				
		public virtual void EncodeConditionalObject( object anObject ) {
			UP_NSCoder_encodeConditionalObject_( Uuid, _Serializer._Serialize( anObject ) );
		}
				
		public virtual void EncodeConditionalObject( object objv, string key ) {
			UP_NSCoder_encodeConditionalObject_forKey_( Uuid, _Serializer._Serialize( objv ), key );
		}
				
		public virtual void EncodeDataObject( NSData data ) {
			// The NSData is passed by its Uuid, not serialized. A null argument is sent as an
			// empty string rather than null.
			UP_NSCoder_encodeDataObject_( Uuid, (data==null)?"":data.Uuid );
		}
				
		public virtual void EncodeDouble( double realv, string key ) {
			UP_NSCoder_encodeDouble_forKey_( Uuid, realv, key );
		}
				
		public virtual void EncodeFloat( float realv, string key ) {
			UP_NSCoder_encodeFloat_forKey_( Uuid, realv, key );
		}
				
		public virtual void EncodeInt32( int intv, string key ) {
			UP_NSCoder_encodeInt32_forKey_( Uuid, intv, key );
		}
				
		public virtual void EncodeInt64( long intv, string key ) {
			UP_NSCoder_encodeInt64_forKey_( Uuid, intv, key );
		}
				
		public virtual void EncodeInt( int intv, string key ) {
			UP_NSCoder_encodeInt_forKey_( Uuid, intv, key );
		}
				
		/// <summary>
		/// EncodeInt, EncodeInt32 and EncodeInteger all take a C# int but call separate native
		/// functions, mirroring the three separate decoders.
		/// </summary>
		public virtual void EncodeInteger( int intv, string key ) {
			UP_NSCoder_encodeInteger_forKey_( Uuid, intv, key );
		}
				
		public virtual void EncodeObject( object anObject ) {
			UP_NSCoder_encodeObject_( Uuid, _Serializer._Serialize( anObject ) );
		}
				
		public virtual void EncodeObject( object objv, string key ) {
			UP_NSCoder_encodeObject_forKey_( Uuid, _Serializer._Serialize( objv ), key );
		}
				
		public virtual void EncodeRootObject( object rootObject ) {
			UP_NSCoder_encodeRootObject_( Uuid, _Serializer._Serialize( rootObject ) );
		}
				
		public virtual bool RequiresSecureCoding() {
			return UP_NSCoder_requiresSecureCoding( Uuid );
		}
				
		/// <summary>
		/// The native version number is returned unchanged as an unsigned 32-bit value.
		/// </summary>
		public virtual uint SystemVersion() {
			return UP_NSCoder_systemVersion( Uuid );
		}
		#endregion
		
		#region Public Properties
		#endregion
	}
}
