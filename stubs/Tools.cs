// Stand-in for the host platform (NinjaTrader 8), not the host itself: only the members that the
// indicator's files, its start and the example call.
namespace NinjaTrader.Gui.Tools
{
	/// <summary>A font setting: its family name and size in points.</summary>
	public class SimpleFont
	{
		public SimpleFont()
		{
		}

		public SimpleFont(string family, float size)
		{
			Family = family;
			Size = size;
		}

		public string Family { get; set; }
		public float Size { get; set; }
	}

	public enum StringAlignment
	{
		Near,
		Center,
		Far
	}
}
