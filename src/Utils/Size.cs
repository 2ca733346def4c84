namespace TELREVIK.Utils
{
	/// <summary>
	/// Carries a CGSize.
	/// </summary>
	public struct Size
	{
		public float width;
		public float height;
	}
}
