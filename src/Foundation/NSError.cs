using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSError : NSObject
	{
		public NSError(_NewHelper helper) : base(helper) { }
		public NSError(_NewHelper helper, string uuid) : base(helper) { _Init("NSError", uuid); }
		public NSError() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("NSError");
			if (uuid != null && uuid.Length > 0) _Init("NSError", uuid);
			else _uuid = null;
		}

		static NSError()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public new static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("NSError", selectorName);
		}

		public new static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
	}
}
