using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSIndexSet : NSObject
	{
		public NSIndexSet(_NewHelper helper) : base(helper) { }
		public NSIndexSet(_NewHelper helper, string uuid) : base(helper) { _Init("NSIndexSet", uuid); }
		public NSIndexSet() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("NSIndexSet");
			if (uuid != null && uuid.Length > 0) _Init("NSIndexSet", uuid);
			else _uuid = null;
		}

		static NSIndexSet()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public new static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("NSIndexSet", selectorName);
		}

		public new static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
	}
}
