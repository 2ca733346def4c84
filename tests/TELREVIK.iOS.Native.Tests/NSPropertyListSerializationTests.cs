/*
 * Tests property list serialization. A mixed dictionary is written as XML and as binary and parsed
 * back, the validity check is run for each format, and keyed archives and other bytes are parsed
 * to tell them apart. Every parse goes through one helper that passes the XML format, options 0
 * and no error object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;
using Xunit;

public class NSPropertyListSerializationTests
{
	/// <summary>
	/// The same helper parses binary data too, which the round-trip loop depends on.
	/// </summary>
	static object Parse(NSData data) => NSPropertyListSerialization.PropertyList(data, 0, NSPropertyListFormat.XML_v1_0, null);

	[Fact]
	public void ListBecomesXmlAndBinaryDataThatParsesBack()
	{
		var list = new Dictionary<object, object> {
			{ "name", "player" }, { "score", -12 }, { "ratio", 0.5 }, { "on", true },
			{ "items", new object[] { "a", 1 } }, { "blob", new byte[] { 0, 255 } }, { "when", DateTime.UtcNow },
		};
		// The date entry is written but not compared after parsing.
		var xml = NSPropertyListSerialization.Data(list, NSPropertyListFormat.XML_v1_0, 0, null);
		var binary = NSPropertyListSerialization.Data(list, NSPropertyListFormat.Binary_v1_0, 0, null);
		// The parsed list is the list itself: it can be written again.
		var copy = NSPropertyListSerialization.Data(Parse(xml), NSPropertyListFormat.Binary_v1_0, 0, null);
		foreach (var data in new[] { xml, binary, copy }) {
			var parsed = (Dictionary<object, object>)Parse(data);
			// Ints come back as long in all three encodings: -12 as -12L and the nested 1 as 1L.
			Assert.Equal(new object[] { "player", -12L, 0.5, true, new object[] { "a", 1L } }, new[] { parsed["name"], parsed["score"], parsed["ratio"], parsed["on"], parsed["items"] });
			Assert.IsType<NSData>(parsed["blob"]);
		}
	}

	[Fact]
	public void EachFormatHasItsOwnRules()
	{
		// strings holds only strings, a dictionary and data, which OpenStep accepts; numbers holds
		// an int, which OpenStep refuses.
		var strings = new object[] { "a", new Dictionary<object, object> { { "k", new byte[] { 1 } } } };
		var numbers = new object[] { "a", 1 };
		Assert.True(NSPropertyListSerialization.PropertyList(strings, NSPropertyListFormat.OpenStep));
		Assert.True(NSPropertyListSerialization.PropertyList(numbers, NSPropertyListFormat.XML_v1_0));
		Assert.False(NSPropertyListSerialization.PropertyList(numbers, NSPropertyListFormat.OpenStep));
		// OpenStep refuses dates as well.
		Assert.False(NSPropertyListSerialization.PropertyList(new object[] { DateTime.UtcNow }, NSPropertyListFormat.OpenStep));
		// Data gives null for OpenStep even on a list that is valid in that format.
		Assert.Null(NSPropertyListSerialization.Data(strings, NSPropertyListFormat.OpenStep, 0, null));

		// A Vector2, a null element, a null list and an NSURL value are each invalid in binary and
		// give null when written as XML.
		foreach (var bad in new object[] { new object[] { new Vector2(1, 2) }, new object[] { "a", null }, null, new Dictionary<object, object> { { "url", new NSURL() } } }) {
			Assert.False(NSPropertyListSerialization.PropertyList(bad, NSPropertyListFormat.Binary_v1_0));
			Assert.Null(NSPropertyListSerialization.Data(bad, NSPropertyListFormat.XML_v1_0, 0, null));
		}
	}

	[Fact]
	public void ArchivesAreBinaryPlistsAndOtherBytesAreNone()
	{
		// A keyed archive parses as a property list.
		Assert.NotNull(Parse(NSKeyedArchiver.ArchivedData(new object[] { "x" })));
		// Text that starts like XML but is no valid plist parses to null, and so does null input.
		NSUserDefaults.StandardUserDefaults().SetObject(Encoding.UTF8.GetBytes("<plist>not really</plist> nor binary"), "junk");
		Assert.Null(Parse(NSUserDefaults.StandardUserDefaults().Data("junk")));
		Assert.Null(Parse(null));
	}
}
