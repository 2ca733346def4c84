/*
 * Property list encodings: OpenStep text, XML version 1.0 and binary version 1.0.
 */
namespace TELREVIK.iOS.Native.Foundation
{
	public enum NSPropertyListFormat
	{
		OpenStep = 1,
		XML_v1_0 = 100,
		Binary_v1_0 = 200,
	}
}
