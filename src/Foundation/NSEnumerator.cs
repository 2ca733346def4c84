using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSEnumerator : NSObject
	{
		[DllImport("__Internal")] protected static extern string UP_NSEnumerator_nextObject(string objUuid);

		public NSEnumerator(_NewHelper helper) : base(helper) { }
		public NSEnumerator(_NewHelper helper, string uuid) : base(helper) { _Init("NSEnumerator", uuid); }
		public NSEnumerator() : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("NSEnumerator");
			if (uuid != null && uuid.Length > 0) _Init("NSEnumerator", uuid);
			else _uuid = null;
		}

		static NSEnumerator()
		{
			if (_CoreExtrasInit._initialized) { }
		}

		public new static bool InstancesRespondToSelector(string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector("NSEnumerator", selectorName);
		}

		public new static bool ClassExists { get { return InstancesRespondToSelector("init"); } }

		/// <summary>
		/// The next object, deserialized; null once the enumeration is done.
		/// </summary>
		public virtual object NextObject()
		{
			return _Serializer._Deserialize(UP_NSEnumerator_nextObject(Uuid));
		}
	}
}
