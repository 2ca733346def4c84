using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Root of every wrapper: holds the uuid of the native object it stands for.
	/// </summary>
	public class _IosBaseClass
	{
		/// <summary>
		/// Token that marks the constructors meant for the wrappers themselves and the object cache.
		/// </summary>
		public class _NewHelper
		{
			internal _NewHelper() { }
		}

		protected static readonly _NewHelper _newHelper = new _NewHelper();
		internal static _NewHelper _cacheHelper { get { return _newHelper; } }

		protected string _uuid;
		internal string _className;

		public string Uuid { get { return _uuid; } }

		public _IosBaseClass(_NewHelper helper) { }

		/// <summary>
		/// Binds this wrapper to the native object and registers it in the object cache.
		/// </summary>
		protected void _Init(string className, string uuid)
		{
			_className = className;
			_uuid = uuid;
			_ObjectCache._Add(this);
		}

		[DllImport("__Internal")]
		protected static extern string UP_NSObject_alloc_init(string className);

		[DllImport("__Internal")]
		protected static extern bool UP_NSObject_instancesRespondToSelector(string className, string selectorName);
	}
}
