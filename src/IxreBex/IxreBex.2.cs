#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
#endregion

namespace IxreBex
{
	public partial class IxreBex : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase, INotifyPropertyChanged
	{
		#region Brushes / DX backings

		/// <summary>
		/// Every DX brush below is hidden from the property grid and left out of XML serialization.
		/// Direct2D brushes belong to a render target and cannot be saved with the workspace; they
		/// are rebuilt from their saved media brush counterparts. A private setter means only this
		/// class replaces them.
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
		/// Gradient brushes have protected setters, unlike the solid brushes above, so a derived
		/// class may assign them. Whoever replaces one owns disposing the brush it overwrote.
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

		/// <summary>
		/// Candle body brushes also have protected setters, so subclasses can assign them in the
		/// same way as the gradient brushes.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush OFAUpCandleBodyBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush OFADownCandleBodyBrushDx { get; protected set; }

		[Browsable(false), XmlIgnore]
		public SharpDX.Direct2D1.Brush OFADojiCandleBodyBrushDx { get; protected set; }

		#endregion

		#region Properties

		/// <summary>
		/// The Visuals instance is assigned only inside this class. It is excluded from
		/// serialization and the property grid like the brushes.
		/// </summary>
		[Browsable(false), XmlIgnore]
        public Visuals Visuals { get; private set; }

		/// <summary>
		/// Read-only view of the bestBid backing field. Callers get the last stored value, not a
		/// fresh market query, so it can lag the market between updates.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public double BestBid { get { return bestBid; } }
		private double bestBid;

		/// <summary>
		/// Read-only view of the bestAsk backing field. Like BestBid, it reflects the last stored
		/// value.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public double BestAsk { get { return bestAsk; } }
		private double bestAsk;
		#endregion

		/// <summary>
		/// The event is hidden from the property grid so it does not appear as an editable
		/// indicator setting.
		/// </summary>
		[Browsable(false)]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With CallerMemberName, a call made with no argument gets the calling member's name
		/// filled in by the compiler, so a property setter raises its own name. An explicit
		/// argument overrides this, which is how forwarded names pass through. NoInlining keeps
		/// this method as its own frame.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			// Copy the delegate into a local before the null check. If the last subscriber
			// detaches on another thread between the check and the call, the local still holds the
			// old list, so the invoke cannot throw a NullReferenceException.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

        /// <summary>
        /// Subscribe this to another INotifyPropertyChanged source. It re-raises that source's
        /// change under the same property name, but with this instance as the sender, so listeners
        /// attached here see changes from the source too. The name matches the delegate type; a
        /// method group conversion still binds it as a handler.
        /// </summary>
        public void PropertyChangedEventHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(e.PropertyName);
        }

        #region OnRender
        #region events

        protected void OnRenderExceptionWrapper(ChartControl chartControl, ChartScale chartScale)
        {
        }

        private void Initialize() { }
        private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) { }
		#endregion

		#endregion

	}

}
