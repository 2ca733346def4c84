using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreFoundation
{
	public class CFAllocator : CFType
	{
		public CFAllocator(_NewHelper helper) : base(helper) { }
		public CFAllocator(_NewHelper helper, string uuid) : base(helper) { _Init("CFAllocator", uuid); }

		static CFAllocator()
		{
			if (_CoreExtrasInit._initialized) { }
		}
	}
}
