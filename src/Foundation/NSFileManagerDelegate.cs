/*
 * Lets managed code answer the native file manager's delegate questions: whether to copy, move,
 * link or remove an item, and whether to go on after an error during any of those. A subclass
 * overrides only the bool methods it cares about. When _InitImplementedMethods runs, each
 * overridden method is bound to a delegate, kept in a field, and registered through its native
 * setter together with a static unpacking callback stored in _CallbackCache. That callback later
 * rebuilds the arguments from a string-keyed dictionary, turning object ids into wrappers through
 * _ObjectCache, then invokes the override and returns its answer through _Serializer. At the end,
 * the selectors of all overridden methods go in one batch to UP_ProtocolBase_add_optionals under
 * this object's Uuid.
 */
namespace TELREVIK.iOS.Native.Foundation
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using TELREVIK.iOS.Native.Internals;
    
    /// <summary>
    /// Each of the sixteen delegate questions here is built from the same four parts. There is a
    /// virtual bool method to override and a native setter import. A _ref field plus a setter-only
    /// property register the handler, and a static callback unpacks the native arguments. Paths and
    /// URLs are separate questions with separate selectors.
    /// </summary>
    public class NSFileManagerDelegate : _IosBaseDelegate
    {
    #region fileManager:shouldCopyItemAtPath:toPath:
        
        /// <summary>
        /// The base body returns false. It is not registered with native code unless a subclass
        /// overrides it, because _InitImplementedMethods skips any method whose most-derived
        /// declaration is still this class.
        /// </summary>
        public virtual bool ShouldCopyItemAtPath(NSFileManager fileManager, string srcPath, string dstPath) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldCopyItemAtPath:toPath:
        
        /// <summary>
        /// "__Internal" makes the runtime look the symbol up in the app's own statically linked
        /// native code. The setter gets the object's Uuid and a string: empty when the handler is
        /// cleared, otherwise the key returned by _CallbackCache._Add.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldCopyItemAtPath_toPath__handler(string  objUuid, string value);
        
        /// <summary>
        /// Written only in _InitImplementedMethods, and only when ShouldCopyItemAtPath is
        /// overridden; otherwise it stays null.
        /// </summary>
        private Func<NSFileManager, string, string, bool>  _fileManager_shouldCopyItemAtPath_toPath__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        /// <summary>
        /// Setter-only, so every assignment makes a native call at once. The managed side keeps the
        /// delegate only through the matching _ref field.
        /// </summary>
        private Func<NSFileManager, string, string, bool>_fileManager_shouldCopyItemAtPath_toPath__handler {
            set { 
                // For a null value an empty string goes to native code instead of a cache key. For
                // a delegate, _CallbackCache._Add stores the static unpacking callback, the
                // delegate and this instance, and its returned string is what the native setter
                // receives.
                UP_NSFileManagerDelegate_set__fileManager_shouldCopyItemAtPath_toPath__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldCopyItemAtPath_toPath__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// This is the function handed to _CallbackCache._Add above. _callbackGeneric is the stored
        /// user delegate, and args holds the call's arguments keyed by name ("fileManager",
        /// "srcPath", "dstPath"). It is static, so the instance is reached only through the bound
        /// delegate.
        /// </summary>
        private static object _set__fileManager_shouldCopyItemAtPath_toPath__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            // The property setter only ever stores a Func of this exact shape, so the 'as' cast
            // matches the delegate stored for this question.
            var _callback = _callbackGeneric as Func<NSFileManager, string, string, bool>;
            // Object references arrive as strings, and _ObjectCache._Create maps the id to an
            // NSFileManager wrapper. The Dictionary indexer throws KeyNotFoundException if
            // "fileManager" is absent, and 'as string' gives null if the entry is not a string.
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            // Paths arrive as plain strings and are passed to the override unchanged, so no
            // wrapper lookup is needed for them.
            var _srcPath_2 = args["srcPath"] as string;
            var _dstPath_3 = args["dstPath"] as string;
            // The override's bool goes through _Serializer._Serialize, and that serialized object
            // is what this callback returns, so the native caller gets the subclass's decision.
            return _Serializer._Serialize(_callback(_fileManager_1, _srcPath_2, _dstPath_3));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldCopyItemAtURL:toURL:
        
        /// <summary>
        /// URL form of the copy question, with its own selector. As with every question here, this
        /// base false is not registered unless a subclass overrides it.
        /// </summary>
        public virtual bool ShouldCopyItemAt(NSFileManager fileManager, NSURL srcURL, NSURL dstURL) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldCopyItemAtURL:toURL:
        
        /// <summary>
        /// One exported native setter exists per question, named after its selector with each colon
        /// replaced by an underscore.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldCopyItemAtURL_toURL__handler(string  objUuid, string value);
        
        /// <summary>
        /// Set only when ShouldCopyItemAt is overridden, and always just before the handler
        /// property below is assigned from it.
        /// </summary>
        private Func<NSFileManager, NSURL, NSURL, bool>  _fileManager_shouldCopyItemAtURL_toURL__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        /// <summary>
        /// Assigning null here would send an empty string to the native setter; the shown code only
        /// assigns a non-null delegate.
        /// </summary>
        private Func<NSFileManager, NSURL, NSURL, bool>_fileManager_shouldCopyItemAtURL_toURL__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldCopyItemAtURL_toURL__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldCopyItemAtURL_toURL__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// The args keys here are "fileManager", "srcURL" and "dstURL". Unlike the path form, both
        /// locations are ids that must become NSURL wrappers before the override sees them.
        /// </summary>
        private static object _set__fileManager_shouldCopyItemAtURL_toURL__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSURL, NSURL, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            // Each NSURL argument goes through _ObjectCache._Create with its own id string, so the
            // source and destination resolve to separate wrappers whenever their ids differ.
            var _srcURL_2 = _ObjectCache._Create(typeof(NSURL), args["srcURL"] as string) as NSURL;
            var _dstURL_3 = _ObjectCache._Create(typeof(NSURL), args["dstURL"] as string) as NSURL;
            // The argument order matches the Func signature: file manager, source, destination.
            return _Serializer._Serialize(_callback(_fileManager_1, _srcURL_2, _dstURL_3));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldLinkItemAtPath:toPath:
        
        /// <summary>
        /// Path form of the link question. Its base body returns false and stays unregistered
        /// unless a subclass overrides it.
        /// </summary>
        public virtual bool ShouldLinkItemAtPath(NSFileManager fileManager, string srcPath, string dstPath) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldLinkItemAtPath:toPath:
        
        /// <summary>
        /// Same calling pattern as the copy setters: the object's Uuid plus either an empty string
        /// or a cache key.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldLinkItemAtPath_toPath__handler(string  objUuid, string value);
        
        /// <summary>
        /// Non-null only after _InitImplementedMethods finds ShouldLinkItemAtPath overridden.
        /// </summary>
        private Func<NSFileManager, string, string, bool>  _fileManager_shouldLinkItemAtPath_toPath__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, string, string, bool>_fileManager_shouldLinkItemAtPath_toPath__handler {
            set { 
                // The callback stored with the delegate is the link-specific unpacker below.
                // Keeping each question's delegate paired with its own unpacker keeps the argument
                // names and types in step.
                UP_NSFileManagerDelegate_set__fileManager_shouldLinkItemAtPath_toPath__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldLinkItemAtPath_toPath__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Reads the same three keys as the copy-by-path callback; only the delegate it calls
        /// differs.
        /// </summary>
        private static object _set__fileManager_shouldLinkItemAtPath_toPath__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, string, string, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _srcPath_2 = args["srcPath"] as string;
            var _dstPath_3 = args["dstPath"] as string;
            // A true or false from ShouldLinkItemAtPath is serialized and returned unchanged.
            return _Serializer._Serialize(_callback(_fileManager_1, _srcPath_2, _dstPath_3));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldLinkItemAtURL:toURL:
        
        /// <summary>
        /// URL form of the link question; both locations arrive as NSURL wrappers.
        /// </summary>
        public virtual bool ShouldLinkItemAt(NSFileManager fileManager, NSURL srcURL, NSURL dstURL) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldLinkItemAtURL:toURL:
        
        /// <summary>
        /// Registers or clears the native handler for the URL link selector of the object
        /// identified by objUuid.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldLinkItemAtURL_toURL__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSURL, NSURL, bool>  _fileManager_shouldLinkItemAtURL_toURL__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSURL, NSURL, bool>_fileManager_shouldLinkItemAtURL_toURL__handler {
            set { 
                // The handler key is passed together with this object's Uuid, tying the
                // registration to this instance on the native side.
                UP_NSFileManagerDelegate_set__fileManager_shouldLinkItemAtURL_toURL__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldLinkItemAtURL_toURL__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Rebuilds the file manager and both URLs from id strings, then invokes the override.
        /// </summary>
        private static object _set__fileManager_shouldLinkItemAtURL_toURL__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSURL, NSURL, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _srcURL_2 = _ObjectCache._Create(typeof(NSURL), args["srcURL"] as string) as NSURL;
            var _dstURL_3 = _ObjectCache._Create(typeof(NSURL), args["dstURL"] as string) as NSURL;
            return _Serializer._Serialize(_callback(_fileManager_1, _srcURL_2, _dstURL_3));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldMoveItemAtPath:toPath:
        
        /// <summary>
        /// Path form of the move question; false by default and not registered unless overridden.
        /// </summary>
        public virtual bool ShouldMoveItemAtPath(NSFileManager fileManager, string srcPath, string dstPath) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldMoveItemAtPath:toPath:
        
        /// <summary>
        /// Native setter for the move-by-path handler; it receives an empty string when the handler
        /// is cleared.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldMoveItemAtPath_toPath__handler(string  objUuid, string value);
        
        private Func<NSFileManager, string, string, bool>  _fileManager_shouldMoveItemAtPath_toPath__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, string, string, bool>_fileManager_shouldMoveItemAtPath_toPath__handler {
            set { 
                // Same registration steps as the other questions, using the move-by-path unpacker.
                UP_NSFileManagerDelegate_set__fileManager_shouldMoveItemAtPath_toPath__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldMoveItemAtPath_toPath__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Keys read: "fileManager", "srcPath", "dstPath". Only the file manager needs a cache
        /// lookup.
        /// </summary>
        private static object _set__fileManager_shouldMoveItemAtPath_toPath__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, string, string, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _srcPath_2 = args["srcPath"] as string;
            var _dstPath_3 = args["dstPath"] as string;
            // The decision from ShouldMoveItemAtPath is serialized as this callback's return
            // value.
            return _Serializer._Serialize(_callback(_fileManager_1, _srcPath_2, _dstPath_3));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldMoveItemAtURL:toURL:
        
        /// <summary>
        /// URL form of the move question, with an NSURL for each side of the move.
        /// </summary>
        public virtual bool ShouldMoveItemAt(NSFileManager fileManager, NSURL srcURL, NSURL dstURL) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldMoveItemAtURL:toURL:
        
        /// <summary>
        /// Native setter for the move-by-URL handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldMoveItemAtURL_toURL__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSURL, NSURL, bool>  _fileManager_shouldMoveItemAtURL_toURL__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSURL, NSURL, bool>_fileManager_shouldMoveItemAtURL_toURL__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldMoveItemAtURL_toURL__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldMoveItemAtURL_toURL__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Turns three id strings into an NSFileManager and two NSURL wrappers before invoking the
        /// override.
        /// </summary>
        private static object _set__fileManager_shouldMoveItemAtURL_toURL__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSURL, NSURL, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _srcURL_2 = _ObjectCache._Create(typeof(NSURL), args["srcURL"] as string) as NSURL;
            var _dstURL_3 = _ObjectCache._Create(typeof(NSURL), args["dstURL"] as string) as NSURL;
            return _Serializer._Serialize(_callback(_fileManager_1, _srcURL_2, _dstURL_3));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldProceedAfterError:copyingItemAtPath:toPath:
        
        /// <summary>
        /// The first of the proceed-after-error questions; these take the NSError as the second
        /// argument. The path and URL overloads share this method name, and the delegate type in
        /// _InitImplementedMethods picks which one is checked.
        /// </summary>
        public virtual bool ShouldProceedAfterErrorInCopying(NSFileManager fileManager, NSError error, string srcPath, string dstPath) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldProceedAfterError:copyingItemAtPath:toPath:
        
        /// <summary>
        /// Native setter for the copy-by-path error handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler(string  objUuid, string value);
        
        /// <summary>
        /// Set only when the string-path overload of ShouldProceedAfterErrorInCopying is
        /// overridden; the URL overload has its own field.
        /// </summary>
        private Func<NSFileManager, NSError, string, string, bool>  _fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSError, string, string, bool>_fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Keys read: "fileManager", "error", "srcPath", "dstPath". The error comes in as an id
        /// just like the file manager.
        /// </summary>
        private static object _set__fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSError, string, string, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            // The error id is mapped to an NSError wrapper through _ObjectCache._Create, the same
            // way as the file manager.
            var _error_2 = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            var _srcPath_3 = args["srcPath"] as string;
            var _dstPath_4 = args["dstPath"] as string;
            // Four arguments are passed in signature order, and the bool answer is serialized for
            // return.
            return _Serializer._Serialize(_callback(_fileManager_1, _error_2, _srcPath_3, _dstPath_4));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldProceedAfterError:copyingItemAtURL:toURL:
        
        /// <summary>
        /// URL overload of the copy-error question. Overriding only this one leaves the path
        /// overload unregistered.
        /// </summary>
        public virtual bool ShouldProceedAfterErrorInCopying(NSFileManager fileManager, NSError error, NSURL srcURL, NSURL dstURL) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldProceedAfterError:copyingItemAtURL:toURL:
        
        /// <summary>
        /// Native setter for the copy-by-URL error handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSError, NSURL, NSURL, bool>  _fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSError, NSURL, NSURL, bool>_fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Builds four wrappers from id strings: the file manager, the error and both URLs.
        /// </summary>
        private static object _set__fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSError, NSURL, NSURL, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _error_2 = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            var _srcURL_3 = _ObjectCache._Create(typeof(NSURL), args["srcURL"] as string) as NSURL;
            var _dstURL_4 = _ObjectCache._Create(typeof(NSURL), args["dstURL"] as string) as NSURL;
            return _Serializer._Serialize(_callback(_fileManager_1, _error_2, _srcURL_3, _dstURL_4));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldProceedAfterError:linkingItemAtPath:toPath:
        
        /// <summary>
        /// Path overload of the link-error question.
        /// </summary>
        public virtual bool ShouldProceedAfterErrorInLinking(NSFileManager fileManager, NSError error, string srcPath, string dstPath) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldProceedAfterError:linkingItemAtPath:toPath:
        
        /// <summary>
        /// Native setter for the link-by-path error handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSError, string, string, bool>  _fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSError, string, string, bool>_fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Same unpacking as the copy-by-path error callback, but wired to the link delegate.
        /// </summary>
        private static object _set__fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSError, string, string, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _error_2 = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            var _srcPath_3 = args["srcPath"] as string;
            var _dstPath_4 = args["dstPath"] as string;
            return _Serializer._Serialize(_callback(_fileManager_1, _error_2, _srcPath_3, _dstPath_4));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldProceedAfterError:linkingItemAtURL:toURL:
        
        /// <summary>
        /// URL overload of the link-error question.
        /// </summary>
        public virtual bool ShouldProceedAfterErrorInLinking(NSFileManager fileManager, NSError error, NSURL srcURL, NSURL dstURL) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldProceedAfterError:linkingItemAtURL:toURL:
        
        /// <summary>
        /// Native setter for the link-by-URL error handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSError, NSURL, NSURL, bool>  _fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSError, NSURL, NSURL, bool>_fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Converts the four id strings and calls the link-error override.
        /// </summary>
        private static object _set__fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSError, NSURL, NSURL, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _error_2 = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            var _srcURL_3 = _ObjectCache._Create(typeof(NSURL), args["srcURL"] as string) as NSURL;
            var _dstURL_4 = _ObjectCache._Create(typeof(NSURL), args["dstURL"] as string) as NSURL;
            return _Serializer._Serialize(_callback(_fileManager_1, _error_2, _srcURL_3, _dstURL_4));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldProceedAfterError:movingItemAtPath:toPath:
        
        /// <summary>
        /// Path overload of the move-error question.
        /// </summary>
        public virtual bool ShouldProceedAfterErrorInMoving(NSFileManager fileManager, NSError error, string srcPath, string dstPath) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldProceedAfterError:movingItemAtPath:toPath:
        
        /// <summary>
        /// Native setter for the move-by-path error handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSError, string, string, bool>  _fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSError, string, string, bool>_fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Keys read are the same four as in the other path-based error callbacks.
        /// </summary>
        private static object _set__fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSError, string, string, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _error_2 = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            var _srcPath_3 = args["srcPath"] as string;
            var _dstPath_4 = args["dstPath"] as string;
            return _Serializer._Serialize(_callback(_fileManager_1, _error_2, _srcPath_3, _dstPath_4));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldProceedAfterError:movingItemAtURL:toURL:
        
        /// <summary>
        /// URL overload of the move-error question.
        /// </summary>
        public virtual bool ShouldProceedAfterErrorInMoving(NSFileManager fileManager, NSError error, NSURL srcURL, NSURL dstURL) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldProceedAfterError:movingItemAtURL:toURL:
        
        /// <summary>
        /// Native setter for the move-by-URL error handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSError, NSURL, NSURL, bool>  _fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSError, NSURL, NSURL, bool>_fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Wraps the file manager, the error and both URLs before calling the move-error override.
        /// </summary>
        private static object _set__fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSError, NSURL, NSURL, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _error_2 = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            var _srcURL_3 = _ObjectCache._Create(typeof(NSURL), args["srcURL"] as string) as NSURL;
            var _dstURL_4 = _ObjectCache._Create(typeof(NSURL), args["dstURL"] as string) as NSURL;
            return _Serializer._Serialize(_callback(_fileManager_1, _error_2, _srcURL_3, _dstURL_4));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldProceedAfterError:removingItemAtPath:
        
        /// <summary>
        /// The remove questions concern a single item, so this overload takes just one path after
        /// the error.
        /// </summary>
        public virtual bool ShouldProceedAfterErrorInRemoving(NSFileManager fileManager, NSError error, string path) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldProceedAfterError:removingItemAtPath:
        
        /// <summary>
        /// Native setter for the remove-by-path error handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_removingItemAtPath__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSError, string, bool>  _fileManager_shouldProceedAfterError_removingItemAtPath__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSError, string, bool>_fileManager_shouldProceedAfterError_removingItemAtPath__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_removingItemAtPath__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldProceedAfterError_removingItemAtPath__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Reads three keys: "fileManager", "error" and "path".
        /// </summary>
        private static object _set__fileManager_shouldProceedAfterError_removingItemAtPath__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSError, string, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _error_2 = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            // A single plain string is passed through unchanged, as with the other path arguments.
            var _path_3 = args["path"] as string;
            return _Serializer._Serialize(_callback(_fileManager_1, _error_2, _path_3));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldProceedAfterError:removingItemAtURL:
        
        /// <summary>
        /// URL overload of the remove-error question. The parameter name URL matches the "URL" key
        /// the callback reads.
        /// </summary>
        public virtual bool ShouldProceedAfterErrorInRemoving(NSFileManager fileManager, NSError error, NSURL URL) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldProceedAfterError:removingItemAtURL:
        
        /// <summary>
        /// Native setter for the remove-by-URL error handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_removingItemAtURL__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSError, NSURL, bool>  _fileManager_shouldProceedAfterError_removingItemAtURL__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSError, NSURL, bool>_fileManager_shouldProceedAfterError_removingItemAtURL__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldProceedAfterError_removingItemAtURL__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldProceedAfterError_removingItemAtURL__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Keys read: "fileManager", "error", "URL"; all three are object ids.
        /// </summary>
        private static object _set__fileManager_shouldProceedAfterError_removingItemAtURL__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSError, NSURL, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _error_2 = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            var _URL_3 = _ObjectCache._Create(typeof(NSURL), args["URL"] as string) as NSURL;
            return _Serializer._Serialize(_callback(_fileManager_1, _error_2, _URL_3));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldRemoveItemAtPath:
        
        /// <summary>
        /// Path form of the remove question; it has the fewest arguments, only the file manager and
        /// one path.
        /// </summary>
        public virtual bool ShouldRemoveItemAtPath(NSFileManager fileManager, string path) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldRemoveItemAtPath:
        
        /// <summary>
        /// Native setter for the remove-by-path handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldRemoveItemAtPath__handler(string  objUuid, string value);
        
        private Func<NSFileManager, string, bool>  _fileManager_shouldRemoveItemAtPath__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, string, bool>_fileManager_shouldRemoveItemAtPath__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldRemoveItemAtPath__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldRemoveItemAtPath__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Reads "fileManager" and "path" only.
        /// </summary>
        private static object _set__fileManager_shouldRemoveItemAtPath__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, string, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _path_2 = args["path"] as string;
            return _Serializer._Serialize(_callback(_fileManager_1, _path_2));
        }

        #endregion
        
    #endregion

    #region fileManager:shouldRemoveItemAtURL:
        
        /// <summary>
        /// URL form of the remove question.
        /// </summary>
        public virtual bool ShouldRemoveItemAt(NSFileManager fileManager, NSURL URL) { return default(bool); }
        
        #region Auto-generated code for fileManager:shouldRemoveItemAtURL:
        
        /// <summary>
        /// Native setter for the remove-by-URL handler.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_NSFileManagerDelegate_set__fileManager_shouldRemoveItemAtURL__handler(string  objUuid, string value);
        
        private Func<NSFileManager, NSURL, bool>  _fileManager_shouldRemoveItemAtURL__handler_ref; // this is to make sure the delegate doesn't get removed due to GC
        
        private Func<NSFileManager, NSURL, bool>_fileManager_shouldRemoveItemAtURL__handler {
            set { 
                UP_NSFileManagerDelegate_set__fileManager_shouldRemoveItemAtURL__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__fileManager_shouldRemoveItemAtURL__handler_value_callback, value, this));
            }
        }
        
        /// <summary>
        /// Reads "fileManager" and "URL" and wraps both through _ObjectCache._Create.
        /// </summary>
        private static object _set__fileManager_shouldRemoveItemAtURL__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            var _callback = _callbackGeneric as Func<NSFileManager, NSURL, bool>;
            var _fileManager_1 = _ObjectCache._Create(typeof(NSFileManager), args["fileManager"] as string) as NSFileManager;
            var _URL_2 = _ObjectCache._Create(typeof(NSURL), args["URL"] as string) as NSURL;
            return _Serializer._Serialize(_callback(_fileManager_1, _URL_2));
        }

        #endregion
        
    #endregion

        #region Auto-generated constructors and optional-method registration
        
        /// <summary>
        /// Lets subclasses pass their own helper and native class name straight to
        /// _IosBaseDelegate.
        /// </summary>
        protected NSFileManagerDelegate(_NewHelper helper, string className) : base(helper, className) {}

        /// <summary>
        /// Passes the shared _newHelper and the fixed native class name "UP_NSFileManagerDelegate"
        /// to the base constructor.
        /// </summary>
        public NSFileManagerDelegate() : base(_newHelper, "UP_NSFileManagerDelegate") {
        }
        
        /// <summary>
        /// Reading a static field of _CoreExtrasInit makes the runtime finish that class's static
        /// initialization before this type's first use. The empty if body adds nothing beyond that
        /// read.
        /// </summary>
        static NSFileManagerDelegate() {
            if (_CoreExtrasInit._initialized) {
            }
        }
        
        /// <summary>
        /// Tells the native object which optional delegate methods the managed subclass really
        /// implements. The base part runs first, then each of the sixteen questions is checked in
        /// the order declared above.
        /// </summary>
        protected override void _InitImplementedMethods() {
            base._InitImplementedMethods();
            // Comparing against this exact type means a method counts as implemented only when a
            // subclass overrides it.
            var baseType = typeof(NSFileManagerDelegate);
            // Collects the selector strings to register, in the order of the checks below.
            var _initMethodNames = new List<string>();
            // A Func created from a virtual method on this binds to the most-derived override, so
            // Method.DeclaringType names the class holding the override. For example, a subclass
            // Foo that overrides ShouldCopyItemAtPath yields Foo, this test is true, and the
            // branch runs.
            if (new Func<NSFileManager, string, string, bool>(ShouldCopyItemAtPath).Method.DeclaringType != baseType) {
                // Stored in the _ref field first, so the delegate given to native code is one this
                // object keeps referencing.
                _fileManager_shouldCopyItemAtPath_toPath__handler_ref = ShouldCopyItemAtPath;
                // Runs the setter-only property, which registers this delegate in _CallbackCache
                // and passes the resulting key to the native setter.
                _fileManager_shouldCopyItemAtPath_toPath__handler = _fileManager_shouldCopyItemAtPath_toPath__handler_ref;
                // The selector string must match the protocol method name exactly, since it is
                // what gets sent to UP_ProtocolBase_add_optionals.
                _initMethodNames.Add("fileManager:shouldCopyItemAtPath:toPath:");
            }
            // Same test for the URL copy question. Its method name differs from the path form, so
            // no overload choice is needed.
            if (new Func<NSFileManager, NSURL, NSURL, bool>(ShouldCopyItemAt).Method.DeclaringType != baseType) {
                _fileManager_shouldCopyItemAtURL_toURL__handler_ref = ShouldCopyItemAt;
                _fileManager_shouldCopyItemAtURL_toURL__handler = _fileManager_shouldCopyItemAtURL_toURL__handler_ref;
                _initMethodNames.Add("fileManager:shouldCopyItemAtURL:toURL:");
            }
            // Link by path: checked, stored, registered and listed only when overridden.
            if (new Func<NSFileManager, string, string, bool>(ShouldLinkItemAtPath).Method.DeclaringType != baseType) {
                _fileManager_shouldLinkItemAtPath_toPath__handler_ref = ShouldLinkItemAtPath;
                _fileManager_shouldLinkItemAtPath_toPath__handler = _fileManager_shouldLinkItemAtPath_toPath__handler_ref;
                _initMethodNames.Add("fileManager:shouldLinkItemAtPath:toPath:");
            }
            // Link by URL, handled the same way.
            if (new Func<NSFileManager, NSURL, NSURL, bool>(ShouldLinkItemAt).Method.DeclaringType != baseType) {
                _fileManager_shouldLinkItemAtURL_toURL__handler_ref = ShouldLinkItemAt;
                _fileManager_shouldLinkItemAtURL_toURL__handler = _fileManager_shouldLinkItemAtURL_toURL__handler_ref;
                _initMethodNames.Add("fileManager:shouldLinkItemAtURL:toURL:");
            }
            // Move by path.
            if (new Func<NSFileManager, string, string, bool>(ShouldMoveItemAtPath).Method.DeclaringType != baseType) {
                _fileManager_shouldMoveItemAtPath_toPath__handler_ref = ShouldMoveItemAtPath;
                _fileManager_shouldMoveItemAtPath_toPath__handler = _fileManager_shouldMoveItemAtPath_toPath__handler_ref;
                _initMethodNames.Add("fileManager:shouldMoveItemAtPath:toPath:");
            }
            // Move by URL.
            if (new Func<NSFileManager, NSURL, NSURL, bool>(ShouldMoveItemAt).Method.DeclaringType != baseType) {
                _fileManager_shouldMoveItemAtURL_toURL__handler_ref = ShouldMoveItemAt;
                _fileManager_shouldMoveItemAtURL_toURL__handler = _fileManager_shouldMoveItemAtURL_toURL__handler_ref;
                _initMethodNames.Add("fileManager:shouldMoveItemAtURL:toURL:");
            }
            // Both ShouldProceedAfterErrorInCopying overloads share a name. The string-path Func
            // type here selects the path overload, so each overload is checked on its own.
            if (new Func<NSFileManager, NSError, string, string, bool>(ShouldProceedAfterErrorInCopying).Method.DeclaringType != baseType) {
                _fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler_ref = ShouldProceedAfterErrorInCopying;
                _fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler = _fileManager_shouldProceedAfterError_copyingItemAtPath_toPath__handler_ref;
                _initMethodNames.Add("fileManager:shouldProceedAfterError:copyingItemAtPath:toPath:");
            }
            // Here the NSURL parameter types select the URL overload. A subclass overriding only
            // the path overload fails this test and does not register the URL selector.
            if (new Func<NSFileManager, NSError, NSURL, NSURL, bool>(ShouldProceedAfterErrorInCopying).Method.DeclaringType != baseType) {
                _fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler_ref = ShouldProceedAfterErrorInCopying;
                _fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler = _fileManager_shouldProceedAfterError_copyingItemAtURL_toURL__handler_ref;
                _initMethodNames.Add("fileManager:shouldProceedAfterError:copyingItemAtURL:toURL:");
            }
            // Link-error path overload, chosen by its string parameters.
            if (new Func<NSFileManager, NSError, string, string, bool>(ShouldProceedAfterErrorInLinking).Method.DeclaringType != baseType) {
                _fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler_ref = ShouldProceedAfterErrorInLinking;
                _fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler = _fileManager_shouldProceedAfterError_linkingItemAtPath_toPath__handler_ref;
                _initMethodNames.Add("fileManager:shouldProceedAfterError:linkingItemAtPath:toPath:");
            }
            // Link-error URL overload, chosen by its NSURL parameters.
            if (new Func<NSFileManager, NSError, NSURL, NSURL, bool>(ShouldProceedAfterErrorInLinking).Method.DeclaringType != baseType) {
                _fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler_ref = ShouldProceedAfterErrorInLinking;
                _fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler = _fileManager_shouldProceedAfterError_linkingItemAtURL_toURL__handler_ref;
                _initMethodNames.Add("fileManager:shouldProceedAfterError:linkingItemAtURL:toURL:");
            }
            // Move-error path overload.
            if (new Func<NSFileManager, NSError, string, string, bool>(ShouldProceedAfterErrorInMoving).Method.DeclaringType != baseType) {
                _fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler_ref = ShouldProceedAfterErrorInMoving;
                _fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler = _fileManager_shouldProceedAfterError_movingItemAtPath_toPath__handler_ref;
                _initMethodNames.Add("fileManager:shouldProceedAfterError:movingItemAtPath:toPath:");
            }
            // Move-error URL overload.
            if (new Func<NSFileManager, NSError, NSURL, NSURL, bool>(ShouldProceedAfterErrorInMoving).Method.DeclaringType != baseType) {
                _fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler_ref = ShouldProceedAfterErrorInMoving;
                _fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler = _fileManager_shouldProceedAfterError_movingItemAtURL_toURL__handler_ref;
                _initMethodNames.Add("fileManager:shouldProceedAfterError:movingItemAtURL:toURL:");
            }
            // Remove-error path overload; its three-argument Func type separates it from the URL
            // form.
            if (new Func<NSFileManager, NSError, string, bool>(ShouldProceedAfterErrorInRemoving).Method.DeclaringType != baseType) {
                _fileManager_shouldProceedAfterError_removingItemAtPath__handler_ref = ShouldProceedAfterErrorInRemoving;
                _fileManager_shouldProceedAfterError_removingItemAtPath__handler = _fileManager_shouldProceedAfterError_removingItemAtPath__handler_ref;
                _initMethodNames.Add("fileManager:shouldProceedAfterError:removingItemAtPath:");
            }
            // Remove-error URL overload.
            if (new Func<NSFileManager, NSError, NSURL, bool>(ShouldProceedAfterErrorInRemoving).Method.DeclaringType != baseType) {
                _fileManager_shouldProceedAfterError_removingItemAtURL__handler_ref = ShouldProceedAfterErrorInRemoving;
                _fileManager_shouldProceedAfterError_removingItemAtURL__handler = _fileManager_shouldProceedAfterError_removingItemAtURL__handler_ref;
                _initMethodNames.Add("fileManager:shouldProceedAfterError:removingItemAtURL:");
            }
            // Remove by path.
            if (new Func<NSFileManager, string, bool>(ShouldRemoveItemAtPath).Method.DeclaringType != baseType) {
                _fileManager_shouldRemoveItemAtPath__handler_ref = ShouldRemoveItemAtPath;
                _fileManager_shouldRemoveItemAtPath__handler = _fileManager_shouldRemoveItemAtPath__handler_ref;
                _initMethodNames.Add("fileManager:shouldRemoveItemAtPath:");
            }
            // Remove by URL, the last of the sixteen checks.
            if (new Func<NSFileManager, NSURL, bool>(ShouldRemoveItemAt).Method.DeclaringType != baseType) {
                _fileManager_shouldRemoveItemAtURL__handler_ref = ShouldRemoveItemAt;
                _fileManager_shouldRemoveItemAtURL__handler = _fileManager_shouldRemoveItemAtURL__handler_ref;
                _initMethodNames.Add("fileManager:shouldRemoveItemAtURL:");
            }
            // Skips the native call when nothing is overridden. For example, a subclass overriding
            // ShouldMoveItemAtPath and ShouldRemoveItemAt yields a count of 2, with
            // "fileManager:shouldMoveItemAtPath:toPath:" listed before
            // "fileManager:shouldRemoveItemAtURL:".
            if (_initMethodNames.Count > 0) {
                // The whole list is serialized into one string and sent with this object's Uuid in
                // a single call.
                UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(_initMethodNames));
            }
        }

        #endregion
    }
}
