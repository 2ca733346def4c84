/*
 * Wraps a native NSDirectoryEnumerator and extends the NSEnumerator wrapper with calls that
 * forward the object's Uuid to native functions. Attribute queries come back as serialized strings
 * that _Serializer rebuilds into dictionaries. Level and the skip calls pass plain values or
 * nothing.
 */
namespace TELREVIK.iOS.Native.Foundation {
	using UnityEngine;
	using System.IO;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	
	using TELREVIK.iOS.Native.Internals;
	using CGPointJson = TELREVIK.Utils.Json.Vector2;
	
	public class NSDirectoryEnumerator : NSEnumerator {
		#region DLL Imports
		[DllImport("__Internal")] protected static extern string UP_NSDirectoryEnumerator_directoryAttributes( string objUuid );
		[DllImport("__Internal")] protected static extern string UP_NSDirectoryEnumerator_fileAttributes( string objUuid );
		[DllImport("__Internal")] protected static extern uint UP_NSDirectoryEnumerator_level( string objUuid );
		[DllImport("__Internal")] protected static extern void UP_NSDirectoryEnumerator_skipDescendants( string objUuid );
		[DllImport("__Internal")] protected static extern void UP_NSDirectoryEnumerator_skipDescendents( string objUuid );
		#endregion
		
		#region Constructors
		public NSDirectoryEnumerator( _IosBaseClass._NewHelper helper ) : base( helper ) { }
		/// <summary>
		/// Binds to an existing native object by uuid instead of allocating a new one.
		/// </summary>
		public NSDirectoryEnumerator( _IosBaseClass._NewHelper helper, string uuid ) : base ( helper ) { _Init( "NSDirectoryEnumerator", uuid ); }
		public NSDirectoryEnumerator() : base ( _newHelper ) {
			string allocUuid = UP_NSObject_alloc_init( "NSDirectoryEnumerator" );
			// A null or empty allocation result skips _Init and leaves _uuid null.
			if ( allocUuid != null && allocUuid.Length > 0 ) {
				_Init( "NSDirectoryEnumerator", allocUuid );
			} else {
				_uuid = null;
			}
		}
		
		// ********** IMPORTANT **********
		// You can change this static constructor, by adding on what you need, but
		// DO NOT call a UP_* method within it.  Instead, put any UP_* calls in
		// _CoreExtrasInit to ensure it's called at the proper time.
		static NSDirectoryEnumerator() {
			if ( _CoreExtrasInit._initialized ) {
			}
		}
		#endregion
		
		#region Static Methods
		public static bool InstancesRespondToSelector( string selectorName ) {
			return UP_NSObject_instancesRespondToSelector( "NSDirectoryEnumerator", selectorName );
		}
		#endregion
		
		#region Static Properties
		public new static bool ClassExists {
			get {
				return InstancesRespondToSelector( "init" );
			}
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// The as cast returns null rather than throwing when the rebuilt value is null or not a
		/// Dictionary&lt;object, object&gt;.
		/// </summary>
		public virtual Dictionary<object, object> DirectoryAttributes() {
			return _Serializer._Deserialize( UP_NSDirectoryEnumerator_directoryAttributes( Uuid ) ) as Dictionary<object, object>;
		}
				
		/// <summary>
		/// Same conversion as DirectoryAttributes, with the same null result when the shape does
		/// not match.
		/// </summary>
		public virtual Dictionary<object, object> FileAttributes() {
			return _Serializer._Deserialize( UP_NSDirectoryEnumerator_fileAttributes( Uuid ) ) as Dictionary<object, object>;
		}
				
		public virtual uint Level() {
			return UP_NSDirectoryEnumerator_level( Uuid );
		}
				
		/// <summary>
		/// Both spellings of this call exist, and each reaches its own native function; neither
		/// changes any C# state.
		/// </summary>
		public virtual void SkipDescendants() {
			UP_NSDirectoryEnumerator_skipDescendants( Uuid );
		}
				
		public virtual void SkipDescendents() {
			UP_NSDirectoryEnumerator_skipDescendents( Uuid );
		}
		#endregion
		
		#region Public Properties
		#endregion
	}
}
