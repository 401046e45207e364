/*
 * Base drawable element tied to an IxreBex indicator, reading the visible price range and margin
 * from it. Draw does nothing and HitTest accepts every point until a subclass overrides them.
 */
using System.Windows.Media;
using SharpDX;
using SharpDX.Direct2D1;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Cbi;

namespace IxreBex
{
	public class Visual
	{
		protected IxreBex indicator;
		RectangleF bounds;
		public IxreBex Indicator { get { return indicator; } }
		public RectangleF Bounds { get{ return bounds;} set{ bounds = value;} }
		public float X {get; set; }
		public float Width{ get; set; }
		public double VisibleHi { get { return indicator.vHi;} }
		public double VisibleLo { get { return indicator.vLo;} }
		/// <summary>
		/// Visible high pulled in by the margin: vHi 100, VerticalMargin 2 and TickSize 0.25 give
		/// 99.5.
		/// </summary>
		public double VisibleMarginHi { get { return indicator.vHi-indicator.VerticalMargin*indicator.TickSize; } }
		public double VisibleMarginLo { get { return indicator.vLo+indicator.VerticalMargin*indicator.TickSize; } }
		public float VerticalMarginTicks { get { return indicator.VerticalMargin;}}
		

		public Visual(IxreBex indicator)
		{
			this.indicator = indicator;
		}

		public virtual void Draw(ChartControl chartControl, ChartScale chartScale, object dc)
		{
			
		}

		/// <summary>
		/// By default any point counts as a hit.
		/// </summary>
		public virtual bool HitTest(SharpDX.Point pt) { return true; }
	}
}
