using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreGraphics
{
	public class CGImage : CFType
	{
		public CGImage(_NewHelper helper) : base(helper) { }
		public CGImage(_NewHelper helper, string uuid) : base(helper) { _Init("CGImage", uuid); }

		static CGImage()
		{
			if (_CoreExtrasInit._initialized) { }
		}
	}
}
