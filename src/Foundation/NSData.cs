using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSData : NSObject
	{
		public NSData(_NewHelper helper) : base(helper) { }
		public NSData(_NewHelper helper, string uuid) : base(helper) { _Init("NSData", uuid); }
		public NSData() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("NSData");
			if (uuid != null && uuid.Length > 0) _Init("NSData", uuid);
			else _uuid = null;
		}

		static NSData()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public new static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("NSData", selectorName);
		}

		public new static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
	}
}
