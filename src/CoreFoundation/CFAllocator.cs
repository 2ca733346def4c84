using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreFoundation {
	/// <summary>
	/// A Core Foundation memory allocator (CFAllocatorRef).
	/// </summary>
	public class CFAllocator : CFType {
		/// <summary>
		/// Makes the wrapper alone; no native object is attached.
		/// </summary>
		/// <param name="helper">Marks a wrapper-only construction.</param>
		public CFAllocator(_NewHelper helper) : base (helper) {}

		/// <summary>
		/// Wraps the native object that already exists under the given uuid.
		/// </summary>
		/// <param name="helper">Marks a wrapper-only construction.</param>
		/// <param name="uuid">Uuid of the native object.</param>
		public CFAllocator(_NewHelper helper, string uuid) : base (helper) {
			_Init ("CFAllocator", uuid);
		}

		static CFAllocator() {
			if (_CoreExtrasInit._initialized) {
			}
		}
	}
}
