// Stand-in for the host platform (NinjaTrader 8), not the host itself: only the members that the
// indicator's files, its start and the example call.
using System.Windows;
using System.Windows.Controls;

namespace NinjaTrader.Gui.Chart
{
	/// <summary>A chart panel's place in the chart control, in pixels.</summary>
	public class ChartPanel
	{
		public int X { get; set; }
		public int Y { get; set; }
		public int W { get; set; }
		public int H { get; set; }
	}

	/// <summary>The price axis of a panel: maps prices between MinValue and MaxValue to its pixels.</summary>
	public class ChartScale
	{
		public ChartPanel ChartPanel { get; set; }
		public double MaxValue { get; set; }
		public double MinValue { get; set; }

		/// <summary>MaxValue lies on the panel's top edge and MinValue on its bottom edge.</summary>
		public float GetYByValue(double value)
		{
			return ChartPanel.Y + (float)((MaxValue - value) / (MaxValue - MinValue) * ChartPanel.H);
		}
	}

	/// <summary>The bars on a chart panel and the range of them that is in view.</summary>
	public class ChartBars
	{
		public ChartPanel ChartPanel { get; set; }
		public int FromIndex { get; set; }
		public int ToIndex { get; set; }
	}

	/// <summary>
	/// The control that holds the chart panels, in its window. The host raises MouseDown with the
	/// chart's drawing surface as the event's source.
	/// </summary>
	public class ChartControl
	{
		public float CursorSizeY { get; set; }
		public Chart OwnerChart { get; set; }
		public event System.Windows.Input.MouseButtonEventHandler MouseDown;
	}

	/// <summary>The chart window with its toolbar.</summary>
	public class Chart : Window
	{
		public ToolBar MainToolBar { get; } = new ToolBar();
	}
}
