/*
 * Runs the indicator's lifecycle, market data and render events, and holds the Direct2D brushes
 * and the best bid and ask those events update. OnStateChange sets defaults, builds the delta
 * bars, footprint, order book, columns, visuals and ladder filters once data is loaded, hooks a
 * toolbar button and mouse handler onto a chart when one exists, and undoes all of this on
 * termination. OnMarketData keeps the best bid and ask and sorts each trade to a side against
 * them. It feeds each trade to the delta bars, the footprint, a running COT delta and, if enabled,
 * two numeric volume profile columns. Each render builds per-frame maxima and text formats, lays
 * out the visuals at the right edge of the panel, draws them and then the delta bars, and disposes
 * the formats. A change of render target drops the Direct2D brushes and remakes the ones set here
 * from their media brushes.
 */
#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using IxreBex.UI;
using TradeLib;
#endregion

namespace IxreBex
{
	public partial class IxreBex : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase, INotifyPropertyChanged
	{
		#region Brushes / DX backings

		/// <summary>
		/// Direct2D brushes are device resources bound to one render target, so they are kept out
		/// of the property grid and out of XML saving. Those this file assigns are made in
		/// OnRenderTargetChanged. The private setter lets only this class replace them.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush Stat_AskPercentBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush Stat_BidPercentBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush Stat_BidPercentBoxBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush Stat_AskPercentBoxBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush Stat_BarVolumeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush Stat_BarVolumeBoxBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush Stat_BarPositiveDeltaBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush Stat_BarNegativeDeltaBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush AskBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush BidBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush AskVolumeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush BidVolumeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush LadderBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush VolumeTextBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush POCStartBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush VAStartBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush VABackgroundBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush POCBoxBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush BidAbsorptionBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush AskAbsorptionBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush BidImbalanceBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush AskImbalanceBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush SRZonesBidImbalanceBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush SRZonesAskImbalanceBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush TapeSnapshotBidVolumeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush TapeSnapshotAskVolumeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush TapeSnapshotBestBidBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush TapeSnapshotBestAskBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush DeltaImbalanceNegativeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush DeltaImbalancePositiveBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush CumulativeDeltaImbalanceNegativeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush CumulativeDeltaImbalancePositiveBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush LevelIIImbalanceBidBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush LevelIIImbalanceAskBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush LevelIILadderBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush LevelIIBidVolumeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush LevelIIAskVolumeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush UpBarMarkBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush DownBarMarkBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush UnfinishedAuctionUpBackBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush UnfinishedAuctionUpBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush UnfinishedAuctionDownBackBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush UnfinishedAuctionDownBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush ChartTextBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush SRZonesSupportBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush SRZonesResistanceBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush PB0ASBackBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush PB0ASBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush PB0BSBackBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush PB0BSBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush NB0ASBackBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush NB0ASBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush NB0BSBackBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush NB0BSBorderBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush COTPositiveBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush COTNegativeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush COTValuesNegativeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush COTValuesPositiveBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush VolumeBarsNegativeBrushDx { get; private set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush VolumeBarsPositiveBrushDx { get; private set; }

		/// <summary>
		/// The gradient brushes have a protected setter, so a derived class may also assign them.
		/// The two delta bar brushes are built from a gradient stop collection made on the same
		/// target.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush DeltaBarPositiveBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush DeltaBarNegativeBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush TapeSnapshotAddedVolumeBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush TapeAskBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush TapeBidBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush UpBarMarkBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush DownBarMarkBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush DeltaBarSellSignalBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.LinearGradientBrush DeltaBarBuySignalBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush OFAUpCandleBodyBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush OFADownCandleBodyBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush OFADojiCandleBodyBrushDx { get; protected set; }

		#endregion

		#region Properties

		/// <summary>
		/// The set of columns drawn at the right edge of the chart panel. It is made in Initialize,
		/// and the numeric VP columns are added to it there when enabled.
		/// </summary>
		[Browsable(false), XmlIgnore]
        public Visuals Visuals { get; private set; }

		/// <summary>
		/// The ladder filters that the filters window edits; they apply to the numeric VP columns.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public ALLEVEXLadderObject LadderFilters { get; private set; }

		/// <summary>
		/// The buy and sell numeric VP columns are only created when
		/// ShowAdvancedTapeSnapshotNumericVP is on at DataLoaded. Code here tests only numericVPBuy
		/// for null and then uses numericVPSell too, so the two must be set or left null together.
		/// </summary>
		private NumericColumn numericVPBuy;
		private NumericColumn numericVPSell;

		/// <summary>
		/// Set from the last bid update in OnMarketData. Until a bid arrives it keeps the double
		/// default of 0, which trade classification treats as no bid known.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public double BestBid { get { return bestBid; } }
		private double bestBid;

		/// <summary>
		/// Set from the last ask update. As with the bid, a value of 0 makes trade classification
		/// skip the ask test.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public double BestAsk { get { return bestAsk; } }
		private double bestAsk;
		#endregion

		[Browsable(false)]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The caller's member name fills propertyName when no argument is given. The handler is
		/// copied to a local first, so a listener that unsubscribes between the null test and the
		/// call cannot cause a null call.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

        /// <summary>
        /// Relays a ladder filters property change as a change of this indicator with the same
        /// property name. Initialize stores it in PropertyChangedHandler and subscribes it to
        /// LadderFilters, and Terminated removes that same delegate.
        /// </summary>
        public void PropertyChangedEventHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(e.PropertyName);
        }

        #region OnRender
        #region events

        /// <summary>
        /// Each platform state gets its own step. SetDefaults fills the settings, DataLoaded builds
        /// the working parts, Historical attaches chart UI, and Terminated releases everything.
        /// Terminated tests each part for null because it can arrive for an instance that never
        /// reached DataLoaded or never had a chart.
        /// </summary>
        protected override void OnStateChange()
        {
            // These are the values a new instance starts with in the settings grid. Fonts are
            // plain SimpleFont values, while the WPF brush defaults are set in InitializeState.
            if (State == State.SetDefaults)
            {
                Name = "IxreBex";
                Description = "Order-flow volume ladder: delta bars, footprint, level II and numeric volume profile.";
                ImbalanceRatio = 3;
                ImbalanceFilter = 1;
                AbsorptionRatio = 3;
                AbsorptionDepth = 3;
                AbsorptionFilter = 1;
                DeltaBarsWidthPerc = 50;
                DeltaBarsHeight = 20;
                DeltaReversalA = 500;
                DeltaReversalB = 200;
                DeltaReversalC = 50;
                ShowCumulativeDelta = true;
                ShowDeltaImbalance = true;
                ShowCumulativeDeltaImbalance = true;
                ShowHeadings = true;
                TapeFilter = 1;
                SessionBarWidth = 120;
                IBDurationMin = 60;
                LevelIIDepth = 10;
                LevelIIWidth = 120;
                LevelIIImbalanceRatio = 3;
                AdvancedTapeSnapshotWidth = 120;
                AdvancedTapeSnapshotDepth = 10;
                AdvancedTapeSnapshotDeltaDepth = 10;
                ShowAdvancedTapeSnapshotNumericVPInterval = 5000;
                PriceLineWidth = 60;
                SRZonesConsecutiveLevels = 3;
                SRZonesMinimumTotalVolume = 1000;
                SRZonesOpacity = 50;
                SRZonesImbalanceRatio = 3;
                SRZonesImbalanceFilter = 1;
                Stat_BarsN = 10;
                COTWidthPercent = 50;
                COTHeightPx = 40;
                VolumeBarsWidthPercent = 50;
                VolumeBarsHeightPx = 40;
                RefreshInterval = 100;
                VerticalMargin = 2;
                ImbalanceFont = new SimpleFont("Arial", 11);
                AbsorptionFont = new SimpleFont("Arial", 11);
                SRZonesImbalanceFont = new SimpleFont("Arial", 11);
                DeltaBarFont = new SimpleFont("Arial", 11);
                CumulativeDeltaBarFont = new SimpleFont("Arial", 11);
                DeltaBarImbalanceFont = new SimpleFont("Arial", 11);
                CumulativeDeltaBarImbalanceFont = new SimpleFont("Arial", 11);
                TapeSnapshotFont = new SimpleFont("Arial", 11);
                LevelIIFont = new SimpleFont("Arial", 11);
                AdvancedTapeSnapshotFont = new SimpleFont("Arial", 11);
                PriceLineValueFont = new SimpleFont("Arial", 11);
                Stat_PercentFont = new SimpleFont("Arial", 10);
                Stat_BarVolumeFont = new SimpleFont("Arial", 10);
                Stat_BarDeltaAbsorptionFont = new SimpleFont("Arial", 10);
                COTValuesFont = new SimpleFont("Arial", 10);
                // The brush and stroke defaults are WPF objects, made in a member of their own.
                InitializeState();
            }
            else if (State == State.DataLoaded)
            {
                // Initialize reads settings such as LevelIIDepth, COTShowValues and
                // ShowAdvancedTapeSnapshotNumericVP only here. A changed value therefore takes
                // effect only when the indicator goes through DataLoaded again.
                ResetState();
                Initialize();
            }
            else if (State == State.Historical)
            {
                // ChartControl is null when the indicator runs without a chart. In that case no
                // toolbar button, mouse handler or numeric VP brushes are set up.
                if (ChartControl != null)
                    AttachToChart();
            }
            else if (State == State.Terminated)
            {
                // DetachFromChart also returns at once when no chart was attached.
                if (ChartControl != null)
                    DetachFromChart();
                // The same stored delegate that Initialize subscribed is removed, so the ladder
                // filters object no longer keeps a reference to this instance.
                if (LadderFilters != null)
                    LadderFilters.PropertyChanged -= PropertyChangedHandler;
                if (DeltaBars != null)
                    DeltaBars.Dispose();
                if (OrderBook != null)
                    OrderBook.Dispose();
                // Direct2D brushes are released before the caches are cleared.
                DisposeResources();
                ClearCaches();
            }
        }

        /// <summary>
        /// A bid or ask update moves the best bid or ask; a trade is taken as bought at the ask or
        /// sold at the bid and goes to the delta bars, the footprint and the numeric VP columns.
        /// </summary>
        protected override void OnMarketData(MarketDataEventArgs e)
        {
            // Runs on every market data event, quotes included, and first lets each numeric VP row
            // check its timer against the event time. The keys are copied to a list so the loop
            // does not run over the dictionary while CheckTimer works on its rows.
            if (numericVPBuy != null)
                foreach (NumericColumn column in new[] { numericVPBuy, numericVPSell })
                    foreach (double price in column.Rows.Keys.ToList())
                        column.CheckTimer(price, e.Time);
            // Quote updates only move the best prices. The trade side of later trades is judged
            // against these values.
            if (e.MarketDataType == MarketDataType.Bid)
                bestBid = e.Price;
            else if (e.MarketDataType == MarketDataType.Ask)
                bestAsk = e.Price;
            // Only a Last event is a trade; bid and ask updates stop here after updating the best
            // prices.
            if (e.MarketDataType != MarketDataType.Last)
                return;

            // Ask is tested before bid, and 0 counts as not yet known. With bid 100.00 and ask
            // 100.25, a trade at 100.25 is Ask and one at 100.00 is Bid. With no ask yet, bid
            // 100.00 and a trade at 100.25, neither test holds and the side is NA.
            TradeSide side = bestAsk > 0 && e.Price >= bestAsk ? TradeSide.Ask
                : bestBid > 0 && e.Price <= bestBid ? TradeSide.Bid : TradeSide.NA;
            // A new high or low starts the COT delta over.
            if (double.IsNaN(vHi) || e.Price > vHi)
            {
                // vHi and vLo start as NaN, so the first trade sets both and zeroes COTDelta. The
                // trade's own volume is added after these checks, so it counts in the new run.
                vHi = e.Price;
                COTDelta = 0;
            }
            if (double.IsNaN(vLo) || e.Price < vLo)
            {
                vLo = e.Price;
                // Say the low is 99.50 and a trade of 4 hits the bid at 99.25. COTDelta is reset
                // to 0, and the line below then makes it -4.
                COTDelta = 0;
            }
            // Both take the trade under the current bar index, NA trades included. The delta bars
            // get the whole event, while the footprint gets only the side and volume.
            DeltaBars.AddVolume(CurrentBar, side, e);
            FootprintBars.AddVolume(CurrentBar, side, e.Volume);
            // Net aggressive volume since the last new high or low: ask trades add, bid trades
            // subtract and NA adds 0. For example, 5 at the ask and then 3 at the bid give +2.
            COTDelta += side == TradeSide.Ask ? e.Volume : side == TradeSide.Bid ? -e.Volume : 0;

            if (numericVPBuy == null)
                return;
            // Both columns mark the last trade price. Only the traded side is flagged active, so
            // an NA trade leaves both inactive.
            numericVPBuy.TradePrice = numericVPSell.TradePrice = e.Price;
            numericVPBuy.IsActive = side == TradeSide.Ask;
            numericVPSell.IsActive = side == TradeSide.Bid;
            // Only a trade with a known side whose volume the ladder filters accept is added, as a
            // timed row at its price in the column for its side.
            if (side != TradeSide.NA && LadderFilters.Accepts(e.Volume))
                (side == TradeSide.Ask ? numericVPBuy : numericVPSell).AddValue(e.Price, new TimeRow { Value = (int)e.Volume, Time = e.Time });
        }

        protected override void OnMarketDepth(MarketDepthEventArgs e)
        {
            // Depth updates go straight to the order book, wrapped with a reference to that book.
            // No chart or state check is made first.
            OrderBook.OnMarketDepth(new PlatformOrderBookEventArgs(e, OrderBook));
        }

        protected override void OnRender(ChartControl chartControl, ChartScale chartScale)
        {
            OnRenderExceptionWrapper(chartControl, chartScale);
        }

        /// <summary>
        /// The render pass: the footprint maxima over the visible bars, the visuals and the delta
        /// bars. An error is logged rather than passed on to the host.
        /// </summary>
        protected void OnRenderExceptionWrapper(ChartControl chartControl, ChartScale chartScale)
        {
            RenderArgs args = null;
            try
            {
                // The pixel height of one tick depends on the current scale, so it is computed
                // again on every frame.
                Tick = Helper.GetRowHeight(chartScale, TickSize);
                // The session covers only the bars in view, from FromIndex to ToIndex. The
                // gradient maxima therefore follow what is on screen, and the colours rescale as
                // the chart scrolls or zooms.
                FootprintBarSession session = new FootprintBarSession(FootprintBars, ChartBars.FromIndex) { EndBarIdx = ChartBars.ToIndex };
                session.Refresh();
                // Every text format is created for this frame only. All of them are owned by args
                // and released in the finally block.
                args = new RenderArgs
                {
                    MaxGradientBidAskVol = session.MaxViewBidAskVol,
                    MaxGradientBidAskTotalVol = session.MaxViewBidAskTotalVol,
                    MaxGradientAbsDelta = session.MaxViewAbsDelta,
                    VolumeTextFormat = CreateTextFormat(Font, SharpDX.DirectWrite.FontWeight.Normal),
                    VolumeBoldTextFormat = CreateTextFormat(Font, SharpDX.DirectWrite.FontWeight.Bold),
                    ImbalanceVolumeTextFormat = CreateTextFormat(ImbalanceFont, SharpDX.DirectWrite.FontWeight.Normal),
                    SRZonesImbalanceVolumeTextFormat = CreateTextFormat(SRZonesImbalanceFont, SharpDX.DirectWrite.FontWeight.Normal),
                    AbsorptionVolumeTextFormat = CreateTextFormat(AbsorptionFont, SharpDX.DirectWrite.FontWeight.Normal),
                    Stat_PercentTextFormat = CreateTextFormat(Stat_PercentFont, SharpDX.DirectWrite.FontWeight.Normal),
                    Stat_BarVolumeTextFormat = CreateTextFormat(Stat_BarVolumeFont, SharpDX.DirectWrite.FontWeight.Normal),
                    Stat_BarDeltaAbsorptionTextFormat = CreateTextFormat(Stat_BarDeltaAbsorptionFont, SharpDX.DirectWrite.FontWeight.Normal)
                };
                // Total width is each visual's desired width plus its outer margin on both sides.
                // Two columns of 120 px with 2 px margins give 248 px, so the block starts 248 px
                // left of the panel's right edge.
                float width = Visuals.Sum(v => v.DesiredWidth + 2 * v.HorizontalOuterMarginPx);
                Visuals.ArrangeOnChartMargin(ChartPanel.X);
                Visuals.Arrange(ChartPanel.X + ChartPanel.W - width, width);
                // Min on an empty set throws, so with no visuals the width is used instead. Sum
                // over an empty set is 0, so that width is 0.
                float cellWidth = Visuals.Count == 0 ? width : Visuals.Min(v => v.Width);
                // The largest bid plus ask total in view, as text, is the widest number a cell
                // must hold; 12345 gives the five-character string "12345". The fonts are scaled
                // so that text fits the narrowest cell and the tick height.
                string maxValue = args.MaxGradientBidAskTotalVol.ToString();
                args.AutoscaleLaddersTextFormats(maxValue, cellWidth, Tick, cellWidth);
                args.AutoscaleStatTextFormats(maxValue, cellWidth, Tick);
                // Visuals are drawn first and the delta bars after them, both with this frame's
                // scale.
                Visuals.Draw(chartControl, chartScale, args);
                DeltaBars.Draw(chartControl, chartScale);
            }
            catch (System.Exception e)
            {
                // Any error in the frame is handled here instead of reaching the platform. The
                // finally block still runs.
                HandleInternalError(e);
            }
            finally
            {
                // args is still null when the failure came before it was built, for example in
                // GetRowHeight or session.Refresh.
                if (args != null)
                    args.Dispose(true, true);
            }
        }

        /// <summary>
        /// The Direct2D brushes the drawing uses belong to the old target: they are made again
        /// from their media brushes on the new one.
        /// </summary>
        public override void OnRenderTargetChanged()
        {
            // Resources of the old target are always released first. If the new target is null,
            // nothing is rebuilt until a target is set again.
            DisposeResources();
            if (RenderTarget == null)
                return;
            // Each gradient brush needs its stop collection made on the same target first, from a
            // start and an end media brush.
            DeltaBarPositiveGradientStops = Helper.CreateGradientStopCollection(RenderTarget, DeltaBarPositiveStartBrush, DeltaBarPositiveEndBrush);
            DeltaBarPositiveBrushDx = Helper.CreateLinearGradientBrush(RenderTarget, DeltaBarPositiveGradientStops);
            DeltaBarNegativeGradientStops = Helper.CreateGradientStopCollection(RenderTarget, DeltaBarNegativeStartBrush, DeltaBarNegativeEndBrush);
            DeltaBarNegativeBrushDx = Helper.CreateLinearGradientBrush(RenderTarget, DeltaBarNegativeGradientStops);
            DeltaImbalancePositiveBrushDx = DeltaImbalancePositiveBrush.ToDxBrush(RenderTarget);
            DeltaImbalanceNegativeBrushDx = DeltaImbalanceNegativeBrush.ToDxBrush(RenderTarget);
            CumulativeDeltaImbalancePositiveBrushDx = CumulativeDeltaImbalancePositiveBrush.ToDxBrush(RenderTarget);
            CumulativeDeltaImbalanceNegativeBrushDx = CumulativeDeltaImbalanceNegativeBrush.ToDxBrush(RenderTarget);
            COTValuesPositiveBrushDx = COTValuesPositiveBrush.ToDxBrush(RenderTarget);
            COTValuesNegativeBrushDx = COTValuesNegativeBrush.ToDxBrush(RenderTarget);
        }

        /// <summary>
        /// Takes the family and size from the SimpleFont and uses the given weight with a normal
        /// style. The caller owns the format and must dispose it.
        /// </summary>
        private static SharpDX.DirectWrite.TextFormat CreateTextFormat(NinjaTrader.Gui.Tools.SimpleFont font, SharpDX.DirectWrite.FontWeight weight)
        {
            return new SharpDX.DirectWrite.TextFormat(NinjaTrader.Core.Globals.DirectWriteFactory, font.Family, weight, SharpDX.DirectWrite.FontStyle.Normal, font.Size);
        }

        /// <summary>
        /// Makes the parts the data feeds: delta bars, footprint, order book, columns, visuals and
        /// the ladder filters, whose changes this indicator passes on as its own.
        /// </summary>
        private void Initialize()
        {
            // Widths, heights and depths are read from the settings at this point only.
            DeltaBars = new DeltaBars(this, DeltaBarsWidthPerc, DeltaBarsHeight);
            FootprintBars = new FootprintBars();
            OrderBook = new AdvancedOrderBook(this, LevelIIDepth, OrderBookBase.MULTIPLE_MARKETMAKER);
            // Columns are kept by name. The second argument follows each column's show setting,
            // and the delta column always gets true. The third argument is true only for the two
            // cumulative columns.
            Columns = new System.Collections.Generic.Dictionary<string, Column>
            {
                { COLUMN_DELTA, new Column(COLUMN_DELTA, true, false) },
                { COLUMN_CUM_DELTA, new Column(COLUMN_CUM_DELTA, ShowCumulativeDelta, true) },
                { COLUMN_FI_DELTA, new Column(COLUMN_FI_DELTA, ShowDeltaImbalance, false) },
                { COLUMN_CUM_IMB_DELTA, new Column(COLUMN_CUM_IMB_DELTA, ShowCumulativeDeltaImbalance, true) },
                { COLUMN_COT_DELTA, new Column(COLUMN_COT_DELTA, COTShowValues, false) }
            };
            // Visuals must exist before the numeric columns are added below and before the first
            // render reads it.
            Visuals = new Visuals(null);
            LadderFilters = new ALLEVEXLadderObject();
            // The delegate is kept in a field so Terminated can remove the very instance added
            // here.
            PropertyChangedHandler = PropertyChangedEventHandler;
            LadderFilters.PropertyChanged += PropertyChangedHandler;
            // Returning here leaves both numeric columns null, which OnMarketData and
            // AttachToChart test for.
            if (!ShowAdvancedTapeSnapshotNumericVP)
                return;
            numericVPBuy = new NumericColumn(this, null);
            numericVPSell = new NumericColumn(this, null);
            foreach (NumericColumn column in new[] { numericVPBuy, numericVPSell })
            {
                // Both columns get the same time interval, 5000 by default, and mark the trade
                // price. Buy is added to Visuals before sell, so that is their drawing order.
                column.TimeInterval = ShowAdvancedTapeSnapshotNumericVPInterval;
                column.MarkTradePrice = true;
                Visuals.Add(column);
            }
        }

        /// <summary>
        /// Gives the numeric VP columns their brushes, adds the ladder filters button to the
        /// chart's toolbar and listens for clicks on the chart.
        /// </summary>
        private void AttachToChart()
        {
            // The brushes are set at Historical, and only when a chart exists. Each side gets its
            // own value and trade brushes, while both share the opposite-trade brush and the trade
            // stroke.
            if (numericVPBuy != null)
            {
                numericVPBuy.ValueBrush = numericVPBuy.TotalBrush = AdvancedTapeSnapshotVPBuyBrush;
                numericVPBuy.MarkedActiveBrush = AdvancedTapeSnapshotBuyTradeBrush;
                numericVPBuy.MarkedActiveTextBrush = AdvancedTapeSnapshotBuyTradeTextBrush;
                numericVPSell.ValueBrush = numericVPSell.TotalBrush = AdvancedTapeSnapshotVPSellBrush;
                numericVPSell.MarkedActiveBrush = AdvancedTapeSnapshotSellTradeBrush;
                numericVPSell.MarkedActiveTextBrush = AdvancedTapeSnapshotSellTradeTextBrush;
                numericVPBuy.MarkedInactiveBrush = numericVPSell.MarkedInactiveBrush = AdvancedTapeSnapshotOppositeTradeBrush;
                numericVPBuy.MarkedStroke = numericVPSell.MarkedStroke = AdvancedTapeSnapshotTradeStroke;
            }
            // The stored chart marks this instance as attached, and DetachFromChart uses it for
            // both the toolbar and the filters window.
            chart = ChartControl.OwnerChart;
            LadderFilters.visualsets.Add(new LadderVisualSet { ChartWindowOwner = chart });
            buttonMD = new Button { Content = "Ladder filters" };
            buttonMD.Click += OnButtonMDClick;
            chart.MainToolBar.Items.Add(buttonMD);
            // The handler is kept in a field so the same delegate can be removed from MouseDown in
            // DetachFromChart.
            MouseDownHandler = OnChartMouseDown;
            ChartControl.MouseDown += MouseDownHandler;
        }

        private void DetachFromChart()
        {
            // Nothing was attached if no chart was stored, so there is nothing to remove.
            if (chart == null)
                return;
            ChartControl.MouseDown -= MouseDownHandler;
            buttonMD.Click -= OnButtonMDClick;
            chart.MainToolBar.Items.Remove(buttonMD);
            // An open filters window is closed together with the indicator's chart UI.
            if (LadderFilters.IsFilterWindowOpen)
                popup.Close();
            chart = null;
        }

        private void OnButtonMDClick(object sender, RoutedEventArgs e)
        {
            // Only one filters window at a time: while the flag is set, further clicks do nothing.
            // The flag is set here just before the window is shown.
            if (LadderFilters.IsFilterWindowOpen)
                return;
            popup = new LadderFiltersWindow(LadderFilters, chart) { Invoker = buttonMD };
            LadderFilters.IsFilterWindowOpen = true;
            popup.Show();
        }

        /// <summary>
        /// A click on a numeric VP column clears it.
        /// </summary>
        private void OnChartMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The click position is taken relative to the element that raised the event and cut to
            // whole pixels. Each numeric column then decides with ClearByClick whether the point
            // is its own.
            Point position = e.GetPosition((System.Windows.IInputElement)e.Source);
            SharpDX.Point point = new SharpDX.Point((int)position.X, (int)position.Y);
            foreach (NumericColumn column in Visuals.OfType<NumericColumn>())
                column.ClearByClick(point);
        }
        private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) { }
		#endregion

		#endregion

	}

}
