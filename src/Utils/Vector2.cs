namespace TELREVIK.Utils.Json
{
	/// <summary>
	/// The JSON shape of a CGPoint.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;
	}
}
