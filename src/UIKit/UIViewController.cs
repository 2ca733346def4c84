using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.UIKit
{
	public class UIViewController : NSObject
	{
		public UIViewController(_NewHelper helper) : base(helper) { }
		public UIViewController(_NewHelper helper, string uuid) : base(helper) { _Init("UIViewController", uuid); }
		public UIViewController() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("UIViewController");
			if (uuid != null && uuid.Length > 0) _Init("UIViewController", uuid);
			else _uuid = null;
		}

		static UIViewController()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public new static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("UIViewController", selectorName);
		}

		public new static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
	}
}
