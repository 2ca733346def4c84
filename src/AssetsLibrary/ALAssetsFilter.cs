/*
 * Wraps native asset filters as ALAssetsFilter objects, bound to native objects through uuid
 * strings like the other wrappers. The three static factories each call a native function with no
 * arguments and wrap the returned uuid through _ObjectCache. The constructors and ClassExists
 * follow the same pattern as ALAsset.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AssetsLibrary
{
    public class ALAssetsFilter : NSObject
    {

        #region External
        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetsFilter_allAssets();

        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetsFilter_allPhotos();

        [DllImport ("__Internal")]
        protected static extern string UP_ALAssetsFilter_allVideos();

        #endregion
        public ALAssetsFilter(_IosBaseClass._NewHelper helper) : base(helper) {}

        public ALAssetsFilter(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("ALAssetsFilter", uuid); }

        /// <summary>
        /// A null or empty uuid from alloc/init skips _Init and leaves _uuid null.
        /// </summary>
        public ALAssetsFilter () : base(_newHelper) {
            string uuid = UP_NSObject_alloc_init ("ALAssetsFilter");
            if (uuid != null && uuid.Length > 0) _Init ("ALAssetsFilter", uuid);
            else _uuid = null;
        }

        #region Class extension methods

        ///<summary>Load class</summary>
        static ALAssetsFilter() {
            // The field read ensures _CoreExtrasInit is initialized first; the empty body is all
            // that is needed.
            if (_CoreExtrasInit._initialized) { }
        }

        public static bool InstancesRespondToSelector(string selectorName) {
			return UP_NSObject_instancesRespondToSelector("ALAssetsFilter", selectorName);
		}
            
		public static bool ClassExists {
			get { 
                return InstancesRespondToSelector("init");
			}
		}

        #endregion
		
		#region Methods

        /// <summary>
        /// Each factory asks native code for a filter and wraps its uuid; the as cast gives null if
        /// the cached object is of another type.
        /// </summary>
        public static ALAssetsFilter AllAssets() {
            string strObj = UP_ALAssetsFilter_allAssets();
            return _ObjectCache._Create(typeof(ALAssetsFilter), strObj) as ALAssetsFilter;
        }

        public static ALAssetsFilter AllPhotos() {
            string strObj = UP_ALAssetsFilter_allPhotos();
            return _ObjectCache._Create(typeof(ALAssetsFilter), strObj) as ALAssetsFilter;
        }

        /// <summary>
        /// Same as AllAssets and AllPhotos, through the video filter entry point.
        /// </summary>
        public static ALAssetsFilter AllVideos() {
            string strObj = UP_ALAssetsFilter_allVideos();
            return _ObjectCache._Create(typeof(ALAssetsFilter), strObj) as ALAssetsFilter;
        }

        #endregion
    }
}
