using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreGraphics {
	/// <summary>
	/// A Quartz bitmap image (CGImageRef).
	/// </summary>
	public class CGImage : CFType {
		/// <summary>
		/// Makes the wrapper alone; no native object is attached.
		/// </summary>
		/// <param name="helper">Marks a wrapper-only construction.</param>
		public CGImage(_NewHelper helper) : base (helper) {}

		/// <summary>
		/// Wraps the native object that already exists under the given uuid.
		/// </summary>
		/// <param name="helper">Marks a wrapper-only construction.</param>
		/// <param name="uuid">Uuid of the native object.</param>
		public CGImage(_NewHelper helper, string uuid) : base (helper) {
			_Init ("CGImage", uuid);
		}

		static CGImage() {
			if (_CoreExtrasInit._initialized) {
			}
		}
	}
}
