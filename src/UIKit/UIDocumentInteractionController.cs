/*
 * Exposes a native document interaction controller to managed code by passing string identifiers
 * across "__Internal" native entry points. Each instance holds the identifier of its native object
 * and forwards it on every property read, write and method call. Rects and annotations are
 * serialized to strings, and returned identifiers are turned back into managed wrappers through
 * _ObjectCache. Callbacks flow the other way through one private nested delegate object per
 * wrapper. That object is created lazily the first time an event or handler property is set and is
 * then installed as the native controller's delegate. Its overrides call the handlers stored on
 * it, so every event and handler property of one wrapper shares that single object.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;

namespace TELREVIK.iOS.Native.UIKit
{
    /// <summary>
    /// Gets its identifier (Uuid) and the shared natives alloc_init and instancesRespondToSelector
    /// from NSObject.
    /// </summary>
    public class UIDocumentInteractionController : NSObject
    {
        /// <summary>
        /// Native functions linked into the app binary. Objects cross as identifier strings, and
        /// this class passes an empty string where the managed reference is null.
        /// </summary>
        [DllImport("__Internal")] protected static extern string UP_UIDocumentInteractionController_interactionControllerWithURL_(string url);
        [DllImport("__Internal")] protected static extern string UP_UIDocumentInteractionController_get_annotation(string objUuid);
        [DllImport("__Internal")] protected static extern void UP_UIDocumentInteractionController_set_annotation(string objUuid, string value);
        [DllImport("__Internal")] protected static extern string UP_UIDocumentInteractionController_get_delegate(string objUuid);
        [DllImport("__Internal")] protected static extern void UP_UIDocumentInteractionController_set_delegate(string objUuid, string value);
        [DllImport("__Internal")] protected static extern string UP_UIDocumentInteractionController_get_icons(string objUuid);
        [DllImport("__Internal")] protected static extern string UP_UIDocumentInteractionController_get_name(string objUuid);
        [DllImport("__Internal")] protected static extern void UP_UIDocumentInteractionController_set_name(string objUuid, string value);
        [DllImport("__Internal")] protected static extern string UP_UIDocumentInteractionController_get_URL(string objUuid);
        [DllImport("__Internal")] protected static extern void UP_UIDocumentInteractionController_set_URL(string objUuid, string value);
        [DllImport("__Internal")] protected static extern string UP_UIDocumentInteractionController_get_UTI(string objUuid);
        [DllImport("__Internal")] protected static extern void UP_UIDocumentInteractionController_set_UTI(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_UIDocumentInteractionController_dismissMenuAnimated_(string objUuid, bool animated);
        [DllImport("__Internal")] protected static extern void UP_UIDocumentInteractionController_dismissPreviewAnimated_(string objUuid, bool animated);
        [DllImport("__Internal")] protected static extern bool UP_UIDocumentInteractionController_presentOpenInMenuFromRect_inView_animated_(string objUuid, string rect, string view, bool animated);
        [DllImport("__Internal")] protected static extern bool UP_UIDocumentInteractionController_presentOptionsMenuFromRect_inView_animated_(string objUuid, string rect, string view, bool animated);
        [DllImport("__Internal")] protected static extern bool UP_UIDocumentInteractionController_presentPreviewAnimated_(string objUuid, bool animated);

        /// <summary>
        /// Calls only the base constructor and sets no identifier, unlike the two overloads below.
        /// </summary>
        public UIDocumentInteractionController(_IosBaseClass._NewHelper helper) : base(helper) {}
        /// <summary>
        /// Binds the wrapper to an existing native object by handing the class name and its
        /// identifier to _Init.
        /// </summary>
        public UIDocumentInteractionController(_IosBaseClass._NewHelper helper, string uuid) : base(helper)
            { _Init("UIDocumentInteractionController", uuid); }

        public UIDocumentInteractionController() : base(_IosBaseClass._newHelper)
        {
            // Allocates and initializes a new native object by class name.
            string uuid = UP_NSObject_alloc_init("UIDocumentInteractionController");
            // On a null or empty identifier, _Init is skipped and _uuid is set to null rather than
            // bound to an unusable value.
            if (uuid != null && uuid.Length > 0)
                _Init("UIDocumentInteractionController", uuid);
            else
                _uuid = null;
        }

        static UIDocumentInteractionController()
        {
            // Reading the static field makes _CoreExtrasInit's static initialization run before
            // this class is first used. Only the read matters; the branch body is empty.
            if (_CoreExtrasInit._initialized) { }
        }

        /// <summary>
        /// Carries the application string reported by the native callback, unchanged.
        /// </summary>
        public class DidEndSendingToApplicationEventArgs : EventArgs
        {
            public readonly string application;
            public DidEndSendingToApplicationEventArgs(string application) : base() { this.application = application; }
        }

        /// <summary>
        /// Every event and handler setter below follows the same three steps. First create the
        /// shared _Delegate once, then make sure it is the native controller's delegate, then store
        /// the handler on it.
        /// </summary>
        public event EventHandler<DidEndSendingToApplicationEventArgs> DidEndSendingToApplication {
            add {
                // Lazily created, so a wrapper with no subscribers never registers a native
                // delegate.
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                // The Delegate getter calls into native code and wraps the identifier it returns.
                // If some other delegate was assigned in between, this assignment replaces it, so
                // after any subscription the native delegate is _Delegate again.
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                // Handlers combine into a multicast delegate, so adding the same handler twice
                // makes it run twice per callback.
                _Delegate._DidEndSendingToApplicationHandlers += value;
            }
            // Removing a handler never unregisters or discards _Delegate, even when the last one
            // goes; callbacks then just find no handlers. Removing before any add does nothing
            // because _Delegate is still null.
            remove {
                if (_Delegate != null) {
                    _Delegate._DidEndSendingToApplicationHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Same shape as DidEndSendingToApplicationEventArgs; a new instance is built for each
        /// native callback.
        /// </summary>
        public class WillBeginSendingToApplicationEventArgs : EventArgs
        {
            public readonly string application;
            public WillBeginSendingToApplicationEventArgs(string application) : base() { this.application = application; }
        }

        /// <summary>
        /// Same accessor pattern as DidEndSendingToApplication, feeding the
        /// WillBeginSendingToApplication override on _Delegate.
        /// </summary>
        public event EventHandler<WillBeginSendingToApplicationEventArgs> WillBeginSendingToApplication {
            add {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._WillBeginSendingToApplicationHandlers += value;
            }
            remove {
                if (_Delegate != null) {
                    _Delegate._WillBeginSendingToApplicationHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Parameterless notifications pass the controller as sender and EventArgs.Empty as
        /// arguments.
        /// </summary>
        public event EventHandler<EventArgs> DidDismissOpenInMenu {
            add {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._DidDismissOpenInMenuHandlers += value;
            }
            remove {
                if (_Delegate != null) {
                    _Delegate._DidDismissOpenInMenuHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Fired from the DidDismissOptionsMenu override on _Delegate; subscribing also installs
        /// that delegate natively.
        /// </summary>
        public event EventHandler<EventArgs> DidDismissOptionsMenu {
            add {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._DidDismissOptionsMenuHandlers += value;
            }
            remove {
                if (_Delegate != null) {
                    _Delegate._DidDismissOptionsMenuHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Fired from the DidEndPreview override on _Delegate.
        /// </summary>
        public event EventHandler<EventArgs> DidEndPreview {
            add {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._DidEndPreviewHandlers += value;
            }
            remove {
                if (_Delegate != null) {
                    _Delegate._DidEndPreviewHandlers -= value;
                }
            }
        }

        /// <summary>
        /// The single delegate shared by all events and handler properties of this wrapper. It is
        /// also the object placed in the native delegate slot, and this field keeps it referenced
        /// for as long as the wrapper lives.
        /// </summary>
        private _UIDocumentInteractionControllerDelegate _Delegate;

        /// <summary>
        /// Holds one Func rather than a multicast list, so setting it replaces any previous
        /// handler. Setting it to null clears it, after which RectForPreview answers with an
        /// all-zero Rect.
        /// </summary>
        public Func<UIDocumentInteractionController, Rect> rectForPreviewHandler {
            get {
                // Reading never creates or installs the delegate; null means no handler has been
                // set.
                if (_Delegate == null) {
                    return null;
                }
                return _Delegate._RectForPreviewHandler;
            }
            // Setting, even to null, still creates _Delegate and installs it natively.
            set {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._RectForPreviewHandler = value;
            }
        }

        /// <summary>
        /// Single handler; when it is unset or null, ViewControllerForPreview answers null.
        /// </summary>
        public Func<UIDocumentInteractionController, UIViewController> viewControllerForPreviewHandler {
            get {
                if (_Delegate == null) {
                    return null;
                }
                return _Delegate._ViewControllerForPreviewHandler;
            }
            set {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._ViewControllerForPreviewHandler = value;
            }
        }

        /// <summary>
        /// Single handler; when it is unset or null, ViewForPreview answers null.
        /// </summary>
        public Func<UIDocumentInteractionController, UIView> viewForPreviewHandler {
            get {
                if (_Delegate == null) {
                    return null;
                }
                return _Delegate._ViewForPreviewHandler;
            }
            set {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._ViewForPreviewHandler = value;
            }
        }

        /// <summary>
        /// Fired from the WillBeginPreview override on _Delegate.
        /// </summary>
        public event EventHandler<EventArgs> WillBeginPreview {
            add {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._WillBeginPreviewHandlers += value;
            }
            remove {
                if (_Delegate != null) {
                    _Delegate._WillBeginPreviewHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Fired from the WillPresentOpenInMenu override on _Delegate.
        /// </summary>
        public event EventHandler<EventArgs> WillPresentOpenInMenu {
            add {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._WillPresentOpenInMenuHandlers += value;
            }
            remove {
                if (_Delegate != null) {
                    _Delegate._WillPresentOpenInMenuHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Fired from the WillPresentOptionsMenu override on _Delegate.
        /// </summary>
        public event EventHandler<EventArgs> WillPresentOptionsMenu {
            add {
                if (_Delegate == null) {
                    _Delegate = new _UIDocumentInteractionControllerDelegate();
                }
                if (Delegate != _Delegate) {
                    Delegate = _Delegate;
                }
                _Delegate._WillPresentOptionsMenuHandlers += value;
            }
            remove {
                if (_Delegate != null) {
                    _Delegate._WillPresentOptionsMenuHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Bridges native delegate callbacks to the handlers stored by the outer wrapper. Each
        /// override checks its field first and otherwise does nothing or returns a default value.
        /// </summary>
        internal class _UIDocumentInteractionControllerDelegate : UIDocumentInteractionControllerDelegate
        {
            /// <summary>
            /// Multicast fields that the outer event accessors combine and split; each is invoked
            /// with the controller as sender.
            /// </summary>
            internal EventHandler<DidEndSendingToApplicationEventArgs> _DidEndSendingToApplicationHandlers;
            internal EventHandler<WillBeginSendingToApplicationEventArgs> _WillBeginSendingToApplicationHandlers;
            internal EventHandler<EventArgs> _DidDismissOpenInMenuHandlers;
            internal EventHandler<EventArgs> _DidDismissOptionsMenuHandlers;
            internal EventHandler<EventArgs> _DidEndPreviewHandlers;
            /// <summary>
            /// Single-value handlers that compute return values; only the most recently assigned
            /// one is ever called.
            /// </summary>
            internal Func<UIDocumentInteractionController, Rect> _RectForPreviewHandler;
            internal Func<UIDocumentInteractionController, UIViewController> _ViewControllerForPreviewHandler;
            internal Func<UIDocumentInteractionController, UIView> _ViewForPreviewHandler;
            internal EventHandler<EventArgs> _WillBeginPreviewHandlers;
            internal EventHandler<EventArgs> _WillPresentOpenInMenuHandlers;
            internal EventHandler<EventArgs> _WillPresentOptionsMenuHandlers;

            public _UIDocumentInteractionControllerDelegate() : base() {}

            /// <summary>
            /// Invokes the combined handlers in subscription order; if one throws, the later ones
            /// do not run.
            /// </summary>
            public override void DidEndSendingToApplication(UIDocumentInteractionController controller, string application) {
                if (_DidEndSendingToApplicationHandlers != null) {
                    _DidEndSendingToApplicationHandlers(controller, new DidEndSendingToApplicationEventArgs(application));
                }
            }

            public override void WillBeginSendingToApplication(UIDocumentInteractionController controller, string application) {
                if (_WillBeginSendingToApplicationHandlers != null) {
                    _WillBeginSendingToApplicationHandlers(controller, new WillBeginSendingToApplicationEventArgs(application));
                }
            }

            /// <summary>
            /// With no subscribers the callback returns without doing anything.
            /// </summary>
            public override void DidDismissOpenInMenu(UIDocumentInteractionController controller) {
                if (_DidDismissOpenInMenuHandlers != null) {
                    _DidDismissOpenInMenuHandlers(controller, EventArgs.Empty);
                }
            }

            public override void DidDismissOptionsMenu(UIDocumentInteractionController controller) {
                if (_DidDismissOptionsMenuHandlers != null) {
                    _DidDismissOptionsMenuHandlers(controller, EventArgs.Empty);
                }
            }

            public override void DidEndPreview(UIDocumentInteractionController controller) {
                if (_DidEndPreviewHandlers != null) {
                    _DidEndPreviewHandlers(controller, EventArgs.Empty);
                }
            }

            /// <summary>
            /// The native side always gets a Rect back: the handler's result, or a default one.
            /// </summary>
            public override Rect RectForPreview(UIDocumentInteractionController controller) {
                if (_RectForPreviewHandler != null) {
                    return _RectForPreviewHandler(controller);
                } else {
                    // For example, with no handler the native side receives x, y, width and height
                    // all equal to 0.
                    return new Rect();
                }
            }

            /// <summary>
            /// Returns null when no handler is set; otherwise returns whatever the handler gives,
            /// including null.
            /// </summary>
            public override UIViewController ViewControllerForPreview(UIDocumentInteractionController controller) {
                if (_ViewControllerForPreviewHandler != null) {
                    return _ViewControllerForPreviewHandler(controller);
                } else {
                    return null;
                }
            }

            public override UIView ViewForPreview(UIDocumentInteractionController controller) {
                if (_ViewForPreviewHandler != null) {
                    return _ViewForPreviewHandler(controller);
                } else {
                    return null;
                }
            }

            public override void WillBeginPreview(UIDocumentInteractionController controller) {
                if (_WillBeginPreviewHandlers != null) {
                    _WillBeginPreviewHandlers(controller, EventArgs.Empty);
                }
            }

            public override void WillPresentOpenInMenu(UIDocumentInteractionController controller) {
                if (_WillPresentOpenInMenuHandlers != null) {
                    _WillPresentOpenInMenuHandlers(controller, EventArgs.Empty);
                }
            }

            public override void WillPresentOptionsMenu(UIDocumentInteractionController controller) {
                if (_WillPresentOptionsMenuHandlers != null) {
                    _WillPresentOptionsMenuHandlers(controller, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Asks the native runtime whether instances of the named class respond to the given
        /// selector name. It needs no instance, so it works before any object exists.
        /// </summary>
        public static bool InstancesRespondToSelector(string selectorName)
        {
            return NSObject.UP_NSObject_instancesRespondToSelector("UIDocumentInteractionController", selectorName);
        }

        /// <summary>
        /// Treats a positive answer for the selector "init" as proof that the class is available at
        /// runtime.
        /// </summary>
        public static bool ClassExists {
            get {
                return InstancesRespondToSelector("init");
            }
        }

        /// <summary>
        /// Factory that creates a native controller for a URL; a null url is sent as an empty
        /// string.
        /// </summary>
        public static UIDocumentInteractionController InteractionController(NSURL url)
        {
            string objUuid = UP_UIDocumentInteractionController_interactionControllerWithURL_(url == null ? "" : url.Uuid);
            // The returned identifier is wrapped through _ObjectCache._Create. The as cast yields
            // null instead of throwing if the cache returns some other type.
            return _ObjectCache._Create(typeof(UIDocumentInteractionController), objUuid) as UIDocumentInteractionController;
        }

        /// <summary>
        /// Crosses the boundary as a string, passing through _Serializer in both directions.
        /// </summary>
        public virtual object annotation {
            get { return _Serializer._Deserialize(UP_UIDocumentInteractionController_get_annotation(Uuid)); }
            set { UP_UIDocumentInteractionController_set_annotation(Uuid, _Serializer._Serialize(value)); }
        }
        /// <summary>
        /// The getter wraps whatever identifier the native side reports, via the cache; the event
        /// accessors compare this result with _Delegate.
        /// </summary>
        public virtual UIDocumentInteractionControllerDelegate Delegate {
            get { string objUuid = UP_UIDocumentInteractionController_get_delegate(Uuid); return _ObjectCache._Create(typeof(UIDocumentInteractionControllerDelegate), objUuid) as UIDocumentInteractionControllerDelegate; }
            // Assigning another object here takes the native slot from _Delegate until the next
            // subscription or handler set reinstalls it. Null is sent as an empty string.
            set { UP_UIDocumentInteractionController_set_delegate(Uuid, value == null ? "" : value.Uuid); }
        }
        public virtual object[] icons {
            // Yields null whenever the deserialized value is not an object array.
            get { return _Serializer._Deserialize(UP_UIDocumentInteractionController_get_icons(Uuid)) as object[]; }
        }
        /// <summary>
        /// The string goes to native code as-is, with no serialization or null substitution; the
        /// same holds for UTI.
        /// </summary>
        public virtual string name {
            get { return UP_UIDocumentInteractionController_get_name(Uuid); }
            set { UP_UIDocumentInteractionController_set_name(Uuid, value); }
        }
        /// <summary>
        /// Uses the same identifier round trip as Delegate: the getter wraps the result as NSURL,
        /// and the setter sends an empty string for null.
        /// </summary>
        public virtual NSURL URL {
            get { string objUuid = UP_UIDocumentInteractionController_get_URL(Uuid); return _ObjectCache._Create(typeof(NSURL), objUuid) as NSURL; }
            set { UP_UIDocumentInteractionController_set_URL(Uuid, value == null ? "" : value.Uuid); }
        }
        public virtual string UTI {
            get { return UP_UIDocumentInteractionController_get_UTI(Uuid); }
            set { UP_UIDocumentInteractionController_set_UTI(Uuid, value); }
        }

        /// <summary>
        /// Forwards only the animated flag; no managed state changes.
        /// </summary>
        public virtual void DismissMenu(bool animated)
        {
            UP_UIDocumentInteractionController_dismissMenuAnimated_(Uuid, animated);
        }

        public virtual void DismissPreview(bool animated)
        {
            UP_UIDocumentInteractionController_dismissPreviewAnimated_(Uuid, animated);
        }

        /// <summary>
        /// The rect is serialized to a string and a null view becomes an empty string. The native
        /// boolean result is returned unchanged.
        /// </summary>
        public virtual bool PresentOpenInMenu(Rect rect, UIView view, bool animated)
        {
            return UP_UIDocumentInteractionController_presentOpenInMenuFromRect_inView_animated_(Uuid, _Serializer._Serialize(rect), view == null ? "" : view.Uuid, animated);
        }

        /// <summary>
        /// Same argument handling as PresentOpenInMenu, but calls the options-menu entry point.
        /// </summary>
        public virtual bool PresentOptionsMenu(Rect rect, UIView view, bool animated)
        {
            return UP_UIDocumentInteractionController_presentOptionsMenuFromRect_inView_animated_(Uuid, _Serializer._Serialize(rect), view == null ? "" : view.Uuid, animated);
        }

        /// <summary>
        /// Takes no rect or view. The preview handler properties supply their answers through
        /// _Delegate when the native side asks for them.
        /// </summary>
        public virtual bool PresentPreview(bool animated)
        {
            return UP_UIDocumentInteractionController_presentPreviewAnimated_(Uuid, animated);
        }
    }
}
