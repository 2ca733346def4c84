namespace TELREVIK.iOS.Native.Foundation {
	using System.Runtime.InteropServices;
	
	using TELREVIK.iOS.Native.Internals;
	
	/// <summary>
	/// Walks a collection one object at a time.
	/// </summary>
	public class NSEnumerator : NSObject {
		#region DLL Imports
		[DllImport("__Internal")] protected static extern string UP_NSEnumerator_nextObject( string objUuid );
		#endregion
		
		#region Constructors
		/// <summary>
		/// Makes the wrapper alone; no native object is allocated or attached.
		/// </summary>
		public NSEnumerator( _NewHelper helper ) : base( helper ) { }
		/// <summary>
		/// Wraps the native object that already exists under the given uuid.
		/// </summary>
		public NSEnumerator( _NewHelper helper, string uuid ) : base ( helper ) { _Init( "NSEnumerator", uuid ); }
		/// <summary>
		/// Allocates and initializes a new native object; a failed allocation leaves Uuid null.
		/// </summary>
		public NSEnumerator() : base ( _newHelper ) {
			string uuid = UP_NSObject_alloc_init( "NSEnumerator" );
			if ( uuid != null && uuid.Length > 0 ) {
				_Init( "NSEnumerator", uuid );
			} else {
				_uuid = null;
			}
		}
		
		// ********** IMPORTANT **********
		// You can change this static constructor, by adding on what you need, but
		// DO NOT call a UP_* method within it.  Instead, put any UP_* calls in
		// _CoreExtrasInit to ensure it's called at the proper time.
		static NSEnumerator() {
			if ( _CoreExtrasInit._initialized ) {
			}
		}
		#endregion
		
		#region Static Methods
		/// <summary>
		/// Whether instances of the native class respond to the selector.
		/// </summary>
		public new static bool InstancesRespondToSelector( string selectorName ) {
			return UP_NSObject_instancesRespondToSelector( "NSEnumerator", selectorName );
		}
		#endregion
		
		#region Static Properties
		/// <summary>
		/// Whether the native class is present at runtime.
		/// </summary>
		public new static bool ClassExists {
			get {
				return InstancesRespondToSelector( "init" );
			}
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// The next object, deserialized; null once the enumeration is done.
		/// </summary>
		public virtual object NextObject() {
			return _Serializer._Deserialize( UP_NSEnumerator_nextObject( Uuid ) );
		}
		#endregion
		
		#region Public Properties
		#endregion
	}
}
