using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSURL : NSObject
	{
		public NSURL(_NewHelper helper) : base(helper) { }
		public NSURL(_NewHelper helper, string uuid) : base(helper) { _Init("NSURL", uuid); }
		public NSURL() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("NSURL");
			if (uuid != null && uuid.Length > 0) _Init("NSURL", uuid);
			else _uuid = null;
		}

		static NSURL()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public new static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("NSURL", selectorName);
		}

		public new static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
	}
}
