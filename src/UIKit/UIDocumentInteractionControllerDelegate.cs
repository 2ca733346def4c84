/*
 * Connects a native document-interaction delegate to managed virtual methods that subclasses
 * override. In _InitImplementedMethods the class checks which of its eleven virtual callbacks a
 * subclass overrides. Each override is stored in a field and registered with native code through a
 * write-only property that sends a callback-cache key, and the matching Objective-C selector names
 * are then sent together in one call. When native code fires a callback, a static trampoline
 * receives the stored delegate and an argument dictionary, turns the "controller" UUID string into
 * a UIDocumentInteractionController wrapper, invokes the delegate and returns null or the
 * serialized result. Native code sees this object only through its Uuid string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;
using UnityEngine;

namespace TELREVIK.iOS.Native.UIKit {
	/// <summary>
	/// Subclass this and override only the callbacks you need; the virtual bodies at the end of the
	/// class are placeholders that are never registered with native code unless a subclass
	/// overrides them.
	/// </summary>
	public class UIDocumentInteractionControllerDelegate : _IosBaseDelegate {
		/// <summary>
		/// Passes the shared helper and the native class name string to the base class, which pairs
		/// this managed object with a native delegate of that class.
		/// </summary>
		public UIDocumentInteractionControllerDelegate() : base(_IosBaseClass._newHelper, "UP_UIDocumentInteractionControllerDelegate") {}
		/// <summary>
		/// Lets a subclass name a different native class while reusing the same registration and
		/// trampoline logic.
		/// </summary>
		protected UIDocumentInteractionControllerDelegate(_NewHelper helper, string className) : base(helper, className) {}
		/// <summary>
		/// Reading the static field forces _CoreExtrasInit's type initialization to run before this
		/// class is first used; the empty if body means only the field access matters.
		/// </summary>
		static UIDocumentInteractionControllerDelegate() {
			if (!_CoreExtrasInit._initialized) {
			}
		}

		/// <summary>
		/// The handler properties below have setters only and keep nothing, so each _ref field is
		/// where this object holds the delegate it registered for one selector; each stays null if
		/// its method is not overridden.
		/// </summary>
		private System.Action<UIDocumentInteractionController, string> _documentInteractionController_didEndSendingToApplication__handler_ref;
		private System.Action<UIDocumentInteractionController, string> _documentInteractionController_willBeginSendingToApplication__handler_ref;
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidDismissOpenInMenu__handler_ref;
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidDismissOptionsMenu__handler_ref;
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidEndPreview__handler_ref;
		/// <summary>
		/// Stores a Func instead of an Action because native code expects a value back; its
		/// trampoline serializes the returned Rect.
		/// </summary>
		private System.Func<UIDocumentInteractionController, UnityEngine.Rect> _documentInteractionControllerRectForPreview__handler_ref;
		private System.Func<UIDocumentInteractionController, UIViewController> _documentInteractionControllerViewControllerForPreview__handler_ref;
		private System.Func<UIDocumentInteractionController, UIView> _documentInteractionControllerViewForPreview__handler_ref;
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillBeginPreview__handler_ref;
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillPresentOpenInMenu__handler_ref;
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillPresentOptionsMenu__handler_ref;
		
		/// <summary>
		/// Writing this property registers the handler: a non-null value is added to _CallbackCache
		/// together with the static trampoline and this instance, and the returned key is sent to
		/// native code with this object's Uuid. A null value sends an empty string in place of a
		/// key.
		/// </summary>
		private System.Action<UIDocumentInteractionController, string> _documentInteractionController_didEndSendingToApplication__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_didEndSendingToApplication__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionController_didEndSendingToApplication__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Static trampoline run for a native call. _callbackGeneric is the delegate stored with
		/// _CallbackCache._Add, and args holds the native arguments keyed by parameter name.
		/// </summary>
		private static System.Object _set__documentInteractionController_didEndSendingToApplication__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController, string>;
			// The native side passes the controller as a UUID string; _ObjectCache._Create turns
			// it into a managed wrapper. A missing "controller" key throws KeyNotFoundException
			// from the dictionary indexer.
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			// "as string" yields null if the value is not a string, so an override may receive a
			// null application name.
			var application = args["application"] as string;
			_callback(controller, application);
			// Notification selectors have no return value, so the trampoline returns null to the
			// caller.
			return null;
		}
		
		private System.Action<UIDocumentInteractionController, string> _documentInteractionController_willBeginSendingToApplication__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_willBeginSendingToApplication__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionController_willBeginSendingToApplication__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Same shape as the didEndSendingToApplication trampoline: controller from its UUID,
		/// application as a string, result null.
		/// </summary>
		private static System.Object _set__documentInteractionController_willBeginSendingToApplication__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController, string>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			var application = args["application"] as string;
			_callback(controller, application);
			return null;
		}
		
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidDismissOpenInMenu__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOpenInMenu__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerDidDismissOpenInMenu__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// One-argument trampoline; the same pattern is repeated for each notification that carries
		/// only the controller.
		/// </summary>
		private static System.Object _set__documentInteractionControllerDidDismissOpenInMenu__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			_callback(controller);
			return null;
		}
		
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidDismissOptionsMenu__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOptionsMenu__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerDidDismissOptionsMenu__handler_value_callback, value, this));
			}
		}

		private static System.Object _set__documentInteractionControllerDidDismissOptionsMenu__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			_callback(controller);
			return null;
		}
		
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidEndPreview__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidEndPreview__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerDidEndPreview__handler_value_callback, value, this));
			}
		}

		private static System.Object _set__documentInteractionControllerDidEndPreview__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			_callback(controller);
			return null;
		}
		
		/// <summary>
		/// Registers the RectForPreview override; its trampoline returns a value, unlike the
		/// Action-based ones.
		/// </summary>
		private System.Func<UIDocumentInteractionController, UnityEngine.Rect> _documentInteractionControllerRectForPreview__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerRectForPreview__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerRectForPreview__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Converts the controller UUID, calls the override and hands the Rect it returns to
		/// _Serializer, so native code receives a serialized form and not a managed struct.
		/// </summary>
		private static System.Object _set__documentInteractionControllerRectForPreview__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Func<UIDocumentInteractionController, UnityEngine.Rect>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			// Serialization happens here, after the user callback returns, so an exception thrown
			// in the override leaves the trampoline before anything is returned.
			return _Serializer._Serialize(_callback(controller));
		}
		
		private System.Func<UIDocumentInteractionController, UIViewController> _documentInteractionControllerViewControllerForPreview__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewControllerForPreview__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerViewControllerForPreview__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Returns the serialized UIViewController the override supplies; a null return is passed
		/// to _Serializer as is.
		/// </summary>
		private static System.Object _set__documentInteractionControllerViewControllerForPreview__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Func<UIDocumentInteractionController, UIViewController>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			return _Serializer._Serialize(_callback(controller));
		}
		
		private System.Func<UIDocumentInteractionController, UIView> _documentInteractionControllerViewForPreview__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewForPreview__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerViewForPreview__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Same as the view-controller trampoline, but the override supplies a UIView.
		/// </summary>
		private static System.Object _set__documentInteractionControllerViewForPreview__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Func<UIDocumentInteractionController, UIView>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			return _Serializer._Serialize(_callback(controller));
		}
		
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillBeginPreview__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillBeginPreview__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerWillBeginPreview__handler_value_callback, value, this));
			}
		}

		private static System.Object _set__documentInteractionControllerWillBeginPreview__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			_callback(controller);
			return null;
		}
		
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillPresentOpenInMenu__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOpenInMenu__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerWillPresentOpenInMenu__handler_value_callback, value, this));
			}
		}

		private static System.Object _set__documentInteractionControllerWillPresentOpenInMenu__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			_callback(controller);
			return null;
		}
		
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillPresentOptionsMenu__handler {
			set {
				UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOptionsMenu__handler(Uuid, value==null? "":_CallbackCache._Add(_set__documentInteractionControllerWillPresentOptionsMenu__handler_value_callback, value, this));
			}
		}

		private static System.Object _set__documentInteractionControllerWillPresentOptionsMenu__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, System.Object> args) {
			var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			_callback(controller);
			return null;
		}
		

		/// <summary>
		/// "__Internal" binds to symbols linked into the app binary itself. Each setter import
		/// takes the owning object's Uuid and a callback key, or an empty string when the handler
		/// is null.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_didEndSendingToApplication__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_didEndSendingToApplication__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_willBeginSendingToApplication__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_willBeginSendingToApplication__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOpenInMenu__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOpenInMenu__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOptionsMenu__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOptionsMenu__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidEndPreview__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidEndPreview__handler(string objUuid, string value);

		/// <summary>
		/// Paired with the RectForPreview trampoline; native code expects the key of a callback
		/// that returns a serialized value.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerRectForPreview__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerRectForPreview__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewControllerForPreview__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewControllerForPreview__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewForPreview__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewForPreview__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillBeginPreview__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillBeginPreview__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOpenInMenu__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOpenInMenu__handler(string objUuid, string value);

		[DllImport ("__Internal", EntryPoint="UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOptionsMenu__handler")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOptionsMenu__handler(string objUuid, string value);

		/// <summary>
		/// Registers only the callbacks that a subclass overrides, so native code is told about no
		/// selector whose managed body would do nothing.
		/// </summary>
		protected override void _InitImplementedMethods() {
			// Runs the base class's own registrations first; the selectors gathered here are added
			// after them.
			base._InitImplementedMethods();
			// Fixed to this class, not GetType(), so every check below compares against the
			// placeholder declarations here, whatever depth of subclass this is.
			var type = typeof(UIDocumentInteractionControllerDelegate);
			var _implementedSelectors = new List<string>();
			// A delegate bound to a virtual method resolves to the most-derived override, so its
			// Method.DeclaringType is the overriding class when one exists and this class
			// otherwise. Example: a subclass overriding only DidEndPreview fails this test and
			// passes only the DidEndPreview one.
			if (new System.Action<UIDocumentInteractionController, string>(this.DidEndSendingToApplication).Method.DeclaringType != type) {
				// Keeps the bound delegate in the _ref field before registering it.
				this._documentInteractionController_didEndSendingToApplication__handler_ref = this.DidEndSendingToApplication;
				// Assigning through the property calls the native setter with a fresh
				// callback-cache key for this delegate.
				this._documentInteractionController_didEndSendingToApplication__handler = this._documentInteractionController_didEndSendingToApplication__handler_ref;
				// Selector strings must match the Objective-C protocol names exactly, colons
				// included, since they are sent to native code unchanged.
				_implementedSelectors.Add("documentInteractionController:didEndSendingToApplication:");
			}
			if (new System.Action<UIDocumentInteractionController, string>(this.WillBeginSendingToApplication).Method.DeclaringType != type) {
				this._documentInteractionController_willBeginSendingToApplication__handler_ref = this.WillBeginSendingToApplication;
				this._documentInteractionController_willBeginSendingToApplication__handler = this._documentInteractionController_willBeginSendingToApplication__handler_ref;
				_implementedSelectors.Add("documentInteractionController:willBeginSendingToApplication:");
			}
			if (new System.Action<UIDocumentInteractionController>(this.DidDismissOpenInMenu).Method.DeclaringType != type) {
				this._documentInteractionControllerDidDismissOpenInMenu__handler_ref = this.DidDismissOpenInMenu;
				this._documentInteractionControllerDidDismissOpenInMenu__handler = this._documentInteractionControllerDidDismissOpenInMenu__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerDidDismissOpenInMenu:");
			}
			if (new System.Action<UIDocumentInteractionController>(this.DidDismissOptionsMenu).Method.DeclaringType != type) {
				this._documentInteractionControllerDidDismissOptionsMenu__handler_ref = this.DidDismissOptionsMenu;
				this._documentInteractionControllerDidDismissOptionsMenu__handler = this._documentInteractionControllerDidDismissOptionsMenu__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerDidDismissOptionsMenu:");
			}
			if (new System.Action<UIDocumentInteractionController>(this.DidEndPreview).Method.DeclaringType != type) {
				this._documentInteractionControllerDidEndPreview__handler_ref = this.DidEndPreview;
				this._documentInteractionControllerDidEndPreview__handler = this._documentInteractionControllerDidEndPreview__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerDidEndPreview:");
			}
			// The Func checks work like the Action ones; only the delegate type differs to match
			// the virtual method's signature.
			if (new System.Func<UIDocumentInteractionController, UnityEngine.Rect>(this.RectForPreview).Method.DeclaringType != type) {
				this._documentInteractionControllerRectForPreview__handler_ref = this.RectForPreview;
				this._documentInteractionControllerRectForPreview__handler = this._documentInteractionControllerRectForPreview__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerRectForPreview:");
			}
			if (new System.Func<UIDocumentInteractionController, UIViewController>(this.ViewControllerForPreview).Method.DeclaringType != type) {
				this._documentInteractionControllerViewControllerForPreview__handler_ref = this.ViewControllerForPreview;
				this._documentInteractionControllerViewControllerForPreview__handler = this._documentInteractionControllerViewControllerForPreview__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerViewControllerForPreview:");
			}
			if (new System.Func<UIDocumentInteractionController, UIView>(this.ViewForPreview).Method.DeclaringType != type) {
				this._documentInteractionControllerViewForPreview__handler_ref = this.ViewForPreview;
				this._documentInteractionControllerViewForPreview__handler = this._documentInteractionControllerViewForPreview__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerViewForPreview:");
			}
			if (new System.Action<UIDocumentInteractionController>(this.WillBeginPreview).Method.DeclaringType != type) {
				this._documentInteractionControllerWillBeginPreview__handler_ref = this.WillBeginPreview;
				this._documentInteractionControllerWillBeginPreview__handler = this._documentInteractionControllerWillBeginPreview__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerWillBeginPreview:");
			}
			if (new System.Action<UIDocumentInteractionController>(this.WillPresentOpenInMenu).Method.DeclaringType != type) {
				this._documentInteractionControllerWillPresentOpenInMenu__handler_ref = this.WillPresentOpenInMenu;
				this._documentInteractionControllerWillPresentOpenInMenu__handler = this._documentInteractionControllerWillPresentOpenInMenu__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerWillPresentOpenInMenu:");
			}
			if (new System.Action<UIDocumentInteractionController>(this.WillPresentOptionsMenu).Method.DeclaringType != type) {
				this._documentInteractionControllerWillPresentOptionsMenu__handler_ref = this.WillPresentOptionsMenu;
				this._documentInteractionControllerWillPresentOptionsMenu__handler = this._documentInteractionControllerWillPresentOptionsMenu__handler_ref;
				_implementedSelectors.Add("documentInteractionControllerWillPresentOptionsMenu:");
			}
			// With no overrides the list stays empty and no native call is made. In the
			// DidEndPreview-only example the list holds one entry,
			// "documentInteractionControllerDidEndPreview:".
			if (_implementedSelectors.Count > 0) {
				// Sends every gathered selector in one serialized list, keyed by this object's
				// Uuid, through the base class's native call.
				UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(_implementedSelectors));
			}
		}

		

		/// <summary>
		/// Overriding any method below causes it to be registered in _InitImplementedMethods; the
		/// empty bodies here run only if an override calls base.
		/// </summary>
		public virtual void DidEndSendingToApplication(UIDocumentInteractionController controller, string application) { }
		public virtual void WillBeginSendingToApplication(UIDocumentInteractionController controller, string application) { }
		public virtual void DidDismissOpenInMenu(UIDocumentInteractionController controller) { }
		public virtual void DidDismissOptionsMenu(UIDocumentInteractionController controller) { }
		public virtual void DidEndPreview(UIDocumentInteractionController controller) { }
		/// <summary>
		/// The default returns an all-zero Rect, but it is reached only through a base call from an
		/// override, since without an override no handler is registered.
		/// </summary>
		public virtual UnityEngine.Rect RectForPreview(UIDocumentInteractionController controller) { return new UnityEngine.Rect(); }
		/// <summary>
		/// Returns null by default; an override that returns null still has its result passed
		/// through _Serializer by the trampoline.
		/// </summary>
		public virtual UIViewController ViewControllerForPreview(UIDocumentInteractionController controller) { return null; }
		/// <summary>
		/// Same null default as ViewControllerForPreview, for the view-based preview callback.
		/// </summary>
		public virtual UIView ViewForPreview(UIDocumentInteractionController controller) { return null; }
		public virtual void WillBeginPreview(UIDocumentInteractionController controller) { }
		public virtual void WillPresentOpenInMenu(UIDocumentInteractionController controller) { }
		/// <summary>
		/// Last of the eleven callbacks checked in _InitImplementedMethods; a new virtual added
		/// here also needs a handler field, property, trampoline, import and check to be
		/// registered.
		/// </summary>
		public virtual void WillPresentOptionsMenu(UIDocumentInteractionController controller) { }
	}
}
