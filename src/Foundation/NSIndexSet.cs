using System.Runtime.InteropServices;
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

		[DllImport("__Internal")]
		protected static extern string UP_NSIndexSet_alloc_initWithIndexesInRange_(string className, uint location, uint length);

		/// <summary>
		/// initWithIndexesInRange: the set of indexes location to location + length - 1.
		/// </summary>
		public NSIndexSet(uint location, uint length) : base(_newHelper)
		{
			string uuid = UP_NSIndexSet_alloc_initWithIndexesInRange_("NSIndexSet", location, length);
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
