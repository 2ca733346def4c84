/*
 * Block enumeration options, combined as bit flags: concurrent, reversed, or both.
 */
namespace TELREVIK.iOS.Native.Foundation
{
	[System.Flags]
	public enum NSEnumerationOptions : uint
	{
		Concurrent = 1,
		Reverse = 2,
	}
}
