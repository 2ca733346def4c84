namespace TELREVIK.iOS.Native.Foundation {
	using TELREVIK.iOS.Native.Internals;
	
	/// <summary>
	/// An immutable byte buffer.
	/// </summary>
	public class NSData : NSObject {
		#region DLL Imports
		#endregion
		
		#region Constructors
		/// <summary>
		/// Makes the wrapper alone; no native object is allocated or attached.
		/// </summary>
		public NSData( _NewHelper helper ) : base( helper ) { }
		/// <summary>
		/// Wraps the native object that already exists under the given uuid.
		/// </summary>
		public NSData( _NewHelper helper, string uuid ) : base ( helper ) { _Init( "NSData", uuid ); }
		/// <summary>
		/// Allocates and initializes a new native object; a failed allocation leaves Uuid null.
		/// </summary>
		public NSData() : base ( _newHelper ) {
			string uuid = UP_NSObject_alloc_init( "NSData" );
			if ( uuid != null && uuid.Length > 0 ) {
				_Init( "NSData", uuid );
			} else {
				_uuid = null;
			}
		}
		
		// ********** IMPORTANT **********
		// You can change this static constructor, by adding on what you need, but
		// DO NOT call a UP_* method within it.  Instead, put any UP_* calls in
		// _CoreExtrasInit to ensure it's called at the proper time.
		static NSData() {
			if ( _CoreExtrasInit._initialized ) {
			}
		}
		#endregion
		
		#region Static Methods
		/// <summary>
		/// Whether instances of the native class respond to the selector.
		/// </summary>
		public new static bool InstancesRespondToSelector( string selectorName ) {
			return UP_NSObject_instancesRespondToSelector( "NSData", selectorName );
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
		#endregion
		
		#region Public Properties
		#endregion
	}
}
