/*
 * Wraps a native photo-library asset, addressed by a uuid string, as a managed object whose
 * members each forward to an exported native function keyed by that uuid. Results that are native
 * objects come back as uuid strings and are turned into managed wrappers through
 * _ObjectCache._Create, while dictionaries and loose values pass through _Serializer as text. The
 * asynchronous set and write calls register the caller's delegate with _CallbackCache and hand the
 * native side the returned key. A matching static callback later rebuilds the NSURL and NSError
 * arguments from uuid strings and invokes that delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AssetsLibrary
{
    public class ALAsset : NSObject
    {

        #region External

        /// <summary>
        /// Each extern binds to a function linked into the app itself ("__Internal"). Each takes
        /// the asset's uuid first, and object arguments, metadata and callback keys are all passed
        /// as strings.
        /// </summary>
        [DllImport ("__Internal")]
        protected static extern bool UP_ALAsset_get_editable(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAsset_get_originalAsset(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAsset_aspectRatioThumbnail(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAsset_defaultRepresentation(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAsset_representationForUTI_(string objUuid, string representationUTI);

        [DllImport ("__Internal")]
        protected static extern void UP_ALAsset_setImageData_metadata_completionBlock_(string objUuid, string imageData, string metadata, string completionBlock);

        [DllImport ("__Internal")]
        protected static extern void UP_ALAsset_setVideoAtPath_completionBlock_(string objUuid, string videoPathURL, string completionBlock);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAsset_thumbnail(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAsset_valueForProperty_(string objUuid, string property);

        [DllImport ("__Internal")]
        protected static extern void UP_ALAsset_writeModifiedImageDataToSavedPhotosAlbum_metadata_completionBlock_(string objUuid, string imageData, string metadata, string completionBlock);

        [DllImport ("__Internal")]
        protected static extern void UP_ALAsset_writeModifiedVideoAtPathToSavedPhotosAlbum_completionBlock_(string objUuid, string videoPathURL, string completionBlock);


        #endregion

        #region Constants

        /// <summary>
        /// The Type constants are string values for asset kinds, and the Property constants are
        /// keys that can be passed to Value; they are plain strings with no checking on the managed
        /// side.
        /// </summary>
        public const string TypeVideo = "ALAssetTypeVideo";
        public const string TypeUnknown = "ALAssetTypeUnknown";
        public const string TypePhoto = "ALAssetTypePhoto";
        public const string ALErrorInvalidProperty = "ALErrorInvalidProperty";
        public const string PropertyDuration = "ALAssetPropertyDuration";
        public const string PropertyLocation = "ALAssetPropertyLocation";
        public const string PropertyType = "ALAssetPropertyType";
        public const string PropertyRepresentations = "ALAssetPropertyRepresentations";
        public const string PropertyAssetURL = "ALAssetPropertyAssetURL";
        public const string PropertyDate = "ALAssetPropertyDate";
        public const string PropertyOrientation = "ALAssetPropertyOrientation";
        public const string PropertyURLs = "ALAssetPropertyURLs";

        #endregion

        /// <summary>
        /// Runs only the base constructor and never calls _Init, so no native object is attached
        /// here.
        /// </summary>
        public ALAsset(_IosBaseClass._NewHelper helper) : base(helper) {}

        /// <summary>
        /// Binds the wrapper to an existing native object by passing the class name "ALAsset" and
        /// the given uuid to _Init.
        /// </summary>
        public ALAsset(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("ALAsset", uuid); }

        /// <summary>
        /// Creates a fresh native ALAsset through alloc/init; when the native call returns null or
        /// an empty string, _Init is skipped and _uuid is left null, so later calls pass a null
        /// uuid to native code.
        /// </summary>
        public ALAsset () : base(_newHelper) {
            string uuid = UP_NSObject_alloc_init ("ALAsset");
            if (uuid != null && uuid.Length > 0) _Init ("ALAsset", uuid);
            else _uuid = null;
        }

        #region Class extension methods

        ///<summary>Load class</summary>
        static ALAsset() {
            // Reading a static field of _CoreExtrasInit makes sure that type is initialized before
            // any ALAsset member runs; the branch has no body, because the field access alone
            // triggers the initialization.
            if (_CoreExtrasInit._initialized) { }
        }

        /// <summary>
        /// Asks the native runtime whether instances of the class respond to selectorName, so no
        /// instance is needed.
        /// </summary>
        public static bool InstancesRespondToSelector(string selectorName) {
			return UP_NSObject_instancesRespondToSelector("ALAsset", selectorName);
		}
            
		/// <summary>
		/// Treats a response to "init" as the sign that the class is present at runtime, which can
		/// be checked before constructing an instance.
		/// </summary>
		public static bool ClassExists {
			get { 
                return InstancesRespondToSelector("init");
			}
		}

        #endregion
		
		#region Properties

        /// <summary>
        /// Each read goes to native code; nothing is cached on the managed side.
        /// </summary>
        public virtual bool editable { get { return UP_ALAsset_get_editable (Uuid); } }

        /// <summary>
        /// The native call returns the uuid of the original asset and _ObjectCache._Create wraps
        /// it; the as cast yields null if the created object is not an ALAsset.
        /// </summary>
        public virtual ALAsset originalAsset { get { string objUuid = UP_ALAsset_get_originalAsset (Uuid); return _ObjectCache._Create (typeof(ALAsset), objUuid) as ALAsset; } }

        #endregion

        #region Methods

        /// <summary>
        /// Follows the same uuid-to-wrapper pattern as originalAsset, typed as CGImage.
        /// </summary>
        public virtual CGImage AspectRatioThumbnail() {
            string strObj = UP_ALAsset_aspectRatioThumbnail(Uuid);
            return _ObjectCache._Create(typeof(CGImage), strObj) as CGImage;
        }

        public virtual ALAssetRepresentation DefaultRepresentation() {
            string strObj = UP_ALAsset_defaultRepresentation(Uuid);
            return _ObjectCache._Create(typeof(ALAssetRepresentation), strObj) as ALAssetRepresentation;
        }

        /// <summary>
        /// representationUTI is passed through unchanged; the wrapper comes from the returned uuid
        /// as in DefaultRepresentation.
        /// </summary>
        public virtual ALAssetRepresentation Representation(string representationUTI) {
            string strObj = UP_ALAsset_representationForUTI_(Uuid,representationUTI);
            return _ObjectCache._Create(typeof(ALAssetRepresentation), strObj) as ALAssetRepresentation;
        }

        /// <summary>
        /// A null imageData or completionBlock is sent as an empty string, and the metadata
        /// dictionary is serialized to text. When a completion block is given, it is stored in
        /// _CallbackCache with this asset as owner, and the returned key is the string the native
        /// side receives.
        /// </summary>
        public virtual void SetImageData(NSData imageData, Dictionary<object,object> metadata, Action<NSURL,NSError> completionBlock) {
            UP_ALAsset_setImageData_metadata_completionBlock_(Uuid,(imageData==null?"":imageData.Uuid),_Serializer._Serialize(metadata),(completionBlock==null?"":_CallbackCache._Add(_setImageData_metadata_completionBlock__completionBlock_callback,completionBlock,this)));
        }
        /// <summary>
        /// Receives the stored delegate and a dictionary of native results. The "assetURL" and
        /// "error" entries are uuid strings, wrapped as NSURL and NSError before the caller's
        /// delegate runs. An entry that is not a string becomes null through the as cast, while a
        /// missing key throws KeyNotFoundException from the indexer.
        /// </summary>
        private static object _setImageData_metadata_completionBlock__completionBlock_callback(Delegate _callbackGeneric, Dictionary<string,object> args) {
            Action<NSURL,NSError> _callback = _callbackGeneric as Action<NSURL,NSError>;
            NSURL arg0 = _ObjectCache._Create(typeof(NSURL),args["assetURL"] as string) as NSURL;
            NSError arg1 = _ObjectCache._Create(typeof(NSError),args["error"] as string) as NSError;
            _callback(arg0,arg1);
            return null;
        }

        /// <summary>
        /// Same flow as SetImageData, with only a video URL's uuid and the callback key sent.
        /// </summary>
        public virtual void SetVideoAtPath(NSURL videoPathURL, Action<NSURL,NSError> completionBlock) {
            UP_ALAsset_setVideoAtPath_completionBlock_(Uuid,(videoPathURL==null?"":videoPathURL.Uuid),(completionBlock==null?"":_CallbackCache._Add(_setVideoAtPath_completionBlock__completionBlock_callback,completionBlock,this)));
        }
        /// <summary>
        /// Mirrors the image callback: it rebuilds the assetURL and error wrappers and calls the
        /// delegate.
        /// </summary>
        private static object _setVideoAtPath_completionBlock__completionBlock_callback(Delegate _callbackGeneric, Dictionary<string,object> args) {
            Action<NSURL,NSError> _callback = _callbackGeneric as Action<NSURL,NSError>;
            NSURL arg0 = _ObjectCache._Create(typeof(NSURL),args["assetURL"] as string) as NSURL;
            NSError arg1 = _ObjectCache._Create(typeof(NSError),args["error"] as string) as NSError;
            _callback(arg0,arg1);
            return null;
        }

        public virtual CGImage Thumbnail() {
            string strObj = UP_ALAsset_thumbnail(Uuid);
            return _ObjectCache._Create(typeof(CGImage), strObj) as CGImage;
        }

        /// <summary>
        /// The native value comes back serialized as a string and is deserialized, so the runtime
        /// type of the result depends on the property asked for, and callers must cast it.
        /// </summary>
        public virtual object Value(string property) {
            return _Serializer._Deserialize(UP_ALAsset_valueForProperty_(Uuid,property));
        }

        /// <summary>
        /// Sends arguments exactly like SetImageData, including empty strings for null data or a
        /// null callback, but through the save-to-album native entry point.
        /// </summary>
        public virtual void WriteModifiedImageDataToSavedPhotosAlbum(NSData imageData, Dictionary<object,object> metadata, Action<NSURL,NSError> completionBlock) {
            UP_ALAsset_writeModifiedImageDataToSavedPhotosAlbum_metadata_completionBlock_(Uuid,(imageData==null?"":imageData.Uuid),_Serializer._Serialize(metadata),(completionBlock==null?"":_CallbackCache._Add(_writeModifiedImageDataToSavedPhotosAlbum_metadata_completionBlock__completionBlock_callback,completionBlock,this)));
        }
        /// <summary>
        /// Same unpacking as the other callbacks, keyed by "assetURL" and "error".
        /// </summary>
        private static object _writeModifiedImageDataToSavedPhotosAlbum_metadata_completionBlock__completionBlock_callback(Delegate _callbackGeneric, Dictionary<string,object> args) {
            Action<NSURL,NSError> _callback = _callbackGeneric as Action<NSURL,NSError>;
            NSURL arg0 = _ObjectCache._Create(typeof(NSURL),args["assetURL"] as string) as NSURL;
            NSError arg1 = _ObjectCache._Create(typeof(NSError),args["error"] as string) as NSError;
            _callback(arg0,arg1);
            return null;
        }

        /// <summary>
        /// Video counterpart of WriteModifiedImageDataToSavedPhotosAlbum; a null URL is sent as an
        /// empty string.
        /// </summary>
        public virtual void WriteModifiedVideoAtPathToSavedPhotosAlbum(NSURL videoPathURL, Action<NSURL,NSError> completionBlock) {
            UP_ALAsset_writeModifiedVideoAtPathToSavedPhotosAlbum_completionBlock_(Uuid,(videoPathURL==null?"":videoPathURL.Uuid),(completionBlock==null?"":_CallbackCache._Add(_writeModifiedVideoAtPathToSavedPhotosAlbum_completionBlock__completionBlock_callback,completionBlock,this)));
        }
        /// <summary>
        /// Rebuilds the NSURL and NSError wrappers and invokes the caller's delegate, returning
        /// null.
        /// </summary>
        private static object _writeModifiedVideoAtPathToSavedPhotosAlbum_completionBlock__completionBlock_callback(Delegate _callbackGeneric, Dictionary<string,object> args) {
            Action<NSURL,NSError> _callback = _callbackGeneric as Action<NSURL,NSError>;
            NSURL arg0 = _ObjectCache._Create(typeof(NSURL),args["assetURL"] as string) as NSURL;
            NSError arg1 = _ObjectCache._Create(typeof(NSError),args["error"] as string) as NSError;
            _callback(arg0,arg1);
            return null;
        }

        #endregion
    }
}
