/*
 * Wraps a native asset representation, which ALAsset hands out through DefaultRepresentation and
 * Representation. Every method forwards this object's uuid to a native function. Image and URL
 * results come back as uuids that _ObjectCache wraps, options and metadata travel through
 * _Serializer as text, and the numeric getters return native values directly.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AssetsLibrary
{
    public class ALAssetRepresentation : NSObject
    {

        #region External

        /// <summary>
        /// All entry points take the representation's uuid; CGImageWithOptions also takes the
        /// serialized options.
        /// </summary>
        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetRepresentation_CGImageWithOptions_(string objUuid, string options);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetRepresentation_filename(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetRepresentation_fullResolutionImage(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetRepresentation_fullScreenImage(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetRepresentation_metadata(string objUuid);

        [DllImport ("__Internal")]
        protected static extern int UP_ALAssetRepresentation_orientation(string objUuid);

        [DllImport ("__Internal")]
        protected static extern float UP_ALAssetRepresentation_scale(string objUuid);

        [DllImport ("__Internal")]
        protected static extern long UP_ALAssetRepresentation_size(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetRepresentation_url(string objUuid);

        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetRepresentation_UTI(string objUuid);


        #endregion
        /// <summary>
        /// Leaves the wrapper without a native object, since _Init is not called.
        /// </summary>
        public ALAssetRepresentation(_IosBaseClass._NewHelper helper) : base(helper) {}

        public ALAssetRepresentation(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("ALAssetRepresentation", uuid); }

        /// <summary>
        /// Allocates a new native object; an empty or null uuid from native code leaves _uuid null
        /// instead of calling _Init.
        /// </summary>
        public ALAssetRepresentation () : base(_newHelper) {
            string uuid = UP_NSObject_alloc_init ("ALAssetRepresentation");
            if (uuid != null && uuid.Length > 0) _Init ("ALAssetRepresentation", uuid);
            else _uuid = null;
        }

        #region Class extension methods

        ///<summary>Load class</summary>
        static ALAssetRepresentation() {
            // Touching the static field forces _CoreExtrasInit to be initialized before this class
            // is used.
            if (_CoreExtrasInit._initialized) { }
        }

        public static bool InstancesRespondToSelector(string selectorName) {
			return UP_NSObject_instancesRespondToSelector("ALAssetRepresentation", selectorName);
		}
            
		/// <summary>
		/// True when instances respond to "init", which is taken as the class being available.
		/// </summary>
		public static bool ClassExists {
			get { 
                return InstancesRespondToSelector("init");
			}
		}

        #endregion
		
		#region Methods

        /// <summary>
        /// The options dictionary is serialized to a string before the call, and the returned uuid
        /// is wrapped as a CGImage.
        /// </summary>
        public virtual CGImage CGImage(Dictionary<object,object> options) {
            string strObj = UP_ALAssetRepresentation_CGImageWithOptions_(Uuid,_Serializer._Serialize(options));
            return _ObjectCache._Create(typeof(CGImage), strObj) as CGImage;
        }

        public virtual string Filename() {
            return UP_ALAssetRepresentation_filename(Uuid);
        }

        public virtual CGImage FullResolutionImage() {
            string strObj = UP_ALAssetRepresentation_fullResolutionImage(Uuid);
            return _ObjectCache._Create(typeof(CGImage), strObj) as CGImage;
        }

        public virtual CGImage FullScreenImage() {
            string strObj = UP_ALAssetRepresentation_fullScreenImage(Uuid);
            return _ObjectCache._Create(typeof(CGImage), strObj) as CGImage;
        }

        /// <summary>
        /// The metadata arrives as serialized text; if it does not deserialize to a
        /// Dictionary&lt;object,object&gt;, the as cast returns null.
        /// </summary>
        public virtual Dictionary<object,object> Metadata() {
            string strObj = UP_ALAssetRepresentation_metadata(Uuid);
            return _Serializer._Deserialize(strObj) as Dictionary<object,object>;
        }

        /// <summary>
        /// The native int is cast straight to ALAssetOrientation with no range check, so a value
        /// without a named member still passes through as a number.
        /// </summary>
        public virtual ALAssetOrientation Orientation() {
            return (ALAssetOrientation)UP_ALAssetRepresentation_orientation(Uuid);
        }

        public virtual float Scale() {
            return UP_ALAssetRepresentation_scale(Uuid);
        }

        /// <summary>
        /// Returned as a 64-bit long, so sizes beyond int's limit of about 2.1 billion bytes are
        /// kept.
        /// </summary>
        public virtual long Size() {
            return UP_ALAssetRepresentation_size(Uuid);
        }

        public virtual NSURL Url() {
            string strObj = UP_ALAssetRepresentation_url(Uuid);
            return _ObjectCache._Create(typeof(NSURL), strObj) as NSURL;
        }

        public virtual string UTI() {
            return UP_ALAssetRepresentation_UTI(Uuid);
        }

        #endregion
    }
}
