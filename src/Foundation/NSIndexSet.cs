namespace TELREVIK.iOS.Native.Foundation {
	using System.Runtime.InteropServices;
	
	using TELREVIK.iOS.Native.Internals;
	
	/// <summary>
	/// An immutable set of unique unsigned integer indexes.
	/// </summary>
	public class NSIndexSet : NSObject {
		#region DLL Imports
		[DllImport("__Internal")] protected static extern string UP_NSIndexSet_alloc_initWithIndexesInRange_( string className, uint location, uint length );
		#endregion
		
		#region Constructors
		/// <summary>
		/// Makes the wrapper alone; no native object is allocated or attached.
		/// </summary>
		public NSIndexSet( _NewHelper helper ) : base( helper ) { }
		/// <summary>
		/// Wraps the native object that already exists under the given uuid.
		/// </summary>
		public NSIndexSet( _NewHelper helper, string uuid ) : base ( helper ) { _Init( "NSIndexSet", uuid ); }
		/// <summary>
		/// Allocates and initializes a new native object; a failed allocation leaves Uuid null.
		/// </summary>
		public NSIndexSet() : base ( _newHelper ) {
			string uuid = UP_NSObject_alloc_init( "NSIndexSet" );
			if ( uuid != null && uuid.Length > 0 ) {
				_Init( "NSIndexSet", uuid );
			} else {
				_uuid = null;
			}
		}
		/// <summary>
		/// initWithIndexesInRange: the set of indexes location to location + length - 1.
		/// </summary>
		public NSIndexSet( uint location, uint length ) : base ( _newHelper ) {
			string uuid = UP_NSIndexSet_alloc_initWithIndexesInRange_( "NSIndexSet", location, length );
			if ( uuid != null && uuid.Length > 0 ) {
				_Init( "NSIndexSet", uuid );
			} else {
				_uuid = null;
			}
		}
		
		// ********** IMPORTANT **********
		// You can change this static constructor, by adding on what you need, but
		// DO NOT call a UP_* method within it.  Instead, put any UP_* calls in
		// _CoreExtrasInit to ensure it's called at the proper time.
		static NSIndexSet() {
			if ( _CoreExtrasInit._initialized ) {
			}
		}
		#endregion
		
		#region Static Methods
		/// <summary>
		/// Whether instances of the native class respond to the selector.
		/// </summary>
		public new static bool InstancesRespondToSelector( string selectorName ) {
			return UP_NSObject_instancesRespondToSelector( "NSIndexSet", selectorName );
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
