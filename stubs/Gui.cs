// Stand-in for the host platform (NinjaTrader 8), not the host itself: only the members that the
// indicator's files, its start and the example call.
using System.Windows.Media;
using SharpDX.Direct2D1;

namespace NinjaTrader.Gui
{
	/// <summary>A line setting: its brush and width.</summary>
	public class Stroke
	{
		public Stroke()
		{
		}

		public Stroke(System.Windows.Media.Brush brush, float width)
		{
			Brush = brush;
			Width = width;
		}

		public System.Windows.Media.Brush Brush { get; set; }
		public float Width { get; set; }
	}

	/// <summary>Turns a brush into text and back, for the saved settings.</summary>
	public static class Serialize
	{
		public static string BrushToString(System.Windows.Media.Brush brush)
		{
			return brush == null ? null : new BrushConverter().ConvertToInvariantString(brush);
		}

		public static System.Windows.Media.Brush StringToBrush(string text)
		{
			return string.IsNullOrEmpty(text) ? null : (System.Windows.Media.Brush)new BrushConverter().ConvertFromInvariantString(text);
		}
	}

	public static class DxExtensions
	{
		/// <summary>Makes a Direct2D brush of the media brush's colour on the given render target.</summary>
		public static SharpDX.Direct2D1.Brush ToDxBrush(this System.Windows.Media.Brush brush, RenderTarget renderTarget)
		{
			Color color = ((System.Windows.Media.SolidColorBrush)brush).Color;
			return new SharpDX.Direct2D1.SolidColorBrush(renderTarget, new SharpDX.Color(color.R, color.G, color.B, color.A))
			{
				Opacity = (float)brush.Opacity
			};
		}
	}
}

namespace NinjaTrader.Gui.SuperDom
{
	/// <summary>Holds the namespace that the indicator's files import; nothing in it is called.</summary>
	public static class SuperDomNamespace
	{
	}
}
