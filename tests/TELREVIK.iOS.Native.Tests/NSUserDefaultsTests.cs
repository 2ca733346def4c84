/*
 * Tests the user defaults: typed reads and conversions between strings, numbers and URLs,
 * registered defaults, the search order over suites and volatile domains, persistence through
 * Synchronize and the plist under Preferences, and the change notification with its three ways to
 * subscribe. Most tests use the shared StandardUserDefaults instance. One test builds its own
 * named instance, and one resets the shared instance to show that synchronized values survive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;
using Xunit;

public class NSUserDefaultsTests
{
	[Fact]
	public void TypedValuesRoundTrip()
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetBool(true, "bool");
		defaults.SetInteger(42, "int");
		defaults.SetFloat(1.5f, "float");
		defaults.SetDouble(2.25, "double");
		defaults.SetObject("text", "string");
		defaults.SetObject(new object[] { "a", 2 }, "array");
		defaults.SetObject(new Dictionary<object, object> { { "k", "v" } }, "dict");
		defaults.SetObject(new byte[] { 1, 2, 3 }, "data");

		Assert.True(defaults.Bool("bool"));
		Assert.Equal(42, defaults.Integer("int"));
		Assert.Equal(1.5f, defaults.Float("float"));
		Assert.Equal(2.25, defaults.Double("double"));
		Assert.Equal("text", defaults.String("string"));
		// Ints inside arrays come back as long. An array holding a number is not a string array,
		// so StringArray gives null.
		Assert.Equal(new object[] { "a", 2L }, defaults.Array("array"));
		Assert.Null(defaults.StringArray("array"));
		Assert.Equal("v", defaults.Dictionary("dict")["k"]);
		Assert.NotNull(defaults.Data("data"));
		Assert.Same(defaults.Data("data"), defaults.Object("data"));
		// Integers are stored as long, and String renders a stored number as its digits.
		Assert.Equal(42L, defaults.Object("int"));
		Assert.Equal("42", defaults.String("int"));
		// A key that was never set gives 0, false and null.
		Assert.Equal(0, defaults.Integer("never set"));
		Assert.False(defaults.Bool("never set"));
		Assert.Null(defaults.Object("never set"));
	}

	[Fact]
	public void NumericStringsConvertAndPathsBecomeFileUrls()
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetObject("12.5", "numeric");
		// Integer truncates "12.5" to 12, Double reads 12.5, and the numeric string reads as true.
		Assert.Equal(12, defaults.Integer("numeric"));
		Assert.Equal(12.5, defaults.Double("numeric"));
		Assert.True(defaults.Bool("numeric"));
		defaults.SetObject("/tmp/file.txt", "path");
		// A string path becomes a file URL, and storing that URL gives the path back from String.
		var url = defaults.URL("path");
		defaults.SetURL(url, "url");
		Assert.Equal("/tmp/file.txt", defaults.String("url"));
	}

	[Fact]
	public void StringsReadAsBoolAsNSStringDoes()
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		// "Yes" and "t" read as true and "no" as false; each pass overwrites the same key.
		foreach (var (text, flag) in new[] { ("Yes", true), ("t", true), ("no", false) })
		{
			defaults.SetObject(text, "flag");
			Assert.Equal(flag, defaults.Bool("flag"));
		}
	}

	[Fact]
	public void RegisteredDefaultShowsUntilSetAndAfterRemoval()
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		// Registered defaults sit below the app's own values. The set 9 hides 5 and shows in
		// DictionaryRepresentation as 9L, and removing it lets 5 show again.
		defaults.RegisterDefaults(new Dictionary<object, object> { { "volume", 5 } });
		Assert.Equal(5, defaults.Integer("volume"));
		defaults.SetInteger(9, "volume");
		Assert.Equal(9, defaults.Integer("volume"));
		Assert.Equal(9L, defaults.DictionaryRepresentation()["volume"]);
		defaults.RemoveObject("volume");
		Assert.Equal(5, defaults.Integer("volume"));
	}

	[Fact]
	public void SuitesAndVolatileDomainsAreSearchedInOrder()
	{
		// A named instance reads none of the suite's values until AddSuiteNamed adds the
		// shared.suite domain to its search.
		var defaults = new NSUserDefaults("player");
		defaults.SetPersistentDomain(new Dictionary<object, object> { { "level", 3 }, { "name", "suite" } }, "shared.suite");
		Assert.Equal(0, defaults.Integer("level"));
		defaults.AddSuiteNamed("shared.suite");
		Assert.Equal(3, defaults.Integer("level"));
		// The app's own value for name outranks the suite's.
		defaults.SetObject("app", "name");
		Assert.Equal("app", defaults.String("name"));
		// A volatile domain named NSArgumentDomain outranks the app's value.
		defaults.SetVolatileDomain(new Dictionary<object, object> { { "name", "argument" } }, "NSArgumentDomain");
		Assert.Equal("argument", defaults.String("name"));
		defaults.RemoveVolatileDomain("NSArgumentDomain");
		// Once the suite is removed, level reads 0 again, yet the persistent domain is still
		// listed by name.
		defaults.RemoveSuiteNamed("shared.suite");
		Assert.Equal(0, defaults.Integer("level"));
		Assert.Contains("shared.suite", defaults.PersistentDomainNames());
		Assert.False(defaults.ObjectIs("name"));
	}

	[Fact]
	public void SynchronizedValuesOutliveTheSharedInstance()
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		defaults.SetObject("kept", "saved");
		defaults.SetObject(new byte[] { 9, 8 }, "savedData");
		Assert.True(defaults.Synchronize());
		// ResetStandardUserDefaults drops the shared instance. The next instance is a new object
		// that still has the synchronized string and data.
		NSUserDefaults.ResetStandardUserDefaults();
		var next = NSUserDefaults.StandardUserDefaults();
		Assert.NotSame(defaults, next);
		Assert.Equal("kept", next.String("saved"));
		Assert.NotNull(next.Data("savedData"));
	}

	[Fact]
	public void EachChangeReachesDiskEvenAfterTheDomainWasRemoved()
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		// Removing the app's persistent domain does not stop later sets from writing the plist
		// under Preferences right away.
		defaults.RemovePersistentDomain("com.standin.app");
		defaults.RemoveObject("unsynced");
		defaults.SetObject("kept without synchronize", "unsynced");
		Assert.Contains("kept without synchronize", File.ReadAllText(Path.Combine(TestSandbox.Home, "Preferences", "com.standin.app.plist")));
		defaults.SetObject(new Vector2(1, 2), "point");  // no property list: refused, the domain stays writable
		Assert.Null(defaults.Object("point"));
		Assert.True(defaults.Synchronize());
	}

	[Fact]
	public void ChangeEventsFireOncePerChangeUntilRemoved()
	{
		var defaults = NSUserDefaults.StandardUserDefaults();
		var seen = new List<string>();
		// Each handler logs its own tag, and own also records whether the sender is this defaults
		// object.
		EventHandler<NSNotificationEventArgs> own = (sender, e) => seen.Add("own:" + e.name + ":" + (sender == defaults));
		EventHandler<NSNotificationEventArgs> any = (sender, e) => seen.Add("any");
		EventHandler<NSNotificationEventArgs> all = (sender, e) => seen.Add("all:" + e.name);
		defaults.DidChange += own;
		NSUserDefaults.AllInstances.DidChange += any;
		defaults.AllNotifications += all;
		defaults.SetInteger(1, "counter");
		// One change fires each subscription once, in the order own, any, all.
		Assert.Equal(new[] { "own:NSUserDefaultsDidChangeNotification:True", "any", "all:NSUserDefaultsDidChangeNotification" }, seen);
		defaults.DidChange -= own;
		NSUserDefaults.AllInstances.DidChange -= any;
		defaults.AllNotifications -= all;
		// Once all three handlers are removed, a change adds nothing to the log.
		defaults.SetInteger(2, "counter");
		Assert.Equal(3, seen.Count);
	}
}
