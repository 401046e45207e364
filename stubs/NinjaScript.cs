// Stand-in for the host platform (NinjaTrader 8), not the host itself: only the members that the
// indicator's files, its start and the example call.
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using SharpDX.Direct2D1;

namespace NinjaTrader.NinjaScript
{
	/// <summary>The states through which the host walks a script.</summary>
	public enum State
	{
		SetDefaults,
		Configure,
		DataLoaded,
		Historical,
		Realtime,
		Terminated
	}
}

namespace NinjaTrader.NinjaScript.BarsTypes
{
	/// <summary>Holds the namespace that the indicator's files import; nothing in it is called.</summary>
	public static class BarsTypesNamespace
	{
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>Holds the namespace that the indicator's files import; nothing in it is called.</summary>
	public static class IndicatorsNamespace
	{
	}
}

namespace NinjaTrader.Gui.NinjaScript
{
	/// <summary>
	/// The base of a drawing indicator. The host fills the chart, the instrument and the bar index,
	/// and delivers each state change, market event and render through the public calls below.
	/// </summary>
	public abstract class IndicatorRenderBase
	{
		private RenderTarget renderTarget;

		public string Name { get; set; }
		public string Description { get; set; }
		public State State { get; private set; }
		public int CurrentBar { get; set; }
		public Instrument Instrument { get; set; }
		public double TickSize { get { return Instrument.TickSize; } }
		public ChartControl ChartControl { get; set; }
		public ChartPanel ChartPanel { get; set; }
		public ChartBars ChartBars { get; set; }

		/// <summary>The host's Direct2D target; a new one is announced through OnRenderTargetChanged.</summary>
		public RenderTarget RenderTarget
		{
			get { return renderTarget; }
			set
			{
				renderTarget = value;
				OnRenderTargetChanged();
			}
		}

		public void SetState(State state)
		{
			State = state;
			OnStateChange();
		}

		public void DeliverMarketData(MarketDataEventArgs e)
		{
			OnMarketData(e);
		}

		public void DeliverMarketDepth(MarketDepthEventArgs e)
		{
			OnMarketDepth(e);
		}

		public void DeliverRender(ChartControl chartControl, ChartScale chartScale)
		{
			OnRender(chartControl, chartScale);
		}

		/// <summary>Writes to the host's output window (here, standard output).</summary>
		public void Print(object value)
		{
			System.Console.WriteLine(value);
		}

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnMarketData(MarketDataEventArgs e)
		{
		}

		protected virtual void OnMarketDepth(MarketDepthEventArgs e)
		{
		}

		protected virtual void OnRender(ChartControl chartControl, ChartScale chartScale)
		{
		}

		public virtual void OnRenderTargetChanged()
		{
		}
	}
}
