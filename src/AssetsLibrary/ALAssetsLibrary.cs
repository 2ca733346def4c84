/*
 * Wraps the native ALAssetsLibrary class so managed code can drive it. Each instance is bound to a
 * native object through a string uuid, and every native call passes that uuid first, with other
 * wrapped objects sent by their own uuids and null objects sent as empty strings. Each
 * asynchronous method registers the caller's delegate with _CallbackCache together with a static
 * translator, and passes the returned string token to the native side. A translator later receives
 * the delegate and a string-keyed argument dictionary, rebuilds wrapper objects through
 * _ObjectCache, and invokes the delegate. Library-change notifications are exposed as events that
 * subscribe through NSNotificationCenter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.AssetsLibrary
{
    /// <summary>
    /// The ALAssetsLibrary objC class from AssetsLibrary
    /// </summary>
    public class ALAssetsLibrary : NSObject
    {
        // Constants for ALAssetsLibrary
        public const string ErrorDomain = "ALAssetsLibraryErrorDomain";
        /// <summary>
        /// Only ALAssetsLibraryChangedNotification is used in this class, by the Changed events;
        /// the other key names are declared here and not read by any code below.
        /// </summary>
        public const string ALAssetLibraryUpdatedAssetsKey = "ALAssetLibraryUpdatedAssetsKey";
        public const string ALAssetLibraryInsertedAssetGroupsKey = "ALAssetLibraryInsertedAssetGroupsKey";
        public const string ALAssetLibraryUpdatedAssetGroupsKey = "ALAssetLibraryUpdatedAssetGroupsKey";
        public const string ALAssetLibraryDeletedAssetGroupsKey = "ALAssetLibraryDeletedAssetGroupsKey";
        public const string ALAssetsLibraryChangedNotification = "ALAssetsLibraryChangedNotification";

        /// <summary>
        /// "__Internal" resolves these entry points from the statically linked app binary. Instance
        /// calls take the native object's uuid first, and objects and callbacks cross the boundary
        /// as strings (uuids or callback tokens).
        /// </summary>
        [DllImport("__Internal")]
        protected static extern int UP_ALAssetsLibrary_authorizationStatus();

        /// <summary>
        /// Static native call with no instance uuid, wrapped by DisableSharedPhotoStreamsSupport.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_disableSharedPhotoStreamsSupport();

        /// <summary>
        /// resultBlock and failureBlock are callback tokens from _CallbackCache, or empty strings
        /// when the managed delegate was null.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_addAssetsGroupAlbumWithName_resultBlock_failureBlock_(
            string objUuid, string name, string resultBlock, string failureBlock);

        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_assetForURL_resultBlock_failureBlock_(
            string objUuid, string assetURL, string resultBlock, string failureBlock);

        /// <summary>
        /// types is forwarded unchanged as an unsigned bit value from EnumerateGroups.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_enumerateGroupsWithTypes_usingBlock_failureBlock_(
            string objUuid, uint types, string enumerationBlock, string failureBlock);

        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_groupForURL_resultBlock_failureBlock_(
            string objUuid, string groupURL, string resultBlock, string failureBlock);

        /// <summary>
        /// Synchronous: the answer comes back as the return value rather than through a callback
        /// token.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern bool UP_ALAssetsLibrary_videoAtPathIsCompatibleWithSavedPhotosAlbum_(
            string objUuid, string videoPathURL);

        /// <summary>
        /// metadata arrives as the string produced by _Serializer._Serialize, not as a uuid.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_writeImageDataToSavedPhotosAlbum_metadata_completionBlock_(
            string objUuid, string imageData, string metadata, string completionBlock);

        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_writeImageToSavedPhotosAlbum_metadata_completionBlock_(
            string objUuid, string imageRef, string metadata, string completionBlock);

        /// <summary>
        /// orientation is the raw int value of ALAssetOrientation.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_writeImageToSavedPhotosAlbum_orientation_completionBlock_(
            string objUuid, string imageRef, int orientation, string completionBlock);

        [DllImport("__Internal")]
        protected static extern void UP_ALAssetsLibrary_writeVideoAtPathToSavedPhotosAlbum_completionBlock_(
            string objUuid, string videoPathURL, string completionBlock);


        /// <summary>
        /// Passes only the helper to the base constructor and binds no native object.
        /// </summary>
        public ALAssetsLibrary(_IosBaseClass._NewHelper helper) : base(helper) { }
        /// <summary>
        /// Binds this wrapper to an existing native object identified by uuid instead of allocating
        /// a new one.
        /// </summary>
        public ALAssetsLibrary(_IosBaseClass._NewHelper helper, string uuid) : base(helper)
        { _Init("ALAssetsLibrary", uuid); }

        /// <summary>
        /// Allocates and initializes a fresh native object by class name. A null or empty uuid from
        /// the allocation leaves _uuid null, so the wrapper stays unbound.
        /// </summary>
        public ALAssetsLibrary() : base(_newHelper)
        {
            string uuid = UP_NSObject_alloc_init("ALAssetsLibrary");
            if (uuid != null && uuid.Length > 0) _Init("ALAssetsLibrary", uuid);
            else _uuid = null;
        }

        /// <summary>
        /// Reading _CoreExtrasInit._initialized causes the runtime to initialize that class before
        /// this type is first used. The empty branch does nothing else.
        /// </summary>
        static ALAssetsLibrary()
        {
            if (_CoreExtrasInit._initialized) { }
        }

        #region Events
        /// <summary>
        /// Subscribes to the library-changed notification, passing this instance as the second
        /// argument. AllInstances.Changed passes null there instead.
        /// </summary>
        public event EventHandler<NSNotificationEventArgs> Changed
        { // from ALAssetsLibraryChangedNotification
            add { NSNotificationCenter.DefaultCenter().AddObserver(ALAssetsLibraryChangedNotification, this, value); }
            remove { NSNotificationCenter.DefaultCenter().RemoveObserver(ALAssetsLibraryChangedNotification, this, value); }
        }

        /// <summary>
        /// Same as Changed but with null in place of the notification name.
        /// </summary>
        public event EventHandler<NSNotificationEventArgs> AllNotifications
        {
            add { NSNotificationCenter.DefaultCenter().AddObserver(null, this, value); }
            remove { NSNotificationCenter.DefaultCenter().RemoveObserver(null, this, value); }
        }

        #endregion

        #region MonoDoc Members
        /// <summary>
        /// Asks the native runtime, by class name, whether instances respond to the given selector.
        /// </summary>
        public static bool InstancesRespondToSelector(string selectorName)
        {return NSObject.UP_NSObject_instancesRespondToSelector("ALAssetsLibrary", selectorName);}

        /// <summary>
        /// Uses whether instances respond to "init" as the test for whether the class is available.
        /// </summary>
        public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
        public static ALAuthorizationStatus AuthorizationStatus()
        {
            // The C# cast does not validate the value, so a native status with no matching
            // ALAuthorizationStatus member still converts without error.
            return (ALAuthorizationStatus)UP_ALAssetsLibrary_authorizationStatus();
        }

        public static void DisableSharedPhotoStreamsSupport()
        {
            UP_ALAssetsLibrary_disableSharedPhotoStreamsSupport();
        }

        /// <summary>
        /// Returns as soon as the native call is made; results arrive only through the registered
        /// delegates. A null delegate is sent as "" and gets no cache entry.
        /// </summary>
        public virtual void AddAssetsGroupAlbum(string name, Action<ALAssetsGroup> resultBlock, Action<NSError> failureBlock)
        {
            UP_ALAssetsLibrary_addAssetsGroupAlbumWithName_resultBlock_failureBlock_(
                Uuid, name, 
                resultBlock == null ? "" : _CallbackCache._Add(_addAssetsGroupAlbumWithName_resultBlock_failureBlock__resultBlock_callback, resultBlock, this), 
                failureBlock == null ? "" : _CallbackCache._Add(_addAssetsGroupAlbumWithName_resultBlock_failureBlock__failureBlock_callback, failureBlock, this));
        }

        /// <summary>
        /// Translator for the album result. It casts the stored delegate back to its real type and
        /// looks up the "group" entry. A missing key throws KeyNotFoundException from the
        /// dictionary indexer, and a non-string value becomes null through "as". The returned null
        /// means the callback produces no result.
        /// </summary>
        private static object _addAssetsGroupAlbumWithName_resultBlock_failureBlock__resultBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<ALAssetsGroup>;

            var arg_group = _ObjectCache._Create(typeof(ALAssetsGroup), args["group"] as string) as ALAssetsGroup;
            callback(arg_group);

            return null;
        }

        /// <summary>
        /// Failure translator: rebuilds the NSError wrapper from the "error" entry, with the same
        /// lookup rules as the result translator.
        /// </summary>
        private static object _addAssetsGroupAlbumWithName_resultBlock_failureBlock__failureBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<NSError>;

            var arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            callback(arg_error);

            return null;
        }

        /// <summary>
        /// The URL travels as its uuid, with "" for null. Registration follows the same pattern as
        /// AddAssetsGroupAlbum.
        /// </summary>
        public virtual void Asset(NSURL assetURL, Action<ALAsset> resultBlock, Action<NSError> failureBlock)
        {
            UP_ALAssetsLibrary_assetForURL_resultBlock_failureBlock_(
                Uuid, 
                assetURL == null ? "" : assetURL.Uuid, 
                resultBlock == null ? "" : _CallbackCache._Add(_assetForURL_resultBlock_failureBlock__resultBlock_callback, resultBlock, this), 
                failureBlock == null ? "" : _CallbackCache._Add(_assetForURL_resultBlock_failureBlock__failureBlock_callback, failureBlock, this));
        }

        /// <summary>
        /// Reads the "asset" entry and wraps it as ALAsset before invoking the caller's delegate.
        /// </summary>
        private static object _assetForURL_resultBlock_failureBlock__resultBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<ALAsset>;

            var arg_asset = _ObjectCache._Create(typeof(ALAsset), args["asset"] as string) as ALAsset;
            callback(arg_asset);

            return null;
        }

        private static object _assetForURL_resultBlock_failureBlock__failureBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<NSError>;

            var arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            callback(arg_error);

            return null;
        }

        /// <summary>
        /// Registers an enumeration delegate that takes a group and a stop flag. The failure
        /// delegate is registered separately, so either, both or neither may be supplied.
        /// </summary>
        public virtual void EnumerateGroups(uint types, Action<ALAssetsGroup, bool> enumerationBlock, Action<NSError> failureBlock)
        {
            UP_ALAssetsLibrary_enumerateGroupsWithTypes_usingBlock_failureBlock_(
                Uuid, types, 
                enumerationBlock == null ? "" : _CallbackCache._Add(_enumerateGroupsWithTypes_usingBlock_failureBlock__enumerationBlock_callback, enumerationBlock, this), 
                failureBlock == null ? "" : _CallbackCache._Add(_enumerateGroupsWithTypes_usingBlock_failureBlock__failureBlock_callback, failureBlock, this));
        }

        /// <summary>
        /// Rebuilds the group wrapper from "group" and the stop flag from "stop" before calling the
        /// enumeration delegate.
        /// </summary>
        private static object _enumerateGroupsWithTypes_usingBlock_failureBlock__enumerationBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<ALAssetsGroup, bool>;

            var arg_group = _ObjectCache._Create(typeof(ALAssetsGroup), args["group"] as string) as ALAssetsGroup;
            // Convert.ChangeType accepts a bool, a "True"/"False" string, or a number (nonzero
            // gives true). A null or unconvertible value throws. The delegate receives stop by
            // value, so nothing it does changes what this translator returns, which is always
            // null.
            var arg_stop = (bool)Convert.ChangeType(args["stop"], typeof(bool));
            callback(arg_group, arg_stop);

            return null;
        }

        private static object _enumerateGroupsWithTypes_usingBlock_failureBlock__failureBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<NSError>;

            var arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            callback(arg_error);

            return null;
        }

        /// <summary>
        /// Looks up a group by URL, sending the URL's uuid or "" for null, with the same callback
        /// registration as the other lookups.
        /// </summary>
        public virtual void Group(NSURL groupURL, Action<ALAssetsGroup> resultBlock, Action<NSError> failureBlock)
        {
            UP_ALAssetsLibrary_groupForURL_resultBlock_failureBlock_(
                Uuid, 
                groupURL == null ? "" : groupURL.Uuid, 
                resultBlock == null ? "" : _CallbackCache._Add(_groupForURL_resultBlock_failureBlock__resultBlock_callback, resultBlock, this), 
                failureBlock == null ? "" : _CallbackCache._Add(_groupForURL_resultBlock_failureBlock__failureBlock_callback, failureBlock, this));
        }

        /// <summary>
        /// Reads the "group" entry and wraps it as ALAssetsGroup for the result delegate.
        /// </summary>
        private static object _groupForURL_resultBlock_failureBlock__resultBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<ALAssetsGroup>;

            var arg_group = _ObjectCache._Create(typeof(ALAssetsGroup), args["group"] as string) as ALAssetsGroup;
            callback(arg_group);

            return null;
        }

        private static object _groupForURL_resultBlock_failureBlock__failureBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<NSError>;

            var arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            callback(arg_error);

            return null;
        }

        /// <summary>
        /// Only synchronous instance query here: the native bool is returned directly, and no
        /// callback is involved.
        /// </summary>
        public virtual bool VideoAtPathIsCompatible(NSURL videoPathURL)
        {
            return UP_ALAssetsLibrary_videoAtPathIsCompatibleWithSavedPhotosAlbum_(
                Uuid, 
                videoPathURL == null ? "" : videoPathURL.Uuid);
        }

        /// <summary>
        /// metadata is flattened to a string by _Serializer before the call. The image data goes by
        /// uuid, with "" for null.
        /// </summary>
        public virtual void WriteImageDataToSavedPhotosAlbum(NSData imageData, Dictionary<object, object> metadata, Action<NSURL, NSError> completionBlock)
        {
            UP_ALAssetsLibrary_writeImageDataToSavedPhotosAlbum_metadata_completionBlock_(
                Uuid, 
                imageData == null ? "" : imageData.Uuid, 
                _Serializer._Serialize(metadata), 
                completionBlock == null ? "" : _CallbackCache._Add(_writeImageDataToSavedPhotosAlbum_metadata_completionBlock__completionBlock_callback, completionBlock, this));
        }

        /// <summary>
        /// Both "assetURL" and "error" are read unconditionally, so both keys must be present in
        /// args or the indexer throws. Either may resolve to a null wrapper.
        /// </summary>
        private static object _writeImageDataToSavedPhotosAlbum_metadata_completionBlock__completionBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<NSURL, NSError>;

            var arg_assetURL = _ObjectCache._Create(typeof(NSURL), args["assetURL"] as string) as NSURL;
            var arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            callback(arg_assetURL, arg_error);

            return null;
        }

        /// <summary>
        /// Same flow as WriteImageDataToSavedPhotosAlbum, but sends a CGImage uuid instead of
        /// NSData.
        /// </summary>
        public virtual void WriteImageToSavedPhotosAlbum(CGImage imageRef, Dictionary<object, object> metadata, Action<NSURL, NSError> completionBlock)
        {
            UP_ALAssetsLibrary_writeImageToSavedPhotosAlbum_metadata_completionBlock_(
                Uuid, 
                imageRef == null ? "" : imageRef.Uuid, 
                _Serializer._Serialize(metadata), 
                completionBlock == null ? "" : _CallbackCache._Add(_writeImageToSavedPhotosAlbum_metadata_completionBlock__completionBlock_callback, completionBlock, this));
        }

        /// <summary>
        /// Completion translator identical in shape to the image-data one: it builds URL and error
        /// wrappers and passes both to the delegate.
        /// </summary>
        private static object _writeImageToSavedPhotosAlbum_metadata_completionBlock__completionBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<NSURL, NSError>;

            var arg_assetURL = _ObjectCache._Create(typeof(NSURL), args["assetURL"] as string) as NSURL;
            var arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            callback(arg_assetURL, arg_error);

            return null;
        }

        /// <summary>
        /// Overload that sends an orientation instead of metadata. The enum is cast to int for the
        /// native call, so ALAssetOrientation's numeric values must match the native ones.
        /// </summary>
        public virtual void WriteImageToSavedPhotosAlbum(CGImage imageRef, ALAssetOrientation orientation, Action<NSURL, NSError> completionBlock)
        {
            UP_ALAssetsLibrary_writeImageToSavedPhotosAlbum_orientation_completionBlock_(
                Uuid, 
                imageRef == null ? "" : imageRef.Uuid, 
                (int)orientation, 
                completionBlock == null ? "" : _CallbackCache._Add(_writeImageToSavedPhotosAlbum_orientation_completionBlock__completionBlock_callback, completionBlock, this));
        }

        /// <summary>
        /// Rebuilds the saved asset's URL and any error from args before invoking the completion
        /// delegate.
        /// </summary>
        private static object _writeImageToSavedPhotosAlbum_orientation_completionBlock__completionBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<NSURL, NSError>;

            var arg_assetURL = _ObjectCache._Create(typeof(NSURL), args["assetURL"] as string) as NSURL;
            var arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            callback(arg_assetURL, arg_error);

            return null;
        }

        /// <summary>
        /// The video location is sent as the uuid of an NSURL wrapper, not as a path string.
        /// </summary>
        public virtual void WriteVideoAtPathToSavedPhotosAlbum(NSURL videoPathURL, Action<NSURL, NSError> completionBlock)
        {
            UP_ALAssetsLibrary_writeVideoAtPathToSavedPhotosAlbum_completionBlock_(
                Uuid, 
                videoPathURL == null ? "" : videoPathURL.Uuid, 
                completionBlock == null ? "" : _CallbackCache._Add(_writeVideoAtPathToSavedPhotosAlbum_completionBlock__completionBlock_callback, completionBlock, this));
        }

        /// <summary>
        /// Requires both "assetURL" and "error" keys, like the image completion translators.
        /// </summary>
        private static object _writeVideoAtPathToSavedPhotosAlbum_completionBlock__completionBlock_callback(
            Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            var callback = _callbackGeneric as Action<NSURL, NSError>;

            var arg_assetURL = _ObjectCache._Create(typeof(NSURL), args["assetURL"] as string) as NSURL;
            var arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            callback(arg_assetURL, arg_error);

            return null;
        }

        /// <summary>
        /// Class-wide subscription: passes null where the instance Changed event passes this, so it
        /// is not tied to a particular ALAssetsLibrary object.
        /// </summary>
        public static class AllInstances {
            public static event EventHandler<NSNotificationEventArgs> Changed
            { // from ALAssetsLibraryChangedNotification
                add { NSNotificationCenter.DefaultCenter().AddObserver(ALAssetsLibraryChangedNotification, null, value); }
                remove { NSNotificationCenter.DefaultCenter().RemoveObserver(ALAssetsLibraryChangedNotification, null, value); }
            }
        }
		#endregion // MonoDoc Members
    }
}
