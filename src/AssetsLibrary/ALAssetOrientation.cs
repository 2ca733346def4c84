/*
 * Orientation values of a library asset: four turns and their mirrored forms.
 */
namespace TELREVIK.iOS.Native.AssetsLibrary
{
	public enum ALAssetOrientation
	{
		Up = 0,
		Down = 1,
		Left = 2,
		Right = 3,
		UpMirrored = 4,
		DownMirrored = 5,
		LeftMirrored = 6,
		RightMirrored = 7,
	}
}
