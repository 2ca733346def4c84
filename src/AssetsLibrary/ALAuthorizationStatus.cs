/*
 * Whether the app may reach the photo library, from undecided to authorized.
 */
namespace TELREVIK.iOS.Native.AssetsLibrary
{
	public enum ALAuthorizationStatus
	{
		NotDetermined = 0,
		Restricted = 1,
		Denied = 2,
		Authorized = 3,
	}
}
