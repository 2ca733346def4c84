using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreFoundation {
	/// <summary>
	/// Any Core Foundation object (CFTypeRef); the base of their wrappers.
	/// </summary>
	public class CFType : _IosBaseClass {
		/// <summary>
		/// Makes the wrapper alone; no native object is attached.
		/// </summary>
		/// <param name="helper">Marks a wrapper-only construction.</param>
		public CFType(_NewHelper helper) : base (helper) {}

		/// <summary>
		/// Wraps the native object that already exists under the given uuid.
		/// </summary>
		/// <param name="helper">Marks a wrapper-only construction.</param>
		/// <param name="uuid">Uuid of the native object.</param>
		public CFType(_NewHelper helper, string uuid) : base (helper) {
			_Init ("CFType", uuid);
		}

		static CFType() {
			if (_CoreExtrasInit._initialized) {
			}
		}
	}
}
