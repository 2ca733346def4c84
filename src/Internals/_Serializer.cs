/*
 * Converts values to and from the JSON text exchanged with native code. _Serialize runs a value
 * through _ToToken, which tags geometry, NSDate and NSData shapes with a _type field, sends
 * wrappers as a _uuid/_class reference and recurses into dictionaries and lists. _Deserialize
 * parses text into tokens, and _FromToken rebuilds them: scalars become bool, long, double or
 * string, arrays become object[], and objects go to _FromObject, which resolves references through
 * _ObjectCache or rebuilds a tagged struct, else gives a Dictionary<object, object>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELREVIK.iOS.Native.Foundation;
using CGPointJson = TELREVIK.Utils.Json.Vector2;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Turns managed values into the JSON text that crosses to native code, and back.
	/// </summary>
	public static class _Serializer
	{
		/// <summary>
		/// NSDate travels as seconds since this UTC instant, e.g. 1970-01-02 00:00 UTC is sent as
		/// 86400.
		/// </summary>
		private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static string _Serialize(object value)
		{
			return _ToToken(value).ToString(Formatting.None);
		}

		/// <summary>
		/// A string is parsed; null or "" gives null; anything else is already parsed and is
		/// returned as it is.
		/// </summary>
		public static object _Deserialize(object value)
		{
			string text = value as string;
			if (value == null || text == "") {
				return null;
			}
			if (text == null) {
				return value;
			}
			// DateParseHandling.None keeps date-like strings as strings, so a DateTime only comes
			// back from an NSDate-tagged object.
			using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None }) {
				return _FromToken(JToken.ReadFrom(reader));
			}
		}

		private static JToken _ToToken(object value)
		{
			if (value == null) {
				return JValue.CreateNull();
			}
			// Tested before IList, because byte[] is an IList and would otherwise go out as an
			// array of numbers.
			if (value is byte[]) {
				return new JObject { { "_type", "NSData" }, { "base64", Convert.ToBase64String((byte[])value) } };
			}
			// A wrapper goes out by reference only: its uuid and class name, none of its state.
			if (value is _IosBaseClass) {
				var obj = (_IosBaseClass)value;
				return new JObject { { "_uuid", obj.Uuid }, { "_class", obj._className } };
			}
			if (value is UnityEngine.Vector2) {
				var point = (UnityEngine.Vector2)value;
				var tagged = JObject.FromObject(new CGPointJson { x = point.x, y = point.y });
				tagged.AddFirst(new JProperty("_type", "CGPoint"));
				return tagged;
			}
			if (value is TELREVIK.Utils.Size) {
				var size = (TELREVIK.Utils.Size)value;
				return new JObject { { "_type", "CGSize" }, { "width", size.width }, { "height", size.height } };
			}
			if (value is UnityEngine.Rect) {
				var rect = (UnityEngine.Rect)value;
				return new JObject { { "_type", "CGRect" }, { "x", rect.x }, { "y", rect.y }, { "width", rect.width }, { "height", rect.height } };
			}
			if (value is UnityEngine.Matrix4x4) {
				var m = (UnityEngine.Matrix4x4)value;
				// Only the six affine entries are sent: a=m00, b=m10, c=m01, d=m11, tx=m03,
				// ty=m13; _FromObject starts from identity for the rest.
				return new JObject { { "_type", "CGAffineTransform" }, { "a", m.m00 }, { "b", m.m10 }, { "c", m.m01 }, { "d", m.m11 }, { "tx", m.m03 }, { "ty", m.m13 } };
			}
			if (value is DateTime) {
				// Converted to UTC first, so a Local value is shifted before subtracting the
				// epoch; Unspecified is treated as local by ToUniversalTime.
				return new JObject { { "_type", "NSDate" }, { "time", (((DateTime)value).ToUniversalTime() - _epoch).TotalSeconds } };
			}
			if (value is Enum) {
				return new JValue(Convert.ToInt64(value));
			}
			if (value is IDictionary) {
				var result = new JObject();
				foreach (DictionaryEntry entry in (IDictionary)value) {
					result[entry.Key.ToString()] = _ToToken(entry.Value);
				}
				return result;
			}
			if (value is IList) {
				return new JArray(((IList)value).Cast<object>().Select(_ToToken));
			}
			return JToken.FromObject(value);
		}

		private static object _FromToken(JToken token)
		{
			// Every integer comes back as long and every float as double, so a sent 1 reads back
			// as 1L.
			switch (token.Type) {
			case JTokenType.Null:
			case JTokenType.Undefined:
				return null;
			case JTokenType.Boolean:
				return token.Value<bool>();
			case JTokenType.Integer:
				return token.Value<long>();
			case JTokenType.Float:
				return token.Value<double>();
			case JTokenType.Array:
				return token.Select(_FromToken).ToArray();
			case JTokenType.Object:
				return _FromObject((JObject)token);
			default:
				return token.Value<string>();
			}
		}

		private static object _FromObject(JObject obj)
		{
			// _uuid wins over _type, and a plain dictionary whose keys match one of these tags
			// comes back as that value, not a dictionary.
			var uuid = obj["_uuid"];
			if (uuid != null) {
				return _ObjectCache._Create(_WrapperType((string)obj["_class"]), (string)uuid);
			}
			switch ((string)obj["_type"]) {
			case "CGPoint":
				var point = obj.ToObject<CGPointJson>();
				return new UnityEngine.Vector2(point.x, point.y);
			case "CGSize":
				return new TELREVIK.Utils.Size { width = (float)obj["width"], height = (float)obj["height"] };
			case "CGRect":
				return new UnityEngine.Rect((float)obj["x"], (float)obj["y"], (float)obj["width"], (float)obj["height"]);
			case "CGAffineTransform":
				var m = UnityEngine.Matrix4x4.identity;
				m.m00 = (float)obj["a"]; m.m10 = (float)obj["b"]; m.m01 = (float)obj["c"];
				m.m11 = (float)obj["d"]; m.m03 = (float)obj["tx"]; m.m13 = (float)obj["ty"];
				return m;
			case "NSDate":
				return _epoch.AddSeconds((double)obj["time"]);
			case "NSData":
				return Convert.FromBase64String((string)obj["base64"]);
			}
			var result = new Dictionary<object, object>();
			foreach (var property in obj.Properties()) {
				result[property.Name] = _FromToken(property.Value);
			}
			return result;
		}

		/// <summary>
		/// The wrapper class named by a native object's class, NSObject when none has that name.
		/// </summary>
		private static Type _WrapperType(string className)
		{
			// Matches on the simple type name only, taking the first wrapper type in this assembly
			// with that name.
			var type = typeof(_Serializer).Assembly.GetTypes().FirstOrDefault(t => t.Name == className && typeof(_IosBaseClass).IsAssignableFrom(t));
			return type ?? typeof(NSObject);
		}
	}
}
