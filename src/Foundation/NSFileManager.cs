using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.Foundation {

/// <summary>
/// The file system interface: copies, moves, links and removes items and walks directories.
/// </summary>
public class NSFileManager : NSObject {
	#region Class Native Methods
	[DllImport("__Internal")]
	protected static extern string UP_NSFileManager_defaultManager();
	#endregion

	#region Instance Native Methods
	[DllImport("__Internal")]
	protected static extern string UP_NSFileManager_get_delegate(string objUuid);
	[DllImport("__Internal")]
	protected static extern void UP_NSFileManager_set_delegate(string objUuid, string value);
	[DllImport("__Internal")]
	protected static extern string UP_NSFileManager_enumeratorAtPath_(string objUuid, string path);
	[DllImport("__Internal")]
	protected static extern bool UP_NSFileManager_copyItemAtPath_toPath_error_(string objUuid, string srcPath, string dstPath);
	[DllImport("__Internal")]
	protected static extern bool UP_NSFileManager_copyItemAtURL_toURL_error_(string objUuid, string srcURL, string dstURL);
	[DllImport("__Internal")]
	protected static extern bool UP_NSFileManager_moveItemAtPath_toPath_error_(string objUuid, string srcPath, string dstPath);
	[DllImport("__Internal")]
	protected static extern bool UP_NSFileManager_moveItemAtURL_toURL_error_(string objUuid, string srcURL, string dstURL);
	[DllImport("__Internal")]
	protected static extern bool UP_NSFileManager_linkItemAtPath_toPath_error_(string objUuid, string srcPath, string dstPath);
	[DllImport("__Internal")]
	protected static extern bool UP_NSFileManager_linkItemAtURL_toURL_error_(string objUuid, string srcURL, string dstURL);
	[DllImport("__Internal")]
	protected static extern bool UP_NSFileManager_removeItemAtPath_error_(string objUuid, string path);
	[DllImport("__Internal")]
	protected static extern bool UP_NSFileManager_removeItemAtURL_error_(string objUuid, string URL);
	#endregion

	#region Constructors and Factories
	/// <summary>
	/// Makes the wrapper alone; no native object is allocated or attached.
	/// </summary>
	public NSFileManager(_NewHelper helper) : base(helper) {
	}
	
	/// <summary>
	/// Wraps the native object that already exists under the given uuid.
	/// </summary>
	public NSFileManager(_NewHelper helper, string uuid) : base(helper) {
		_Init("NSFileManager", uuid);
	}
	/// <summary>
	/// Allocates and initializes a new native object; a failed allocation leaves Uuid null.
	/// </summary>
	public NSFileManager() : base(_newHelper) {
		string uuid = UP_NSObject_alloc_init("NSFileManager");
		if(uuid != null && uuid.Length > 0) {
			_Init("NSFileManager", uuid);
		} else {
			_uuid = null;
		}
	}
	
	static NSFileManager() {
		if(_CoreExtrasInit._initialized) {
		}
	}
	#endregion

	#region Properties
	/// <summary>
	/// The delegate asked before each copy, move, link and remove.
	/// Setting null clears the native delegate by sending an empty string.
	/// </summary>
	public virtual NSFileManagerDelegate Delegate {
		get {
			string objUuid = UP_NSFileManager_get_delegate(Uuid);
			return _ObjectCache._Create(typeof(NSFileManagerDelegate), objUuid) as NSFileManagerDelegate;
		}
		set {
			UP_NSFileManager_set_delegate(Uuid, value == null ? "" : value.Uuid);
		}
	}
	#endregion

	#region Class Methods
	/// <summary>
	/// Whether instances of the native class respond to the selector.
	/// </summary>
	public new static bool InstancesRespondToSelector(string selectorName) {
		return UP_NSObject_instancesRespondToSelector("NSFileManager", selectorName);
	}
	/// <summary>
	/// Whether the native class is present at runtime.
	/// </summary>
	public new static bool ClassExists {
		get {
			return InstancesRespondToSelector("init");
		}
	}
	/// <summary>
	/// The shared file manager of the process.
	/// </summary>
	public static NSFileManager DefaultManager() {
		return _ObjectCache._Create(typeof(NSFileManager), UP_NSFileManager_defaultManager()) as NSFileManager;
	}
	#endregion

	#region Instance Methods
	/// <summary>
	/// A directory enumerator over the tree at the path; null when nothing exists at the path.
	/// </summary>
	public virtual NSDirectoryEnumerator Enumerator(string path) {
		return _ObjectCache._Create(typeof(NSDirectoryEnumerator), UP_NSFileManager_enumeratorAtPath_(Uuid, path)) as NSDirectoryEnumerator;
	}

	/// <summary>
	/// Copies the item at srcPath to dstPath; true on success.
	/// The operations leave out the NSError parameter: a failure shows as false, and the
	/// delegate sees the error in its shouldProceedAfterError calls.
	/// </summary>
	public virtual bool CopyItemAtPath(string srcPath, string dstPath) {
		return UP_NSFileManager_copyItemAtPath_toPath_error_(Uuid, srcPath, dstPath);
	}

	/// <summary>
	/// Copies the item at the file URL srcURL to dstURL; true on success.
	/// </summary>
	public virtual bool CopyItemAt(NSURL srcURL, NSURL dstURL) {
		return UP_NSFileManager_copyItemAtURL_toURL_error_(Uuid, srcURL == null ? "" : srcURL.Uuid, dstURL == null ? "" : dstURL.Uuid);
	}

	/// <summary>
	/// Moves the item at srcPath to dstPath; true on success.
	/// </summary>
	public virtual bool MoveItemAtPath(string srcPath, string dstPath) {
		return UP_NSFileManager_moveItemAtPath_toPath_error_(Uuid, srcPath, dstPath);
	}

	/// <summary>
	/// Moves the item at the file URL srcURL to dstURL; true on success.
	/// </summary>
	public virtual bool MoveItemAt(NSURL srcURL, NSURL dstURL) {
		return UP_NSFileManager_moveItemAtURL_toURL_error_(Uuid, srcURL == null ? "" : srcURL.Uuid, dstURL == null ? "" : dstURL.Uuid);
	}

	/// <summary>
	/// Makes a hard link at dstPath to the item at srcPath; true on success.
	/// </summary>
	public virtual bool LinkItemAtPath(string srcPath, string dstPath) {
		return UP_NSFileManager_linkItemAtPath_toPath_error_(Uuid, srcPath, dstPath);
	}

	/// <summary>
	/// Makes a hard link at the file URL dstURL to the item at srcURL; true on success.
	/// </summary>
	public virtual bool LinkItemAt(NSURL srcURL, NSURL dstURL) {
		return UP_NSFileManager_linkItemAtURL_toURL_error_(Uuid, srcURL == null ? "" : srcURL.Uuid, dstURL == null ? "" : dstURL.Uuid);
	}

	/// <summary>
	/// Removes the item at the path, a directory with its contents; true on success.
	/// </summary>
	public virtual bool RemoveItemAtPath(string path) {
		return UP_NSFileManager_removeItemAtPath_error_(Uuid, path);
	}

	/// <summary>
	/// Removes the item at the file URL, a directory with its contents; true on success.
	/// </summary>
	public virtual bool RemoveItemAt(NSURL URL) {
		return UP_NSFileManager_removeItemAtURL_error_(Uuid, URL == null ? "" : URL.Uuid);
	}
	#endregion

	#region Static Sub-Classes
	#endregion
}
}
