using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSFileManager : NSObject
	{
		[DllImport("__Internal")] protected static extern string UP_NSFileManager_defaultManager();
		[DllImport("__Internal")] protected static extern string UP_NSFileManager_get_delegate(string objUuid);
		[DllImport("__Internal")] protected static extern void UP_NSFileManager_set_delegate(string objUuid, string value);
		[DllImport("__Internal")] protected static extern string UP_NSFileManager_enumeratorAtPath_(string objUuid, string path);
		[DllImport("__Internal")] protected static extern bool UP_NSFileManager_copyItemAtPath_toPath_error_(string objUuid, string srcPath, string dstPath);
		[DllImport("__Internal")] protected static extern bool UP_NSFileManager_copyItemAtURL_toURL_error_(string objUuid, string srcURL, string dstURL);
		[DllImport("__Internal")] protected static extern bool UP_NSFileManager_moveItemAtPath_toPath_error_(string objUuid, string srcPath, string dstPath);
		[DllImport("__Internal")] protected static extern bool UP_NSFileManager_moveItemAtURL_toURL_error_(string objUuid, string srcURL, string dstURL);
		[DllImport("__Internal")] protected static extern bool UP_NSFileManager_linkItemAtPath_toPath_error_(string objUuid, string srcPath, string dstPath);
		[DllImport("__Internal")] protected static extern bool UP_NSFileManager_linkItemAtURL_toURL_error_(string objUuid, string srcURL, string dstURL);
		[DllImport("__Internal")] protected static extern bool UP_NSFileManager_removeItemAtPath_error_(string objUuid, string path);
		[DllImport("__Internal")] protected static extern bool UP_NSFileManager_removeItemAtURL_error_(string objUuid, string URL);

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

		public static NSFileManager DefaultManager()
		{
			return _ObjectCache._Create(typeof(NSFileManager), UP_NSFileManager_defaultManager()) as NSFileManager;
		}

		/// <summary>
		/// Setting null clears the native delegate by sending an empty string.
		/// </summary>
		public virtual NSFileManagerDelegate Delegate {
			get { string objUuid = UP_NSFileManager_get_delegate(Uuid); return _ObjectCache._Create(typeof(NSFileManagerDelegate), objUuid) as NSFileManagerDelegate; }
			set { UP_NSFileManager_set_delegate(Uuid, value == null ? "" : value.Uuid); }
		}

		/// <summary>
		/// Null when nothing exists at the path.
		/// </summary>
		public virtual NSDirectoryEnumerator Enumerator(string path)
		{
			return _ObjectCache._Create(typeof(NSDirectoryEnumerator), UP_NSFileManager_enumeratorAtPath_(Uuid, path)) as NSDirectoryEnumerator;
		}

		/// <summary>
		/// The operations leave out the NSError parameter: a failure shows as false, and the
		/// delegate sees the error in its shouldProceedAfterError calls.
		/// </summary>
		public virtual bool CopyItemAtPath(string srcPath, string dstPath) { return UP_NSFileManager_copyItemAtPath_toPath_error_(Uuid, srcPath, dstPath); }
		public virtual bool CopyItemAt(NSURL srcURL, NSURL dstURL) { return UP_NSFileManager_copyItemAtURL_toURL_error_(Uuid, srcURL == null ? "" : srcURL.Uuid, dstURL == null ? "" : dstURL.Uuid); }
		public virtual bool MoveItemAtPath(string srcPath, string dstPath) { return UP_NSFileManager_moveItemAtPath_toPath_error_(Uuid, srcPath, dstPath); }
		public virtual bool MoveItemAt(NSURL srcURL, NSURL dstURL) { return UP_NSFileManager_moveItemAtURL_toURL_error_(Uuid, srcURL == null ? "" : srcURL.Uuid, dstURL == null ? "" : dstURL.Uuid); }
		public virtual bool LinkItemAtPath(string srcPath, string dstPath) { return UP_NSFileManager_linkItemAtPath_toPath_error_(Uuid, srcPath, dstPath); }
		public virtual bool LinkItemAt(NSURL srcURL, NSURL dstURL) { return UP_NSFileManager_linkItemAtURL_toURL_error_(Uuid, srcURL == null ? "" : srcURL.Uuid, dstURL == null ? "" : dstURL.Uuid); }
		public virtual bool RemoveItemAtPath(string path) { return UP_NSFileManager_removeItemAtPath_error_(Uuid, path); }
		public virtual bool RemoveItemAt(NSURL URL) { return UP_NSFileManager_removeItemAtURL_error_(Uuid, URL == null ? "" : URL.Uuid); }
	}
}
