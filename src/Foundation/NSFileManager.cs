using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSFileManager : NSObject
	{
		public NSFileManager(_NewHelper helper) : base(helper) { }
		public NSFileManager(_NewHelper helper, string uuid) : base(helper) { _Init("NSFileManager", uuid); }
		public NSFileManager() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("NSFileManager");
			if (uuid != null && uuid.Length > 0) _Init("NSFileManager", uuid);
			else _uuid = null;
		}

		static NSFileManager()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public new static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("NSFileManager", selectorName);
		}

		public new static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
	}
}
