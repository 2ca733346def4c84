/*
 * Tests the document interaction controller. A controller is made for a file in the sandbox
 * Documents folder, and its name, type and icons are read. Its preview, open-in menu and options
 * menu are shown and dismissed, with events and a delegate subclass recording each step. A native
 * entry point picks an application in an open menu, and the device log in the sandbox home shows
 * what a preview was presented from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using UnityEngine;
using Xunit;

public class UIDocumentInteractionControllerTests
{
	/// <summary>
	/// Native hook that chooses an application in the open-in menu of the controller with the given
	/// Uuid.
	/// </summary>
	[DllImport("__Internal")] static extern void UPStandIn_chooseApplication(string controller, string application);

	static readonly Rect Button = new Rect(10, 20, 30, 40);

	/// <summary>
	/// Writes a minimal PDF unless write is false, turns the path into a file URL through the
	/// defaults, and builds the controller from that URL.
	/// </summary>
	static UIDocumentInteractionController ControllerFor(string fileName, bool write = true)
	{
		var path = Path.Combine(TestSandbox.Home, "Documents", fileName);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		if (write) File.WriteAllText(path, "%PDF-1.4\n%%EOF\n");
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetObject(path, "document");
		return UIDocumentInteractionController.InteractionController(defaults.URL("document"));
	}

	/// <summary>
	/// Reads the whole device log on each call and returns its last line.
	/// </summary>
	static string LastLogLine() => File.ReadAllLines(Path.Combine(TestSandbox.Home, "device.log")).Last();

	[Fact]
	public void NameTypeAndIconsComeFromTheFile()
	{
		var controller = ControllerFor("report.pdf");
		Assert.Equal("report.pdf", controller.name);
		// name is the file name and UTI is the PDF type identifier.
		Assert.Equal("com.adobe.pdf", controller.UTI);
		Assert.NotEmpty(controller.icons);
		Assert.All(controller.icons, icon => Assert.IsType<CGImage>(icon));
	}

	[Fact]
	public void PreviewNeedsAViewControllerAndEndsOnDismiss()
	{
		var controller = ControllerFor("preview.pdf");
		var seen = new List<string>();
		controller.WillBeginPreview += (s, e) => seen.Add("begin");
		controller.DidEndPreview += (s, e) => seen.Add("end:" + (s == controller));
		// With no view controller for the preview, PresentPreview returns false and fires no
		// event.
		Assert.False(controller.PresentPreview(true));
		var presenter = new UIViewController();
		controller.viewControllerForPreviewHandler = c => presenter;
		Assert.True(controller.PresentPreview(true));
		Assert.StartsWith("Preview of preview.pdf", LastLogLine());
		// The second dismiss is ignored, so DidEndPreview fires once.
		controller.DismissPreview(true);
		controller.DismissPreview(true);
		Assert.Equal(new[] { "begin", "end:True" }, seen);
	}

	[Fact]
	public void OpenInMenuNeedsAViewAndSendsToTheChosenApp()
	{
		var controller = ControllerFor("share.pdf");
		var seen = new List<string>();
		controller.WillPresentOpenInMenu += (s, e) => seen.Add("present");
		controller.WillBeginSendingToApplication += (s, e) => seen.Add("begin:" + e.application);
		controller.DidEndSendingToApplication += (s, e) => seen.Add("end:" + e.application);
		controller.DidDismissOpenInMenu += (s, e) => seen.Add("dismissed");
		// A null view refuses the menu, and no event fires.
		Assert.False(controller.PresentOpenInMenu(Button, null, true));
		Assert.True(controller.PresentOpenInMenu(Button, new UIView(), true));
		UPStandIn_chooseApplication(controller.Uuid, "com.example.reader");
		// The first choice sends the file and closes the menu, so the second choice does nothing.
		UPStandIn_chooseApplication(controller.Uuid, "com.example.other");
		Assert.Equal(new[] { "present", "begin:com.example.reader", "end:com.example.reader", "dismissed" }, seen);

		// With Delegate set to null the event handlers hear nothing more: the menu still shows,
		// but no entries are added.
		controller.Delegate = null;
		Assert.True(controller.PresentOpenInMenu(Button, new UIView(), true));
		UPStandIn_chooseApplication(controller.Uuid, "com.example.reader");
		Assert.Equal(4, seen.Count);
	}

	[Fact]
	public void OptionsMenuIsDismissedByTheGame()
	{
		var controller = ControllerFor("options.pdf");
		var seen = new List<string>();
		controller.WillPresentOptionsMenu += (s, e) => seen.Add("present");
		controller.DidDismissOptionsMenu += (s, e) => seen.Add("options dismissed");
		controller.DidDismissOpenInMenu += (s, e) => seen.Add("open-in dismissed");
		// The options menu stays up until DismissMenu. The second call does nothing, and the
		// open-in dismissal event never fires.
		Assert.True(controller.PresentOptionsMenu(Button, new UIView(), false));
		controller.DismissMenu(false);
		controller.DismissMenu(false);
		Assert.Equal(new[] { "present", "options dismissed" }, seen);
	}

	[Fact]
	public void MissingFileShowsNoPreviewOrMenu()
	{
		var controller = ControllerFor("missing.pdf", write: false);
		var presenter = new UIViewController();
		controller.viewControllerForPreviewHandler = c => presenter;
		// With the file absent, none of the three presentations succeeds, even with a view
		// controller.
		Assert.False(controller.PresentPreview(true));
		Assert.False(controller.PresentOpenInMenu(Button, new UIView(), true));
		Assert.False(controller.PresentOptionsMenu(Button, new UIView(), true));
	}

	/// <summary>
	/// Supplies the presenter, rect and view a preview needs, and logs each call it overrides.
	/// </summary>
	class Recorder : UIDocumentInteractionControllerDelegate
	{
		public readonly List<string> seen = new List<string>();
		public readonly UIViewController presenter = new UIViewController();
		public readonly UIView view = new UIView();
		public override UIViewController ViewControllerForPreview(UIDocumentInteractionController c) => presenter;
		public override Rect RectForPreview(UIDocumentInteractionController c) => Button;
		public override UIView ViewForPreview(UIDocumentInteractionController c) => view;
		public override void WillBeginPreview(UIDocumentInteractionController c) => seen.Add("begin preview");
		public override void WillPresentOpenInMenu(UIDocumentInteractionController c) => seen.Add("present");
		public override void WillBeginSendingToApplication(UIDocumentInteractionController c, string app) => seen.Add("begin:" + app);
		public override void DidEndSendingToApplication(UIDocumentInteractionController c, string app) => seen.Add("end:" + app);
	}

	[Fact]
	public void DelegateSubclassReceivesTheCallsItOverrides()
	{
		var controller = ControllerFor("direct.pdf");
		var recorder = new Recorder();
		controller.Delegate = recorder;
		Assert.Same(recorder, controller.Delegate);
		Assert.True(controller.PresentPreview(true));
		// The log line gives the rect as x, y, width, height and the Uuid of the delegate's view.
		Assert.EndsWith("from {10, 20, 30, 40} in view " + recorder.view.Uuid, LastLogLine());
		Assert.True(controller.PresentOpenInMenu(Button, recorder.view, true));
		UPStandIn_chooseApplication(controller.Uuid, "com.example.reader");
		// Every call reached the overrides, in the order made.
		Assert.Equal(new[] { "begin preview", "present", "begin:com.example.reader", "end:com.example.reader" }, recorder.seen);
	}
}
