/*
 * Declares the state of the IxreBex indicator, a partial class that derives from
 * IndicatorRenderBase and implements INotifyPropertyChanged, with no methods in this part. Public
 * fields hold the component objects the indicator shares: footprint and delta bars, session data,
 * tape snapshots, an order book, a spacer and a price line. Private fields hold Direct2D brushes
 * and gradient resources for drawing, display settings built from the unqualified Brush, Stroke
 * and SimpleFont types, chart and UI hooks, and running values such as price levels, volumes and
 * timestamps. No field here has an initializer except SyncLock.
 */
using IxreBex.UI;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.NinjaScript;
using NinjaTrader.Gui.Tools;
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using TradeLib;

namespace IxreBex
{
	public partial class IxreBex : IndicatorRenderBase, INotifyPropertyChanged
	{
		#region IndicatorBase

		/// <summary>
		/// Browsable(false) keeps a field out of the indicator's property grid, and XmlIgnore keeps
		/// it out of the XML that saves the indicator's settings. A restored indicator therefore
		/// does not get these objects from saved settings. Every public field in this part carries
		/// the same pair of attributes.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public FootprintBars FootprintBars;

		[Browsable(false)]
		[XmlIgnore]
		public DeltaBars DeltaBars;

		[Browsable(false)]
		[XmlIgnore]
		public SessionBar SessionBar;

		[Browsable(false)]
		[XmlIgnore]
		public SessionIterator SessionIterator;

		[Browsable(false)]
		[XmlIgnore]
		public TapeSnapshot TapeSnapshot;

		/// <summary>
		/// The field name differs from its type: OrderBook holds an AdvancedOrderBook, so searches
		/// by type name will not find it under that name.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public AdvancedOrderBook OrderBook;

		[Browsable(false)]
		[XmlIgnore]
		public AdvancedTapeSnapshot AdvancedTapeSnapshot;

		[Browsable(false)]
		[XmlIgnore]
		public Spacer Spacer;

		[Browsable(false)]
		[XmlIgnore]
		public PriceLine PriceLine;

		#endregion

		/// <summary>
		/// Sixty Direct2D brushes, ChartBrush01 to ChartBrush60, with three more (61 to 63)
		/// declared after the gradient fields. They are fully qualified SharpDX types, distinct
		/// from the unqualified Brush used by the settings fields further down. A Direct2D brush
		/// belongs to the render target that created it, so it cannot be used on a different
		/// target.
		/// </summary>
		private SharpDX.Direct2D1.Brush ChartBrush01;
		private SharpDX.Direct2D1.Brush ChartBrush02;
		private SharpDX.Direct2D1.Brush ChartBrush03;
		private SharpDX.Direct2D1.Brush ChartBrush04;
		private SharpDX.Direct2D1.Brush ChartBrush05;
		private SharpDX.Direct2D1.Brush ChartBrush06;
		private SharpDX.Direct2D1.Brush ChartBrush07;
		private SharpDX.Direct2D1.Brush ChartBrush08;
		private SharpDX.Direct2D1.Brush ChartBrush09;
		private SharpDX.Direct2D1.Brush ChartBrush10;
		private SharpDX.Direct2D1.Brush ChartBrush11;
		private SharpDX.Direct2D1.Brush ChartBrush12;
		private SharpDX.Direct2D1.Brush ChartBrush13;
		private SharpDX.Direct2D1.Brush ChartBrush14;
		private SharpDX.Direct2D1.Brush ChartBrush15;
		private SharpDX.Direct2D1.Brush ChartBrush16;
		private SharpDX.Direct2D1.Brush ChartBrush17;
		private SharpDX.Direct2D1.Brush ChartBrush18;
		private SharpDX.Direct2D1.Brush ChartBrush19;
		private SharpDX.Direct2D1.Brush ChartBrush20;
		private SharpDX.Direct2D1.Brush ChartBrush21;
		private SharpDX.Direct2D1.Brush ChartBrush22;
		private SharpDX.Direct2D1.Brush ChartBrush23;
		private SharpDX.Direct2D1.Brush ChartBrush24;
		private SharpDX.Direct2D1.Brush ChartBrush25;
		private SharpDX.Direct2D1.Brush ChartBrush26;
		private SharpDX.Direct2D1.Brush ChartBrush27;
		private SharpDX.Direct2D1.Brush ChartBrush28;
		private SharpDX.Direct2D1.Brush ChartBrush29;
		private SharpDX.Direct2D1.Brush ChartBrush30;
		private SharpDX.Direct2D1.Brush ChartBrush31;
		private SharpDX.Direct2D1.Brush ChartBrush32;
		private SharpDX.Direct2D1.Brush ChartBrush33;
		private SharpDX.Direct2D1.Brush ChartBrush34;
		private SharpDX.Direct2D1.Brush ChartBrush35;
		private SharpDX.Direct2D1.Brush ChartBrush36;
		private SharpDX.Direct2D1.Brush ChartBrush37;
		private SharpDX.Direct2D1.Brush ChartBrush38;
		private SharpDX.Direct2D1.Brush ChartBrush39;
		private SharpDX.Direct2D1.Brush ChartBrush40;
		private SharpDX.Direct2D1.Brush ChartBrush41;
		private SharpDX.Direct2D1.Brush ChartBrush42;
		private SharpDX.Direct2D1.Brush ChartBrush43;
		private SharpDX.Direct2D1.Brush ChartBrush44;
		private SharpDX.Direct2D1.Brush ChartBrush45;
		private SharpDX.Direct2D1.Brush ChartBrush46;
		private SharpDX.Direct2D1.Brush ChartBrush47;
		private SharpDX.Direct2D1.Brush ChartBrush48;
		private SharpDX.Direct2D1.Brush ChartBrush49;
		private SharpDX.Direct2D1.Brush ChartBrush50;
		private SharpDX.Direct2D1.Brush ChartBrush51;
		private SharpDX.Direct2D1.Brush ChartBrush52;
		private SharpDX.Direct2D1.Brush ChartBrush53;
		private SharpDX.Direct2D1.Brush ChartBrush54;
		private SharpDX.Direct2D1.Brush ChartBrush55;
		private SharpDX.Direct2D1.Brush ChartBrush56;
		private SharpDX.Direct2D1.Brush ChartBrush57;
		private SharpDX.Direct2D1.Brush ChartBrush58;
		private SharpDX.Direct2D1.Brush ChartBrush59;
		private SharpDX.Direct2D1.Brush ChartBrush60;
		/// <summary>
		/// Direct2D builds each LinearGradientBrush from a GradientStopCollection. There are nine
		/// stop sets and nine gradient brushes. Only the first two stop sets carry delta-bar names;
		/// the rest are numbered.
		/// </summary>
		private SharpDX.Direct2D1.GradientStopCollection DeltaBarPositiveGradientStops;
		private SharpDX.Direct2D1.GradientStopCollection DeltaBarNegativeGradientStops;
		private SharpDX.Direct2D1.GradientStopCollection GradientStopSet3;
		private SharpDX.Direct2D1.GradientStopCollection GradientStopSet4;
		private SharpDX.Direct2D1.GradientStopCollection GradientStopSet5;
		private SharpDX.Direct2D1.GradientStopCollection GradientStopSet6;
		private SharpDX.Direct2D1.GradientStopCollection GradientStopSet7;
		private SharpDX.Direct2D1.GradientStopCollection GradientStopSet8;
		private SharpDX.Direct2D1.GradientStopCollection GradientStopSet9;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush1;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush2;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush3;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush4;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush5;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush6;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush7;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush8;
		private SharpDX.Direct2D1.LinearGradientBrush GradientBrush9;
		/// <summary>
		/// Three further Direct2D brushes continue the ChartBrush numbering after the gradient
		/// resources and are the same type as ChartBrush01 to ChartBrush60.
		/// </summary>
		private SharpDX.Direct2D1.Brush ChartBrush61;
		private SharpDX.Direct2D1.Brush ChartBrush62;
		private SharpDX.Direct2D1.Brush ChartBrush63;
		private Visuals visuals;

		#region Propeties

		/// <summary>
		/// Like the component fields, this is hidden from the grid and not serialized. As a double
		/// it starts at 0.0, so dividing by it before it is assigned gives infinity or NaN rather
		/// than an exception.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public double __TickSize;

		/// <summary>
		/// An array reference that starts null, so reading its length or elements needs the array
		/// assigned first. ActivePresentation further down holds a single Presentation in its own
		/// field.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Presentation[] Presentations;

		#endregion

		/// <summary>
		/// None of these running-state fields has an initializer. Ints and longs start at 0, bools
		/// at false, LastUpdateTime at DateTime.MinValue, and LastTradeSide at the TradeSide value
		/// numbered zero.
		/// </summary>
		private int RowOffsetTicks;
		private int ColumnIndex;
		private bool IsSessionActive;
		private bool IsDrawingEnabled;
		private long LastBarTimestamp;
		private long LastTradeTimestamp;
		private bool HasPendingRedraw;
		/// <summary>
		/// VolumeCutoff, VolumeTotal and OrderCount are long, so counts above int.MaxValue
		/// (2,147,483,647) still fit.
		/// </summary>
		private long VolumeCutoff;
		private int LastBarIndex;
		private DateTime LastUpdateTime;
		private TradeSide LastTradeSide;
		/// <summary>
		/// LowPriceLevel, HighPriceLevel and PriceStep all start at 0.0. A level count of (high −
		/// low) / step with step still zero gives infinity or NaN, not an exception.
		/// </summary>
		private double LowPriceLevel;
		private double HighPriceLevel;
		private double PriceStep;
		private double ValueAreaHigh;
		private double ValueAreaLow;
		private long VolumeTotal;
		private bool IsTapeAttached;
		private bool IsAlertsEnabled;
		private long OrderCount;
		private bool IsLadderLocked;
		private bool IsRebuildNeeded;
		/// <summary>
		/// SyncLock is the only field in this part created at construction, so it is non-null from
		/// the start and one object per indicator instance. Being private, code outside the class
		/// cannot take a lock on it.
		/// </summary>
		object SyncLock = new object();
		private Chart chart;
		Button buttonMD;
		LadderFiltersWindow popup;
		/// <summary>
		/// Keeping a handler in a field lets the same delegate instance be passed to a later -=
		/// unsubscribe. A freshly written lambda would not compare equal and would leave the
		/// original subscription attached.
		/// </summary>
		KeyEventHandler KeyDownHandler;
		private MouseButtonEventHandler MouseDownHandler;
		PropertyChangedEventHandler PropertyChangedHandler;
		private bool IsMouseCaptured;
		private Presentation ActivePresentation;
		/// <summary>
		/// From here the fields are display settings, mostly a Brush, Stroke or SimpleFont per
		/// element with flags and integer widths or offsets. All such flags read false and all
		/// widths read 0 until assigned.
		/// </summary>
		private Brush ForegroundBrush;
		private Brush BackgroundBrush;
		private bool IsHovering;
		private Brush GridBrush;
		private Brush AxisBrush;
		private Brush TextBrush;
		private Stroke GridStroke;
		private Brush BidBrush2;
		private Stroke BidStroke;
		private Brush AskBrush2;
		private Stroke AskStroke;
		private Brush DeltaPositiveBrush;
		private Brush DeltaNegativeBrush;
		private Brush VolumeBrush;
		private LadderGradientContext GradientContext;
		private Brush SelectionBrush;
		private Brush HighlightBrush;
		private SimpleFont LabelFont;
		private SimpleFont TitleFont;
		private bool IsLabelVisible;
		/// <summary>
		/// LabelOpacity is a float. The opacities further down mix float and double, so moving a
		/// value between them needs a cast in the double-to-float direction.
		/// </summary>
		private float LabelOpacity;
		private Brush PocBrush;
		private bool IsPocVisible;
		private Brush ImbalanceBrush;
		private Stroke ImbalanceStroke;
		private int BarWidth;
		private int BarSpacing;
		private Brush StopBrush;
		private bool IsStopVisible;
		private Brush TargetBrush;
		private Stroke TargetStroke;
		private bool IsTargetVisible;
		private bool IsOutlineEnabled;
		private Stroke OutlineStroke;
		private bool IsZoneShaded;
		private float ZoneOpacity;
		/// <summary>
		/// ImbalanceEngine and ImbalanceLookback are one slot. SecondaryImbalanceEngine with its
		/// own lookback is a second, independent slot, so changing one does not change the other.
		/// </summary>
		private ImbalanceAlgo ImbalanceEngine;
		private int ImbalanceLookback;
		/// <summary>
		/// BidSideMarker, AskSideMarker and AlertSideMarker are three separate LadderSideMarker
		/// fields, each paired with its own font and brushes.
		/// </summary>
		private LadderSideMarker BidSideMarker;
		private SimpleFont MarkerFont;
		private Brush MarkerBrush;
		private Brush MarkerOutlineBrush;
		private bool IsMarkerVisible;
		/// <summary>
		/// Both export strings start null, not empty, so joining them into a path needs a null
		/// check first.
		/// </summary>
		private string ExportFolder;
		private string ExportFileName;
		private bool IsExportEnabled;
		private float MarkerSize;
		/// <summary>
		/// AbsorptionWindow and AbsorptionThreshold are ints kept beside AbsorptionEngine. The
		/// engine reference is null until assigned.
		/// </summary>
		private int AbsorptionWindow;
		private AbsorptionAlgo AbsorptionEngine;
		private int AbsorptionThreshold;
		private LadderSideMarker AskSideMarker;
		private SimpleFont AbsorptionFont2;
		private Brush AbsorptionBrush;
		private Brush AbsorptionOutlineBrush;
		private bool IsAbsorptionVisible;
		private string ProfileTitle;
		private string ProfileSubtitle;
		private int ProfileLeft;
		private int ProfileTop;
		private Brush ProfileBrush;
		private Brush ProfileOutlineBrush;
		private Brush VwapBrush;
		private Brush VwapOutlineBrush;
		private Stroke VwapStroke;
		private SimpleFont VwapFont;
		private bool IsVwapVisible;
		private SimpleFont PocFont;
		private bool IsPocFilled;
		private bool IsPocLabelled;
		private int PocLineWidth;
		private int PocLineOffset;
		private float PocOpacity;
		private Brush VolumeAreaBrush;
		private Brush VolumeAreaOutline;
		private Brush ValueAreaBrush;
		private Brush ValueAreaOutline;
		private bool IsValueAreaVisible;
		private Brush NakedPocBrush;
		private Brush NakedPocOutline;
		private SimpleFont NakedPocFont;
		private bool IsNakedPocVisible;
		private Brush DeltaLabelBrush;
		private Brush DeltaLabelOutline;
		private SimpleFont DeltaLabelFont;
		private bool IsDeltaLabelVisible;
		private Brush CumulativeDeltaBrush;
		private Brush CumulativeDeltaOutline;
		private Brush CumulativeDeltaFill;
		private Brush CumulativeDeltaText;
		private Brush SessionHighBrush;
		private Brush SessionLowBrush;
		private SimpleFont SessionFont;
		private bool IsSessionLabelVisible;
		/// <summary>
		/// SessionStartTicks is a long, unlike the int and double values around it.
		/// </summary>
		private long SessionStartTicks;
		private Brush OpenBrush;
		private Brush CloseBrush;
		private Brush HighBrush;
		private Brush LowBrush;
		private bool IsOpenCloseVisible;
		private int OpenMarkerSize;
		private bool IsCenterLineVisible;
		private int CenterLineWidth;
		private Stroke CenterLineStroke;
		private bool IsSpreadVisible;
		private int SpreadOffset;
		private int SpreadWidth;
		private Brush SpreadBrush;
		private Brush SpreadOutline;
		private Brush SpreadText;
		private bool IsSpreadLabelled;
		private Brush ReferenceBrush;
		private Brush ReferenceOutline;
		private SimpleFont ReferenceFont;
		private float ReferenceOpacity;
		private bool IsReferenceVisible;
		private Brush ZeroLineBrush;
		private Brush ZeroLineOutline;
		private bool IsZeroLineVisible;
		private int ZeroLineWidth;
		private bool IsGridVisible;
		private int GridSpacing;
		private Brush GridLineBrush;
		private Brush GridLineOutline;
		private Brush GridLabelBrush;
		private bool IsGridLabelled;
		private Brush MidpointBrush;
		private Brush MidpointOutline;
		private bool IsMidpointVisible;
		private int MidpointWidth;
		private Brush SweepBrush;
		private Brush SweepOutline;
		private Brush SweepFill;
		private Brush NoteBrush;
		private Brush NoteOutline;
		private Brush NoteText;
		private Brush HeaderBrush;
		private Stroke HeaderStroke;
		private bool IsHeaderVisible;
		private Brush FooterBrush;
		private Brush FooterOutline;
		private SimpleFont FooterFont;
		private bool IsFooterVisible;
		/// <summary>
		/// FooterOpacity and HeaderOpacity are double while the other opacities are float.
		/// Assigning either to a float needs an explicit cast, and the reverse is implicit.
		/// </summary>
		private double FooterOpacity;
		private double HeaderOpacity;
		private Brush TooltipBrush;
		private Brush TooltipOutline;
		private Brush TooltipText;
		private Brush CrosshairBrush;
		private Brush CrosshairOutline;
		private Brush CrosshairText;
		private bool IsVolumeBarVisible;
		private bool IsVolumeBarLabelled;
		private Brush VolumeBarOutline;
		private Brush VolumeBarFill;
		private Brush VolumeBarText;
		private Brush LiquidityBrush;
		private bool IsLiquidityVisible;
		private bool IsLiquidityFilled;
		private Stroke LiquidityStroke;
		private bool IsLiquidityOutlined;
		private int LiquidityWidth;
		private Stroke LiquidityOutlineStroke;
		private Brush ImbalanceTopBrush;
		private Brush ImbalanceBottomBrush;
		private SimpleFont ImbalanceFont2;
		private bool IsImbalanceLabelled;
		private int ImbalanceOffset;
		private int ImbalanceSpacing;
		/// <summary>
		/// ZoneValidator is a reference that starts null. IsZoneValidated is a separate flag that
		/// starts false.
		/// </summary>
		private SRZonesValidation ZoneValidator;
		private bool IsZoneValidated;
		private Brush StrengthBrush;
		private Brush StrengthOutline;
		/// <summary>
		/// StrengthLevel is a byte, limited to 0 to 255. Arithmetic on it yields an int that must
		/// be cast back, and in an unchecked context (byte)(250 + 10) wraps to 4.
		/// </summary>
		private byte StrengthLevel;
		private bool IsStrengthVisible;
		private bool IsStrengthFilled;
		private string StrengthLabel;
		private bool IsStrengthLabelled;
		private float StrengthOpacity;
		/// <summary>
		/// Second imbalance slot, kept apart from ImbalanceEngine and ImbalanceLookback above, with
		/// its own lookback count.
		/// </summary>
		private ImbalanceAlgo SecondaryImbalanceEngine;
		private int SecondaryImbalanceLookback;
		private LadderSideMarker AlertSideMarker;
		private SimpleFont AlertFont;
		private Brush AlertBrush;
		private Brush AlertOutline;
		private bool IsAlertVisible;
		private Brush AlertTextBrush;
		private Brush AlertFillBrush;
		private SimpleFont AlertLabelFont;
		private bool IsAlertLabelled;
		private Brush SignalBrush;
		private Brush SignalOutline;
		private Stroke SignalStroke;
		private bool IsSignalVisible;
		private Brush SignalText;
		private SimpleFont SignalFont;
		private bool IsSignalLabelled;
		private int SignalWidth;
		private Brush TapeBrush;
		private Stroke TapeStroke;
		private bool IsTapeVisible;
		private Brush TapeOutline;
		private Brush TapeFill;
		private SimpleFont TapeFont;
		/// <summary>
		/// TapeLastTimestamp is its own field, separate from LastTradeTimestamp and
		/// LastBarTimestamp declared earlier, so the three can hold different values.
		/// </summary>
		private long TapeLastTimestamp;
		private bool IsTapeLabelled;
		private Brush SpacerBrush;
		private Brush SpacerOutline;
		private bool IsSpacerVisible;
		private bool IsSpacerFilled;
		private Stroke SpacerStroke;
		private bool IsSpacerOutlined;
		private Brush PriceLineBrush;
		private Brush PriceLineText;
		private bool IsPriceLineVisible;
		private bool IsPriceLineLabelled;
		/// <summary>
		/// The numeric suffix separates this field from the PriceLine component declared among the
		/// public fields. It is a Stroke for the price line's settings, not the component itself.
		/// </summary>
		private Stroke PriceLineStroke2;
		private bool IsPriceLineDashed;
		private Brush VolumeProfileBrush;
		private Brush VolumeProfileOutline;
		private bool IsVolumeProfileVisible;
		private bool IsVolumeProfileFilled;
		private Stroke VolumeProfileStroke;
		private bool IsVolumeProfileLabelled;
		/// <summary>
		/// The delta profile settings follow the same pattern as the volume profile group above,
		/// and add an integer width and offset of their own.
		/// </summary>
		private Brush DeltaProfileBrush;
		private Brush DeltaProfileOutline;
		private bool IsDeltaProfileVisible;
		private bool IsDeltaProfileFilled;
		private Stroke DeltaProfileStroke;
		private bool IsDeltaProfileLabelled;
		private int DeltaProfileWidth;
		private int DeltaProfileOffset;
		/// <summary>
		/// The cluster settings group brushes for the outline, fill and text, a stroke and a font,
		/// plus a width and an offset that start at 0.
		/// </summary>
		private Brush ClusterBrush;
		private Brush ClusterOutline;
		private Stroke ClusterStroke;
		private bool IsClusterVisible;
		private Brush ClusterFill;
		private Brush ClusterText;
		private SimpleFont ClusterFont;
		private bool IsClusterLabelled;
		private int ClusterWidth;
		private int ClusterOffset;
		/// <summary>
		/// The reversal settings close the list with a brush, an outline, a stroke, a width and a
		/// visibility flag that starts false.
		/// </summary>
		private Brush ReversalBrush;
		private Brush ReversalOutline;
		private Stroke ReversalStroke;
		private int ReversalWidth;
		private bool IsReversalVisible;
	}
}
