using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreFoundation
{
	public class CFType : _IosBaseClass
	{
		public CFType(_NewHelper helper) : base(helper) { }
		public CFType(_NewHelper helper, string uuid) : base(helper) { _Init("CFType", uuid); }

		static CFType()
		{
			if (_CoreExtrasInit._initialized) { }
		}
	}
}
