/*
 * Declares the user-set options for delta bars, delta reversal, delta imbalance, cumulative delta
 * imbalance, the tape snapshot, the tape and the session bar, as public auto-properties on this
 * part of the indicator class. Each Display attribute puts its property under a named group at a
 * given position within that group, and Range attributes bound the integer and long inputs. Each
 * Brush option is excluded from XML with XmlIgnore and paired with a hidden string property that
 * converts through Serialize, so saved settings hold the colours as text and restore them when
 * loaded.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.NinjaScript;
using NinjaTrader.Gui.Tools;

namespace IxreBex
{
	public partial class IxreBex : IndicatorRenderBase, INotifyPropertyChanged
	{
		#region Properties

			#region 05. Delta Bars

			/// <summary>
			/// Font for the delta values. It is a separate property from the cumulative delta font,
			/// so the two can be styled on their own.
			/// </summary>
			[Display(Name = "Delta font", Order = 8, GroupName = "05. Delta bars")]
			public SimpleFont DeltaBarFont { get; set; }

			[Display(Name = "Show cumulative delta", Order = 9, GroupName = "05. Delta bars")]
			public bool ShowCumulativeDelta { get; set; }
			
			[Display(Name = "Cumulative delta font", Order = 10, GroupName = "05. Delta bars")]
			public SimpleFont CumulativeDeltaBarFont { get; set; }

			/// <summary>
			/// A plain on/off flag. How values are scaled when it is set is not decided here.
			/// </summary>
			[Display(Name = "Auto-scale values", Order = 11, GroupName = "05. Delta bars")]
			public bool AutoscalDeltaBarValues { get; set; }

			/// <summary>
			/// This toggle and the three thresholds after it form one option set. The thresholds
			/// keep their values while the toggle is off.
			/// </summary>
			[Display(Name = "Show Delta Reversal", Order = 12, GroupName = "05. Delta bars")]
			public bool ShowDeltaReversal { get; set; }

			/// <summary>
			/// Range rejects negatives but allows zero, so 0 is a valid setting for A and for B.
			/// </summary>
			[Range(0, int.MaxValue), Display(Name = "Delta A, absolute", Order = 13, GroupName = "05. Delta bars")]
			public int DeltaReversalA { get; set; }

			[Range(0, int.MaxValue), Display(Name = "Delta B, absolute", Order = 14, GroupName = "05. Delta bars")]
			public int DeltaReversalB { get; set; }

			/// <summary>
			/// Unlike A and B, this float has no Range attribute. The grid therefore accepts
			/// negative values and values above 100 for this percentage.
			/// </summary>
			[Display(Name = "Delta C, %", Order = 15, GroupName = "05. Delta bars")]
			public float DeltaReversalC { get; set; }

			/// <summary>
			/// The Brush cannot go into the XML settings directly, so XmlIgnore leaves it out and
			/// the string property below carries it.
			/// </summary>
			[XmlIgnore]
			[Display(Name = "Sell signal start", Order = 16, GroupName = "05. Delta bars")]
			public Brush DeltaBarSellSignalStartBrush { get; set; }
			
			/// <summary>
			/// Browsable(false) hides this from the grid, so users edit only the Brush. On save the
			/// getter turns the brush into text, and on load the setter rebuilds it. Renaming this
			/// property changes the key under which saved colours are found, so settings saved
			/// earlier would no longer restore.
			/// </summary>
			[Browsable(false)]
			public string DeltaBarSellSignalStartBrushSerializable
			{
				get { return Serialize.BrushToString(DeltaBarSellSignalStartBrush); }
				set { DeltaBarSellSignalStartBrush = Serialize.StringToBrush(value); }
			}
			
			/// <summary>
			/// The end brush of the sell pair. It is stored through the same hidden-string pairing
			/// as the start brush.
			/// </summary>
			[XmlIgnore]
			[Display(Name = "Sell signal end", Order = 17, GroupName = "05. Delta bars")]
			public Brush DeltaBarSellSignalEndBrush { get; set; }
			
			[Browsable(false)]
			public string DeltaBarSellSignalEndBrushSerializable
			{
				get { return Serialize.BrushToString(DeltaBarSellSignalEndBrush); }
				set { DeltaBarSellSignalEndBrush = Serialize.StringToBrush(value); }
			}
			
			/// <summary>
			/// The buy start and end brushes mirror the sell pair and are saved the same way.
			/// </summary>
			[XmlIgnore]
			[Display(Name = "Buy signal start", Order = 18, GroupName = "05. Delta bars")]
			public Brush DeltaBarBuySignalStartBrush { get; set; }
			
			[Browsable(false)]
			public string DeltaBarBuySignalStartBrushSerializable
			{
				get { return Serialize.BrushToString(DeltaBarBuySignalStartBrush); }
				set { DeltaBarBuySignalStartBrush = Serialize.StringToBrush(value); }
			}
			
			[XmlIgnore]
			[Display(Name = "Buy signal end", Order = 19, GroupName = "05. Delta bars")]
			public Brush DeltaBarBuySignalEndBrush { get; set; }
			
			[Browsable(false)]
			public string DeltaBarBuySignalEndBrushSerializable
			{
				get { return Serialize.BrushToString(DeltaBarBuySignalEndBrush); }
				set { DeltaBarBuySignalEndBrush = Serialize.StringToBrush(value); }
			}

			#endregion

			#region 06. Delta Imbalance

			/// <summary>
			/// Turns the delta imbalance option on or off. Its two brushes and its font follow, at
			/// Order 2 to 4 in the same group.
			/// </summary>
			[Display(Name = "Show", Order = 1, GroupName = "06. Delta Imbalance")]
			public bool ShowDeltaImbalance { get; set; }

			/// <summary>
			/// Colour for negative delta imbalance. Like every Brush here, it is persisted only
			/// through its string twin.
			/// </summary>
			[XmlIgnore]
			[Display(Name = "Negative", Order = 2, GroupName = "06. Delta Imbalance")]
			public Brush DeltaImbalanceNegativeBrush { get; set; }
			
			[Browsable(false)]
			public string DeltaImbalanceNegativeBrushSerializable
			{
				get { return Serialize.BrushToString(DeltaImbalanceNegativeBrush); }
				set { DeltaImbalanceNegativeBrush = Serialize.StringToBrush(value); }
			}

			[XmlIgnore]
			[Display(Name = "Positive", Order = 3, GroupName = "06. Delta Imbalance")]
			public Brush DeltaImbalancePositiveBrush { get; set; }
			
			[Browsable(false)]
			public string DeltaImbalancePositiveBrushSerializable
			{
				get { return Serialize.BrushToString(DeltaImbalancePositiveBrush); }
				set { DeltaImbalancePositiveBrush = Serialize.StringToBrush(value); }
			}

			/// <summary>
			/// Font for imbalance text, separate from the delta bar and cumulative delta fonts
			/// above.
			/// </summary>
			[Display(Name = "Font", Order = 4, GroupName = "06. Delta Imbalance")]
			public SimpleFont DeltaBarImbalanceFont { get; set; }

			#endregion

			#region 07. Cumulative Delta Imbalance

			/// <summary>
			/// Has the same layout as the delta imbalance group: a toggle, negative and positive
			/// brushes, and a font. Order restarts at 1 because Order counts positions within one
			/// group only.
			/// </summary>
			[Display(Name = "Show", Order = 1, GroupName = "07. Cumulative Delta Imbalance")]
			public bool ShowCumulativeDeltaImbalance { get; set; }

			[XmlIgnore]
			[Display(Name = "Negative", Order = 2, GroupName = "07. Cumulative Delta Imbalance")]
			public Brush CumulativeDeltaImbalanceNegativeBrush { get; set; }
			
			[Browsable(false)]
			public string CumulativeDeltaImbalanceNegativeBrushSerializable
			{
				get { return Serialize.BrushToString(CumulativeDeltaImbalanceNegativeBrush); }
				set { CumulativeDeltaImbalanceNegativeBrush = Serialize.StringToBrush(value); }
			}

			[XmlIgnore]
			[Display(Name = "Positive", Order = 3, GroupName = "07. Cumulative Delta Imbalance")]
			public Brush CumulativeDeltaImbalancePositiveBrush { get; set; }
			
			[Browsable(false)]
			public string CumulativeDeltaImbalancePositiveBrushSerializable
			{
				get { return Serialize.BrushToString(CumulativeDeltaImbalancePositiveBrush); }
				set { CumulativeDeltaImbalancePositiveBrush = Serialize.StringToBrush(value); }
			}

			[Display(Name = "Font", Order = 4, GroupName = "07. Cumulative Delta Imbalance")]
			public SimpleFont CumulativeDeltaBarImbalanceFont { get; set; }

			#endregion

			#region 08. Tape snapshot

			[Display(Name = "Show", Order = 1, GroupName = "08. Tape snapshot")]
			public bool ShowTapeSnapshot { get; set; }

			/// <summary>
			/// Bid and ask volume colours come first in the tape snapshot group at Order 2 and 3.
			/// Their serialized twins must keep matching names so saved colours keep restoring.
			/// </summary>
			[XmlIgnore]
			[Display(Name = "Bid volume", Order = 2, GroupName = "08. Tape snapshot")]
			public Brush TapeSnapshotBidVolumeBrush { get; set; }
			
			[Browsable(false)]
			public string TapeSnapshotBidVolumeBrushSerializable
			{
				get { return Serialize.BrushToString(TapeSnapshotBidVolumeBrush); }
				set { TapeSnapshotBidVolumeBrush = Serialize.StringToBrush(value); }
			}

			[XmlIgnore]
			[Display(Name = "Ask volume", Order = 3, GroupName = "08. Tape snapshot")]
			public Brush TapeSnapshotAskVolumeBrush { get; set; }
			
			[Browsable(false)]
			public string TapeSnapshotAskVolumeBrushSerializable
			{
				get { return Serialize.BrushToString(TapeSnapshotAskVolumeBrush); }
				set { TapeSnapshotAskVolumeBrush = Serialize.StringToBrush(value); }
			}

			/// <summary>
			/// Start and end brushes for added volume. They are the first of three start/end brush
			/// pairs in this group, alongside the tape bid and ask pairs below.
			/// </summary>
			[XmlIgnore]
			[Display(Name = "Added volume start", Order = 4, GroupName = "08. Tape snapshot")]
			public Brush TapeSnapshotAddedVolumeStartBrush { get; set; }
			
			[Browsable(false)]
			public string TapeSnapshotAddedVolumeStartBrushSerializable
			{
				get { return Serialize.BrushToString(TapeSnapshotAddedVolumeStartBrush); }
				set { TapeSnapshotAddedVolumeStartBrush = Serialize.StringToBrush(value); }
			}

			[XmlIgnore]
			[Display(Name = "Added volume end", Order = 5, GroupName = "08. Tape snapshot")]
			public Brush TapeSnapshotAddedVolumeEndBrush { get; set; }
			
			[Browsable(false)]
			public string TapeSnapshotAddedVolumeEndBrushSerializable
			{
				get { return Serialize.BrushToString(TapeSnapshotAddedVolumeEndBrush); }
				set { TapeSnapshotAddedVolumeEndBrush = Serialize.StringToBrush(value); }
			}

			/// <summary>
			/// Best bid and best ask brushes, kept apart from the bid and ask volume brushes above.
			/// </summary>
			[XmlIgnore]
			[Display(Name = "Best Bid", Order = 6, GroupName = "08. Tape snapshot")]
			public Brush TapeSnapshotBestBidBrush { get; set; }
			
			[Browsable(false)]
			public string TapeSnapshotBestBidBrushSerializable
			{
				get { return Serialize.BrushToString(TapeSnapshotBestBidBrush); }
				set { TapeSnapshotBestBidBrush = Serialize.StringToBrush(value); }
			}

			[XmlIgnore]
			[Display(Name = "Best Ask", Order = 7, GroupName = "08. Tape snapshot")]
			public Brush TapeSnapshotBestAskBrush { get; set; }
			
			[Browsable(false)]
			public string TapeSnapshotBestAskBrushSerializable
			{
				get { return Serialize.BrushToString(TapeSnapshotBestAskBrush); }
				set { TapeSnapshotBestAskBrush = Serialize.StringToBrush(value); }
			}

			[Display(Name = "Font", Order = 8, GroupName = "08. Tape snapshot")]
			public SimpleFont TapeSnapshotFont { get; set; }

			/// <summary>
			/// A second toggle inside the snapshot group. It is stored apart from ShowTapeSnapshot,
			/// so each can be set without the other.
			/// </summary>
			[Display(Name = "Show Tape", Order = 9, GroupName = "08. Tape snapshot")]
			public bool ShowTape { get; set; }

			/// <summary>
			/// The lower bound of 1 rejects zero and negative filter values. The upper bound is the
			/// largest long.
			/// </summary>
			[Range(1, long.MaxValue), Display(Name = "Tape filter", Order = 10, GroupName = "08. Tape snapshot")]
			public long TapeFilter { get; set; }

			/// <summary>
			/// Bid start and end brushes for the tape, followed by the ask pair. They fill Order 11
			/// to 14 in this group.
			/// </summary>
			[XmlIgnore]
			[Display(Name = "Tape Bid start", Order = 11, GroupName = "08. Tape snapshot")]
			public Brush TapeBidStartBrush { get; set; }
			
			[Browsable(false)]
			public string TapeBidStartBrushSerializable
			{
				get { return Serialize.BrushToString(TapeBidStartBrush); }
				set { TapeBidStartBrush = Serialize.StringToBrush(value); }
			}
			
			[XmlIgnore]	
			[Display(Name = "Tape Bid end", Order = 12, GroupName = "08. Tape snapshot")]
			public Brush TapeBidEndBrush { get; set; }
			
			[Browsable(false)]
			public string TapeBidEndBrushSerializable
			{
				get { return Serialize.BrushToString(TapeBidEndBrush); }
				set { TapeBidEndBrush = Serialize.StringToBrush(value); }
			}

			[XmlIgnore]
			[Display(Name = "Tape Ask start", Order = 13, GroupName = "08. Tape snapshot")]
			public Brush TapeAskStartBrush { get; set; }
			
			[Browsable(false)]
			public string TapeAskStartBrushSerializable
			{
				get { return Serialize.BrushToString(TapeAskStartBrush); }
				set { TapeAskStartBrush = Serialize.StringToBrush(value); }
			}

			[XmlIgnore]
			[Display(Name = "Tape Ask end", Order = 14, GroupName = "08. Tape snapshot")]
			public Brush TapeAskEndBrush { get; set; }
			
			[Browsable(false)]
			public string TapeAskEndBrushSerializable
			{
				get { return Serialize.BrushToString(TapeAskEndBrush); }
				set { TapeAskEndBrush = Serialize.StringToBrush(value); }
			}

			#endregion

			#region 09. Session bar

			/// <summary>
			/// The session bar group has a single toggle and one width.
			/// </summary>
			[Display(Name = "Show", Order = 1, GroupName = "09. Session bar")]
			public bool ShowSessionBar { get; set; }
			
			/// <summary>
			/// The width is limited to whole pixels from 80 to 1000. Values outside that span, such
			/// as 50, fail validation.
			/// </summary>
			[Range(80, 1000), Display(Name = "Width, px", Order = 2, GroupName = "09. Session bar")]
			public int SessionBarWidth { get; set; }

			#endregion

		#endregion
	}
}
