using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Base of the protocol delegates: allocates the native delegate object of the given class and
	/// lets the subclass tell it which optional methods it implements.
	/// </summary>
	public class _IosBaseDelegate : NSObject
	{
		public _IosBaseDelegate(_NewHelper helper, string className) : base(helper)
		{
			string uuid = UP_NSObject_alloc_init(className);
			if (uuid != null && uuid.Length > 0) {
				_Init(className, uuid);
				_InitImplementedMethods();
			} else {
				_uuid = null;
			}
		}

		static _IosBaseDelegate()
		{
			if (_CoreExtrasInit._initialized) {
			}
		}

		protected virtual void _InitImplementedMethods() { }

		[DllImport("__Internal")]
		protected static extern void UP_ProtocolBase_add_optionals(string objUuid, string selectors);
	}
}
