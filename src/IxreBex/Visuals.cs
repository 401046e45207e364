/*
 * A list of IVisual children under one parent that combines their bounds and lays them out
 * horizontally, with visuals flagged ArrangeOnChart placed apart from the rest.
 */
using System.Collections.Generic;
using System.Linq;
using SharpDX;

namespace IxreBex
{
	public class Visuals : List<IVisual>
	{
		public IVisual Parent;
		
		public Visuals(IVisual parent) { Parent = parent;  }

		public RectangleF GetBounds()
		{
			// Starts from a default RectangleF, so an empty list returns that default.
			return this.Aggregate(new RectangleF(), delegate(RectangleF current, IVisual visual) { return RectangleF.Union(current, visual.Bounds); });				
		}
		
		public float GetRequiredMargin() { return this.Max(v => v.Indicator.Tick) + this.Max(v => v.Indicator.Tick);  }
		
		public float ArrangeOnChartMargin(float left)
		{
			foreach (IVisual visual in this.Where(delegate(IVisual v) { return v.Indicator.ArrangeOnChart; }))
				visual.X = (left += visual.Width);

			return 0;
		}
		
		/// <summary>
		/// Passes the left offset through each non-ArrangeOnChart visual in list order; each
		/// Arrange call returns the left for the next.
		/// </summary>
		public float Arrange(float left, float desiredContainer) { return this.Where(delegate(IVisual visual) { return !visual.Indicator.ArrangeOnChart; }).Aggregate(left, delegate(float current, IVisual visual) { return visual.Arrange(current, desiredContainer); }); }
		public void Draw(NinjaTrader.Gui.Chart.ChartControl chartControl, NinjaTrader.Gui.Chart.ChartScale chartScale, object dc) { foreach (IVisual visual in this) visual.Draw(chartControl, chartScale, dc);	}
	}
}
