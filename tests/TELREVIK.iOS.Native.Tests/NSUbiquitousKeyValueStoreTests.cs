/*
 * Tests the cloud key-value store: typed setters and getters on the shared default store, the
 * device's own plist under SyncedPreferences, and Synchronize merging with a plist under iCloud in
 * the sandbox home that another process may edit. The helpers edit and read that cloud plist
 * directly as XML, pairing each key element with the element after it. The merge test checks which
 * keys raise the external-change notification and what ends up on each side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TELREVIK.iOS.Native.Foundation;
using Xunit;

public class NSUbiquitousKeyValueStoreTests
{
	static string CloudFile => Path.Combine(TestSandbox.Home, "iCloud", "KeyValueStore.plist");

	// Another device's process writing the shared cloud plist: sets or (with a null element) removes keys.
	static void WriteCloudAsOtherProcess(Dictionary<string, XElement> changes)
	{
		// The plist dict alternates key and value elements, so removing a key also removes the
		// value element that follows it. A changed key is removed and then added again at the end
		// with its new value.
		var doc = XDocument.Load(CloudFile);
		var dict = doc.Root.Element("dict");
		foreach (var (key, value) in changes)
		{
			var old = dict.Elements("key").FirstOrDefault(k => k.Value == key);
			if (old != null) { ((XElement)old.NextNode).Remove(); old.Remove(); }
			if (value != null) dict.Add(new XElement("key", key), value);
		}
		// Replaces the file, writing UTF-8 without a byte-order mark.
		using var writer = new StreamWriter(CloudFile, false, new System.Text.UTF8Encoding(false));
		doc.Save(writer);
	}

	static string CloudValue(string key)
	{
		// Returns the text of the element after the matching key, or null if there is no such key.
		// For an integer that text is its digits.
		var k = XDocument.Load(CloudFile).Root.Element("dict").Elements("key").FirstOrDefault(e => e.Value == key);
		return k == null ? null : ((XElement)k.NextNode).Value;
	}

	[Fact]
	public void TypedValuesRoundTripAndRemove()
	{
		var store = NSUbiquitousKeyValueStore.DefaultStore();
		// DefaultStore returns one shared instance.
		Assert.Same(store, NSUbiquitousKeyValueStore.DefaultStore());
		store.SetArray(new object[] { "a", 2 }, "rt.array");
		store.SetBool(true, "rt.bool");
		store.SetObject(new byte[] { 1, 2, 3 }, "rt.bytes");
		// Data read from one key can be stored under another.
		store.SetData(store.Data("rt.bytes"), "rt.data");
		store.SetDictionary(new Dictionary<object, object> { { "k", "v" } }, "rt.dict");
		store.SetDouble(2.25, "rt.double");
		store.SetLongLong(-5000000000L, "rt.long");
		store.SetObject(7, "rt.object");
		store.SetString("text", "rt.string");

		// The int 2 comes back as 2L inside the array, and the 7 stored with SetObject comes back
		// as 7L.
		Assert.Equal(new object[] { "a", 2L }, store.Array("rt.array"));
		Assert.True(store.Bool("rt.bool"));
		Assert.NotNull(store.Data("rt.data"));
		// Bytes set as an object come back as NSData, the same instance from Data and from Object.
		Assert.Same(store.Data("rt.bytes"), store.Object("rt.bytes"));
		Assert.Equal("v", store.Dictionary("rt.dict")["k"]);
		Assert.Equal(2.25, store.Double("rt.double"));
		Assert.Equal(-5000000000L, store.LongLong("rt.long"));
		Assert.Equal(7L, store.Object("rt.object"));
		Assert.Equal("text", store.String("rt.string"));
		Assert.Equal("text", store.DictionaryRepresentation()["rt.string"]);
		// Typed getters give nil or 0 for a value of another type, as for a missing key.
		Assert.Null(store.String("rt.object"));
		Assert.Null(store.Array("rt.dict"));
		Assert.Null(store.Data("rt.string"));
		Assert.Equal(0, store.LongLong("rt.string"));

		store.RemoveObject("rt.string");
		// Setting a null string removes the key, just as RemoveObject does.
		store.SetString(null, "rt.array");
		Assert.Null(store.String("rt.string"));
		Assert.Null(store.Object("rt.array"));
		Assert.False(store.DictionaryRepresentation().ContainsKey("rt.string"));
		Assert.False(store.Bool("never set"));
		Assert.Equal(0.0, store.Double("never set"));
	}

	[Fact]
	public void TheDeviceKeepsItsStoreAndWhatItLastSawOfTheCloud()
	{
		var store = NSUbiquitousKeyValueStore.DefaultStore();
		var local = Path.Combine(TestSandbox.Home, "SyncedPreferences", "com.standin.app.plist");
		store.SetString("kept on the device", "local.kept");
		// Each set writes the device's plist right away, before any Synchronize.
		Assert.Contains("kept on the device", File.ReadAllText(local));
		Assert.True(store.Synchronize());
		Assert.Contains("<string>kept on the device</string>", File.ReadAllText(local));  // as the cloud had it
	}

	[Fact]
	public void SynchronizeMergesWithTheCloudAndReportsExternalChanges()
	{
		var store = NSUbiquitousKeyValueStore.DefaultStore();
		var seen = new List<string>();
		// Logs whether the sender is the store, the changed keys joined by commas, and the change
		// reason.
		EventHandler<NSNotificationEventArgs> own = (sender, e) =>
			seen.Add((sender == store) + ":" + string.Join(",", (object[])e.userInfo[NSUbiquitousKeyValueStore.ChangedKeysKey])
				+ ":" + e.userInfo[NSUbiquitousKeyValueStore.ChangeReasonKey]);
		EventHandler<NSNotificationEventArgs> any = (sender, e) => seen.Add("any");
		EventHandler<NSNotificationEventArgs> all = (sender, e) => seen.Add("all:" + e.name);
		store.DidChangeExternally += own;
		NSUbiquitousKeyValueStore.AllInstances.DidChangeExternally += any;
		store.AllNotifications += all;

		store.SetLongLong(-3, "ext.local");
		store.SetString("old", "ext.gone");
		// The first Synchronize only uploads local changes, so no handler runs.
		Assert.True(store.Synchronize());
		Assert.Empty(seen);  // our own changes went up; nothing came in

		// Acting as another device, adds ext.remote to the cloud file and removes ext.gone from
		// it.
		WriteCloudAsOtherProcess(new Dictionary<string, XElement> {
			{ "ext.remote", new XElement("string", "from the other device") },
			{ "ext.gone", null },
		});
		// A local change made before the next Synchronize is uploaded along with the merge.
		store.SetLongLong(2, "ext.mine");
		Assert.True(store.Synchronize());  // ext.local, unchanged in the cloud, is no external change

		// One notification reaches all three subscriptions. The changed keys are ext.gone and
		// ext.remote and the reason is 0; ext.mine, a local change, is not reported.
		Assert.Equal(new[] { "True:ext.gone,ext.remote:0", "any", "all:NSUbiquitousKeyValueStoreDidChangeExternallyNotification" }, seen);
		Assert.Equal("from the other device", store.String("ext.remote"));
		Assert.Null(store.Object("ext.gone"));
		Assert.Equal(-3, store.LongLong("ext.local"));
		Assert.Equal("from the other device", CloudValue("ext.remote"));  // the other writer's key was kept
		// CloudValue returns element text, so the long 2 reads as "2".
		Assert.Equal("2", CloudValue("ext.mine"));
		Assert.Null(CloudValue("ext.gone"));

		// The handlers are removed because DefaultStore hands the same instance to the other
		// tests.
		store.DidChangeExternally -= own;
		NSUbiquitousKeyValueStore.AllInstances.DidChangeExternally -= any;
		store.AllNotifications -= all;
	}
}
