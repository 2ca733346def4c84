using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.UIKit
{
	public class UIView : NSObject
	{
		public UIView(_NewHelper helper) : base(helper) { }
		public UIView(_NewHelper helper, string uuid) : base(helper) { _Init("UIView", uuid); }
		public UIView() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("UIView");
			if (uuid != null && uuid.Length > 0) _Init("UIView", uuid);
			else _uuid = null;
		}

		static UIView()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public new static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("UIView", selectorName);
		}

		public new static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
	}
}
