/*
 * Tests the core bridge: class lookup by selector, the serializer's round trip for every tagged
 * wire form and for nested collections, and _ObjectCache handing back existing wrappers.
 */
using System;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Utils;
using UnityEngine;
using Xunit;

public class CoreTests
{
	/// <summary>
	/// Serializes to JSON text and parses it back, exercising both directions together.
	/// </summary>
	static object RoundTrip(object value) => _Serializer._Deserialize(_Serializer._Serialize(value));

	[Fact]
	public void ClassesAreKnownBySelector()
	{
		Assert.True(NSUserDefaults.ClassExists);
		Assert.False(NSUserDefaults.InstancesRespondToSelector("madeUpSelector:"));
	}

	[Fact]
	public void SerializerRoundTripsEachWireForm()
	{
		Assert.Equal(new Vector2(1.5f, -2), RoundTrip(new Vector2(1.5f, -2)));
		Assert.Equal(new Size { width = 3, height = 4.25f }, RoundTrip(new Size { width = 3, height = 4.25f }));
		Assert.Equal(new Rect(1, 2, 3, 4), RoundTrip(new Rect(1, 2, 3, 4)));
		var transform = Matrix4x4.identity;
		transform.m00 = 2; transform.m10 = 0.5f; transform.m01 = -1; transform.m11 = 3; transform.m03 = 10; transform.m13 = 20;
		Assert.Equal(transform, RoundTrip(transform));
		var date = new DateTime(2026, 12, 13, 10, 30, 15, DateTimeKind.Utc);
		Assert.Equal(date, RoundTrip(date));
		Assert.Equal(new byte[] { 0, 1, 255 }, RoundTrip(new byte[] { 0, 1, 255 }));
		var nested = (Dictionary<object, object>)RoundTrip(new Dictionary<object, object> {
			{ "list", new List<object> { 1, 2.5, "three", true, null, new object[] { "inner" } } },
			{ "dict", new Dictionary<string, int> { { "n", 7 } } },
		});
		// Integers come back as long and lists as object[], so 1 returns as 1L.
		Assert.Equal(new object[] { 1L, 2.5, "three", true, null, new object[] { "inner" } }, nested["list"]);
		Assert.Equal(7L, ((Dictionary<object, object>)nested["dict"])["n"]);
		Assert.Null(_Serializer._Deserialize(""));
		Assert.Null(_Serializer._Deserialize(null));
	}

	[Fact]
	public void WrapperReferencesComeBackAsTheSameWrapper()
	{
		var url = new NSURL();
		Assert.Same(url, RoundTrip(url));
		// The cached NSURL is returned for type NSObject because it is an instance of it.
		Assert.Same(url, _ObjectCache._Create(typeof(NSObject), url.Uuid));
		Assert.Null(_ObjectCache._Create(typeof(NSURL), ""));
		var unknown = new NSObject();
		// The cached wrapper is not an NSData, so a new NSData is built through the (helper, uuid)
		// constructor.
		Assert.IsType<NSData>(_ObjectCache._Create(typeof(NSData), unknown.Uuid));
	}
}
