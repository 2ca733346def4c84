using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSObject : _IosBaseClass
	{
		public NSObject(_NewHelper helper) : base(helper) { }
		public NSObject(_NewHelper helper, string uuid) : base(helper) { _Init("NSObject", uuid); }
		public NSObject() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("NSObject");
			if (uuid != null && uuid.Length > 0) _Init("NSObject", uuid);
			else _uuid = null;
		}

		static NSObject()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("NSObject", selectorName);
		}

		public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
	}
}
