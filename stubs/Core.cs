// Stand-in for the host platform (NinjaTrader 8), not the host itself: only the members that the
// indicator's files, its start and the example call.
using SharpDX.DirectWrite;

namespace NinjaTrader.Core
{
	public static class Globals
	{
		private static Factory directWriteFactory;

		/// <summary>The shared DirectWrite factory, made on first use (DirectWrite runs on Windows only).</summary>
		public static Factory DirectWriteFactory
		{
			get { return directWriteFactory ?? (directWriteFactory = new Factory()); }
		}
	}
}

namespace NinjaTrader.Core.FloatingPoint
{
	/// <summary>Holds the namespace that the indicator's files import; nothing in it is called.</summary>
	public static class FloatingPointExtensions
	{
	}
}
