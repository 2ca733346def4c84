/*
 * Tests the keyed archiver and unarchiver. Object graphs, scalars and geometry values are archived
 * into NSData or a file and decoded back, and missing keys and non-archive bytes are checked for
 * their zero or null results. The NSCoder base class is used to read unkeyed values back in order,
 * and delegate subclasses record each callback the archiver and unarchiver make. One helper builds
 * an unarchiver over the archive of a single value; another gets raw NSData by passing a byte
 * array through the standard user defaults.
 */
using System.Collections.Generic;
using System.IO;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.Utils;
using UnityEngine;
using Xunit;

public class NSKeyedArchiverTests
{
	/// <summary>
	/// Archives the value with ArchivedData and wraps those bytes in a new unarchiver, which holds
	/// the value under the key "root".
	/// </summary>
	static NSKeyedUnarchiver Root(object value) => new NSKeyedUnarchiver(NSKeyedArchiver.ArchivedData(value));

	/// <summary>
	/// Stores the bytes under the defaults key "bytes" and reads them back with Data, which returns
	/// them as NSData. Each call overwrites the same key.
	/// </summary>
	static NSData Bytes(byte[] bytes)
	{
		NSUserDefaults.StandardUserDefaults().SetObject(bytes, "bytes");
		return NSUserDefaults.StandardUserDefaults().Data("bytes");
	}

	/// <summary>
	/// Checks the decoded form of the graph built in the round-trip test. Ints come back as long (3
	/// as 3L, the nested 1 as 1L), the double, string and bool keep their types, arrays stay object
	/// arrays, and the byte array decodes as NSData rather than byte[].
	/// </summary>
	static void AssertGraph(object decoded)
	{
		var dict = (Dictionary<object, object>)decoded;
		Assert.Equal(3L, dict["int"]);
		Assert.Equal(2.5, dict["real"]);
		Assert.Equal("text", dict["string"]);
		Assert.Equal(new object[] { "a", new object[] { 1L, true } }, dict["array"]);
		Assert.IsType<NSData>(dict["data"]);
	}

	[Fact]
	public void ObjectGraphRoundTripsThroughDataAndFile()
	{
		var graph = new Dictionary<object, object> {
			{ "int", 3 }, { "real", 2.5 }, { "string", "text" },
			{ "array", new object[] { "a", new object[] { 1, true } } }, { "data", new byte[] { 1, 2, 3 } },
		};
		// Decodes the same archive two ways: by key through a keyed unarchiver, and through the
		// static UnarchiveObject on the data, which returns the root object.
		AssertGraph(Root(graph).DecodeObject("root"));
		AssertGraph(NSKeyedUnarchiver.UnarchiveObject(NSKeyedArchiver.ArchivedData(graph)));

		var path = Path.Combine(TestSandbox.Home, "graph.archive");
		// ArchiveRootObject writes the archive to a file and reports success. A path whose
		// directories do not exist gives false instead of throwing, and reading an absent file
		// gives null.
		Assert.True(NSKeyedArchiver.ArchiveRootObject(graph, path));
		AssertGraph(NSKeyedUnarchiver.UnarchiveObject(path));
		Assert.False(NSKeyedArchiver.ArchiveRootObject(graph, Path.Combine(TestSandbox.Home, "no", "such", "dir")));
		Assert.Null(NSKeyedUnarchiver.UnarchiveObject(Path.Combine(TestSandbox.Home, "missing.archive")));
	}

	[Fact]
	public void TypedDecodesGiveValuesOfTheirKind()
	{
		// Starts from the identity and sets scale 2 in m00 and translation (5, -1) in m03 and m13,
		// so the transform round trip is checked on non-default entries.
		var transform = Matrix4x4.identity;
		transform.m00 = 2; transform.m03 = 5; transform.m13 = -1;
		Assert.True(Root(true).DecodeBool("root"));
		Assert.Equal(7, Root(7).DecodeInt("root"));
		Assert.Equal(-8, Root(-8).DecodeInt32("root"));
		// 1L << 40 is 1099511627776, which is beyond int range, so this checks the 64-bit path.
		Assert.Equal(1L << 40, Root(1L << 40).DecodeInt64("root"));
		Assert.Equal(9, Root(9).DecodeInteger("root"));
		Assert.Equal(1.25f, Root(1.25f).DecodeFloat("root"));
		Assert.Equal(2.5, Root(2.5).DecodeDouble("root"));
		// Points decode as Vector2, sizes as Size, rects as Rect and affine transforms as
		// Matrix4x4.
		Assert.Equal(new Vector2(1, 2), Root(new Vector2(1, 2)).DecodeCGPoint("root"));
		Assert.Equal(new Size { width = 3, height = 4 }, Root(new Size { width = 3, height = 4 }).DecodeCGSize("root"));
		Assert.Equal(new Rect(1, 2, 3, 4), Root(new Rect(1, 2, 3, 4)).DecodeCGRect("root"));
		Assert.Equal(transform, Root(transform).DecodeCGAffineTransform("root"));
	}

	[Fact]
	public void MissingKeysDecodeToZeroAndGarbageIsNoArchive()
	{
		// The root holds 0, so ContainsValue has to tell a stored zero from an absent key. Each
		// typed decode of the absent key gives its zero value.
		var unarchiver = Root(0);
		Assert.True(unarchiver.ContainsValue("root"));
		Assert.False(unarchiver.ContainsValue("other"));
		Assert.Equal(0, unarchiver.DecodeInt("other"));
		Assert.False(unarchiver.DecodeBool("other"));
		Assert.Equal(0.0, unarchiver.DecodeDouble("other"));
		Assert.Null(unarchiver.DecodeObject("other"));
		Assert.Equal(new Vector2(0, 0), unarchiver.DecodeCGPoint("other"));
		Assert.Equal(new Size(), unarchiver.DecodeCGSize("other"));
		Assert.Equal(new Rect(), unarchiver.DecodeCGRect("other"));
		// A missing transform decodes as the identity matrix, not as all zeros.
		Assert.Equal(Matrix4x4.identity, unarchiver.DecodeCGAffineTransform("other"));

		// Plain UTF-8 text is neither an archive nor a property list. It gives null from
		// UnarchiveObject, and an unarchiver made from it has no Uuid.
		var garbage = Bytes(System.Text.Encoding.UTF8.GetBytes("this is not an archive at all"));
		Assert.Null(NSKeyedUnarchiver.UnarchiveObject(garbage));
		Assert.Null(new NSKeyedUnarchiver(garbage).Uuid);
		// A valid binary property list that is not a keyed archive also gives null.
		Assert.Null(NSKeyedUnarchiver.UnarchiveObject(NSPropertyListSerialization.Data(new object[] { "plist" }, NSPropertyListFormat.Binary_v1_0, 0, null)));
	}

	[Fact]
	public void UnkeyedValuesComeBackInOrderAndConditionalsNeedAnUnconditionalEncode()
	{
		// Unkeyed encodes form a queue that is read back in order, while keyed values are read by
		// name and take no place in that queue.
		var coder = new NSCoder();
		var data = Bytes(new byte[] { 4, 5 });
		coder.EncodeObject("first");
		// The key "$0" goes to keyed storage, so the second unkeyed decode gets 2, not 7.
		coder.EncodeInt(7, "$0");
		coder.EncodeObject(2);
		// EncodeDataObject and DecodeDataObject give back the same NSData instance.
		coder.EncodeDataObject(data);
		// A conditional encode is kept only when the object was also encoded unconditionally. The
		// data was, through EncodeDataObject, but "alone" never was, so "dropped" stays absent.
		coder.EncodeConditionalObject(data, "kept");
		coder.EncodeConditionalObject("alone", "dropped");
		Assert.Equal("first", coder.DecodeObject());
		Assert.Equal(2L, coder.DecodeObject());
		Assert.Same(data, coder.DecodeDataObject());
		Assert.Equal(7, coder.DecodeInt("$0"));
		Assert.Same(data, coder.DecodeObject("kept"));
		Assert.False(coder.ContainsValue("dropped"));
		Assert.Null(coder.DecodeObject("dropped"));
	}

	/// <summary>
	/// Logs each archiver callback, with a prefix when the call comes from an archiver other than
	/// expected. WillEncodeObject swaps the string "secret" for "hidden" and passes anything else
	/// through.
	/// </summary>
	class Recorder : NSKeyedArchiverDelegate
	{
		public readonly List<string> seen = new List<string>();
		public NSKeyedArchiver expected;
		string Who(NSKeyedArchiver a) => a == expected ? "" : "other archiver ";
		public override object WillEncodeObject(NSKeyedArchiver a, object o) { seen.Add(Who(a) + "will " + o); return "secret".Equals(o) ? "hidden" : o; }
		public override void WillReplaceObject(NSKeyedArchiver a, object o, object n) { seen.Add(Who(a) + "replace " + o + " " + n); }
		public override void DidEncodeObject(NSKeyedArchiver a, object o) { seen.Add(Who(a) + "did " + o); }
		public override void WillFinish(NSKeyedArchiver a) { seen.Add(Who(a) + "willFinish"); }
		public override void DidFinish(NSKeyedArchiver a) { seen.Add(Who(a) + "didFinish"); }
	}

	/// <summary>
	/// Overrides only DidEncodeObject, which leaves the other callbacks at their defaults.
	/// </summary>
	class OnlyDidEncode : NSKeyedArchiverDelegate
	{
		public readonly List<object> seen = new List<object>();
		public override void DidEncodeObject(NSKeyedArchiver a, object o) { seen.Add(o); }
	}

	[Fact]
	public void ArchiverDelegateReplacesAndHearsEachStep()
	{
		var archiver = new NSKeyedArchiver();
		var recorder = new Recorder { expected = archiver };
		archiver.SetDelegate(recorder);
		Assert.Same(recorder, archiver.Delegate());
		// The swap is reported through WillReplaceObject, and DidEncodeObject then sees the
		// replacement. EncodeInt makes no callback, since the log holds only object entries.
		archiver.EncodeObject("secret", "a");
		archiver.EncodeObject("plain", "b");
		archiver.EncodeInt(1, "n");
		archiver.FinishEncoding();
		Assert.Equal(new[] { "will secret", "replace secret hidden", "did hidden", "will plain", "did plain", "willFinish", "didFinish" }, recorder.seen);

		var only = new OnlyDidEncode();
		// After FinishEncoding the same archiver still takes a new delegate and a further encode,
		// and the new delegate hears only its own object.
		archiver.SetDelegate(only);
		archiver.EncodeObject("plain", "c");
		archiver.FinishEncoding();
		Assert.Equal(new object[] { "plain" }, only.seen);
		// The output format stays binary: SetOutput with OpenStep leaves it unchanged.
		Assert.Equal(NSPropertyListFormat.Binary_v1_0, archiver.Output());
		archiver.SetOutput(NSPropertyListFormat.OpenStep);
		Assert.Equal(NSPropertyListFormat.Binary_v1_0, archiver.Output());
	}

	/// <summary>
	/// Answers "hidden" for a decoded "secret" and null for anything else.
	/// </summary>
	class Replacer : NSKeyedUnarchiverDelegate
	{
		public readonly List<string> seen = new List<string>();
		public NSKeyedUnarchiver expected;
		string Who(NSKeyedUnarchiver u) => u == expected ? "" : "other unarchiver ";
		public override object DidDecodeObject(NSKeyedUnarchiver u, object o) { seen.Add(Who(u) + "did " + o); return "secret".Equals(o) ? "hidden" : null; }
		public override void WillReplaceObject(NSKeyedUnarchiver u, object o, object n) { seen.Add(Who(u) + "replace " + o + " " + n); }
		public override void WillFinish(NSKeyedUnarchiver u) { seen.Add(Who(u) + "willFinish"); }
		public override void DidFinish(NSKeyedUnarchiver u) { seen.Add(Who(u) + "didFinish"); }
	}

	[Fact]
	public void UnarchiverDelegateReplacesDecodedObjects()
	{
		var unarchiver = Root("secret");
		var replacer = new Replacer { expected = unarchiver };
		unarchiver.SetDelegate(replacer);
		Assert.Same(replacer, unarchiver.Delegate());
		Assert.Equal("hidden", unarchiver.DecodeObject("root"));
		// Decoding the string as an int gives 0 and makes no delegate call, as the log below
		// shows.
		Assert.Equal(0, unarchiver.DecodeInt("root"));
		var plain = Root("plain");
		// The same delegate serves a second unarchiver, so its entries carry the "other
		// unarchiver" prefix.
		plain.SetDelegate(replacer);
		Assert.Equal("plain", plain.DecodeObject("root"));  // a nil answer keeps the decoded object
		// FinishDecoding sends WillFinish and then DidFinish.
		unarchiver.FinishDecoding();
		Assert.Equal(new[] { "did secret", "replace secret hidden", "other unarchiver did plain", "willFinish", "didFinish" }, replacer.seen);
	}
}
