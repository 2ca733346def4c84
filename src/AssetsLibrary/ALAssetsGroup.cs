/*
 * Wraps a native asset group, identified by a string uuid, for managed code. Each property and
 * method forwards this instance's Uuid to a matching native entry point and converts the result
 * back. Object arguments travel as their uuids, and a null argument is sent as an empty string.
 * Enumeration methods register the caller's delegate with _CallbackCache together with a static
 * adapter. When native code calls back, the adapter unpacks a dictionary of arguments and invokes
 * the delegate. Returned object uuids are wrapped through _ObjectCache, and property values are
 * rebuilt through _Serializer.
 */
using System;
using System.Collections.Generic;

using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.AssetsLibrary
{
    public class ALAssetsGroup : NSObject
    {
        #region Constants

        /// <summary>
        /// These strings are property keys meant to be passed to Value(property).
        /// </summary>
        public const string PropertyType = "ALAssetsGroupPropertyType";
        public const string PropertyName = "ALAssetsGroupPropertyName";
        public const string PropertyURL = "ALAssetsGroupPropertyURL";
        public const string PropertyPersistentID = "ALAssetsGroupPropertyPersistentID";

        #endregion

        #region Lifecycle

        // Shallow constructor
        public ALAssetsGroup(_NewHelper helper) : base(helper)
        {
        }

        // Deserialize constructor
        public ALAssetsGroup(_NewHelper helper, string uuid) : base(helper)
        {
            // Binds to a native object that already exists under this uuid instead of allocating a
            // new one.
            _Init("ALAssetsGroup", uuid);
        }
        
        // Control constructor
        public ALAssetsGroup() : base(_newHelper)
        {
            // Allocates and initializes a new native object and gets back its uuid.
            string newUuid = UP_NSObject_alloc_init("ALAssetsGroup");
            // A null or empty uuid means no native object was created, so _Init is skipped and
            // _uuid stays null.
            if( newUuid == null || newUuid.Length == 0 )
            {
                _uuid = null;
                return;
            }
            _Init("ALAssetsGroup", newUuid);
        }

        /// <summary>
        /// Reading _CoreExtrasInit._initialized forces that class's type initializer to run before
        /// ALAssetsGroup is first used; the body does nothing else.
        /// </summary>
        static ALAssetsGroup()
        {
            if (_CoreExtrasInit._initialized) {}
        }

        #endregion

        #region Class Methods

        public static bool InstancesRespondToSelector(string selectorName)
        {
            return NSObject.UP_NSObject_instancesRespondToSelector("ALAssetsGroup", selectorName);
        }

        /// <summary>
        /// True when instances of the native class respond to "init", which is used here as the
        /// test that the class is present at runtime.
        /// </summary>
        public static bool ClassExists
        {
            get { return InstancesRespondToSelector("init"); }
        }

        #endregion

        #region Properties

        public virtual bool editable
        {
            get { return ALAssetsGroup.UP_ALAssetsGroup_get_editable(this.Uuid); }
        }

        #endregion

        #region Methods

        public virtual bool AddAsset(ALAsset asset)
        {
            // A null asset is passed as an empty string rather than a uuid.
            return ALAssetsGroup.UP_ALAssetsGroup_addAsset_(this.Uuid, asset == null ? "" : asset.Uuid);
        }

        public virtual void EnumerateAssetsAtIndexes(NSIndexSet indexSet, NSEnumerationOptions options, Action<ALAsset, uint, bool> enumerationBlock)
        {
            // _CallbackCache._Add stores the delegate, its adapter and this instance, and returns
            // a string id that native code uses to call back. The options flags are passed as
            // uint.
            ALAssetsGroup.UP_ALAssetsGroup_enumerateAssetsAtIndexes_options_usingBlock_(this.Uuid, indexSet == null ? "" : indexSet.Uuid, (uint)options, enumerationBlock == null ? "" : _CallbackCache._Add(_enumerateAssetsAtIndexes_options_usingBlock__enumerationBlock_callback, enumerationBlock, this));
        }
        /// <summary>
        /// Adapter run for each callback: it recovers the typed delegate and converts the
        /// dictionary entries into its three arguments.
        /// </summary>
        private static object _enumerateAssetsAtIndexes_options_usingBlock__enumerationBlock_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<ALAsset, uint, bool> _callback = _callbackGeneric as Action<ALAsset, uint, bool>;
            // "result" holds an asset uuid, which _ObjectCache turns into an ALAsset wrapper.
            ALAsset _arg0 = _ObjectCache._Create(typeof(ALAsset), args["result"] as string) as ALAsset;
            // Convert.ChangeType accepts whatever numeric type the dictionary holds; for example,
            // a long 3 becomes uint 3, while a negative value throws OverflowException.
            uint _arg1 = (uint)Convert.ChangeType(args["index"], typeof(uint));
            // The delegate gets "stop" as a plain bool value.
            bool _arg2 = (bool)Convert.ChangeType(args["stop"], typeof(bool));
            _callback(_arg0, _arg1, _arg2);
            // The delegate returns nothing, so the adapter always hands null back to the callback
            // mechanism.
            return null;
        }

        public virtual void EnumerateAssetsUsingBlock(Action<ALAsset, uint, bool> enumerationBlock)
        {
            // Same registration as above, but with no index set or options; the whole group is
            // enumerated.
            ALAssetsGroup.UP_ALAssetsGroup_enumerateAssetsUsingBlock_(this.Uuid, enumerationBlock == null ? "" : _CallbackCache._Add(_enumerateAssetsUsingBlock__enumerationBlock_callback, enumerationBlock, this));
        }
        private static object _enumerateAssetsUsingBlock__enumerationBlock_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<ALAsset, uint, bool> _callback = _callbackGeneric as Action<ALAsset, uint, bool>;
            ALAsset _arg0 = _ObjectCache._Create(typeof(ALAsset), args["result"] as string) as ALAsset;
            uint _arg1 = (uint)Convert.ChangeType(args["index"], typeof(uint));
            bool _arg2 = (bool)Convert.ChangeType(args["stop"], typeof(bool));
            _callback(_arg0, _arg1, _arg2);
            return null;
        }

        public virtual void EnumerateAssets(NSEnumerationOptions options, Action<ALAsset, uint, bool> enumerationBlock)
        {
            // Uses the options flags but no index set.
            ALAssetsGroup.UP_ALAssetsGroup_enumerateAssetsWithOptions_usingBlock_(this.Uuid, (uint)options, enumerationBlock == null ? "" : _CallbackCache._Add(_enumerateAssetsWithOptions_usingBlock__enumerationBlock_callback, enumerationBlock, this));
        }
        private static object _enumerateAssetsWithOptions_usingBlock__enumerationBlock_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<ALAsset, uint, bool> _callback = _callbackGeneric as Action<ALAsset, uint, bool>;
            ALAsset _arg0 = _ObjectCache._Create(typeof(ALAsset), args["result"] as string) as ALAsset;
            uint _arg1 = (uint)Convert.ChangeType(args["index"], typeof(uint));
            bool _arg2 = (bool)Convert.ChangeType(args["stop"], typeof(bool));
            _callback(_arg0, _arg1, _arg2);
            return null;
        }

        public virtual int NumberOfAssets()
        {
            // The count comes straight from native code, with no caching on the managed side.
            return ALAssetsGroup.UP_ALAssetsGroup_numberOfAssets(this.Uuid);
        }

        public virtual CGImage PosterImage()
        {
            // Native code returns the uuid of the poster image, and _ObjectCache wraps it as a
            // CGImage.
            string __retval = ALAssetsGroup.UP_ALAssetsGroup_posterImage(this.Uuid);
            return _ObjectCache._Create(typeof(CGImage), __retval) as CGImage;
        }

        public virtual void SetAssetsFilter(ALAssetsFilter filter)
        {
            // A null filter is sent as an empty string.
            ALAssetsGroup.UP_ALAssetsGroup_setAssetsFilter_(this.Uuid, filter == null ? "" : filter.Uuid);
        }

        public virtual object Value(string property)
        {
            // Native code returns the value in serialized string form, and _Serializer rebuilds it
            // as a managed object.
            return _Serializer._Deserialize(ALAssetsGroup.UP_ALAssetsGroup_valueForProperty_(this.Uuid, property));
        }

        #endregion

        #region IosExternMethods

        /// <summary>
        /// "__Internal" resolves these entry points in the app's own executable, which is required
        /// on iOS because it uses static linking. Every entry point takes the receiver's uuid as
        /// its first argument.
        /// </summary>
        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_get_editable")]
        protected static extern bool UP_ALAssetsGroup_get_editable(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_addAsset_")]
        protected static extern bool UP_ALAssetsGroup_addAsset_(string objUuid, string asset);

        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_enumerateAssetsAtIndexes_options_usingBlock_")]
        protected static extern void UP_ALAssetsGroup_enumerateAssetsAtIndexes_options_usingBlock_(string objUuid, string indexSet, uint options, string enumerationBlock);

        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_enumerateAssetsUsingBlock_")]
        protected static extern void UP_ALAssetsGroup_enumerateAssetsUsingBlock_(string objUuid, string enumerationBlock);

        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_enumerateAssetsWithOptions_usingBlock_")]
        protected static extern void UP_ALAssetsGroup_enumerateAssetsWithOptions_usingBlock_(string objUuid, uint options, string enumerationBlock);

        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_numberOfAssets")]
        protected static extern int UP_ALAssetsGroup_numberOfAssets(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_posterImage")]
        protected static extern string UP_ALAssetsGroup_posterImage(string objUuid);

        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_setAssetsFilter_")]
        protected static extern void UP_ALAssetsGroup_setAssetsFilter_(string objUuid, string filter);

        [DllImport("__Internal", EntryPoint="UP_ALAssetsGroup_valueForProperty_")]
        protected static extern string UP_ALAssetsGroup_valueForProperty_(string objUuid, string property);

        #endregion
    }
}
