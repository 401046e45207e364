/*
 * Declares the user settings for three chart features of the indicator: a liquidity vacuum
 * section, support and resistance zones, and per-bar statistics. Each setting's Display attribute
 * gives it a group and position in the property grid. Every Brush setting is kept out of XML by
 * XmlIgnore and paired with a hidden string property that converts it through
 * Serialize.BrushToString and StringToBrush, so the string is what gets saved and restored.
 * ShowLiquidityVacuum combines two of the liquidity vacuum toggles, and only the two PB0AS brushes
 * freeze themselves when assigned.
 */
namespace IxreBex
{
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml.Serialization;
    using NinjaTrader.Core.FloatingPoint;
    using NinjaTrader.Gui;
    using NinjaTrader.Gui.NinjaScript;
    using NinjaTrader.Gui.Tools;
    using NinjaTrader.NinjaScript.BarsTypes;


    public partial class IxreBex : IndicatorRenderBase, INotifyPropertyChanged
    {
		/// <summary>
		/// Returns true when either PB0AS toggle is on. For example, LiquidityVacuumPB0ASShow false
		/// with LiquidityVacuumShowNakedPB0AS true still gives true. LiquidityVacuumFilter and
		/// LiquidityVacuumExtendNakedPB0AS play no part in the result.
		/// </summary>
		public bool ShowLiquidityVacuum()
		{
			return 
				(LiquidityVacuumPB0ASShow || LiquidityVacuumShowNakedPB0AS);
		}

		#region Liquidity vacuum

		/// <summary>
		/// Backing fields for the two PB0AS brushes; through their setters they hold either null or
		/// a frozen brush.
		/// </summary>
		private Brush _PB0ASBackBrush;
		private Brush _PB0ASBorderBrush;

		/// <summary>
		/// Although labelled "Show", this is a long rather than a bool, and ShowLiquidityVacuum
		/// does not read it.
		/// </summary>
		[Display(Name = "Show", Order = 0, GroupName = "17. Liquidity vacuum")]
		public long LiquidityVacuumFilter { get; set; }

		[Display(Name = "Show PB0AS", Order = 1, GroupName = "17. Liquidity vacuum")]
		public bool LiquidityVacuumPB0ASShow { get; set; }

		[XmlIgnore]
		[Display(Name = "PB0AS extreme back color", Order = 2, GroupName = "17. Liquidity vacuum")]
		public Brush PB0ASBackBrush
		{
		    get { return _PB0ASBackBrush; }
		    // Once a brush is frozen it cannot be modified, and in WPF a frozen brush can be read
		    // from threads other than the one that created it.
		    set
		    {
		        _PB0ASBackBrush = value;
		        // A null assignment is stored as is and skips the freeze, so readers of this
		        // property must allow for null.
		        if (_PB0ASBackBrush != null)
		        {
		            // A brush that is already frozen is swapped for a clone, which starts unfrozen
		            // and is then frozen on its own. A brush that arrives unfrozen is frozen in
		            // place, so the caller's own object becomes read-only after this assignment.
		            if (_PB0ASBackBrush.IsFrozen)
		                _PB0ASBackBrush = _PB0ASBackBrush.Clone();
		            _PB0ASBackBrush.Freeze();
		        }
		    }
		}
		/// <summary>
		/// Hidden from the grid; this string is the persisted form of the back brush. Its setter
		/// routes through PB0ASBackBrush, so a brush restored from settings also goes through the
		/// freeze logic.
		/// </summary>
		[Browsable(false)]
		public string PB0ASBackBrushSerializable
		{
			get { return Serialize.BrushToString(PB0ASBackBrush); }
			set { PB0ASBackBrush = Serialize.StringToBrush(value); }
		}

		[XmlIgnore]
		[Display(Name = "PB0AS extreme border", Order = 3, GroupName = "17. Liquidity vacuum")]
		public Brush PB0ASBorderBrush
		{
		    get { return _PB0ASBorderBrush; }
		    set
		    {
		        _PB0ASBorderBrush = value;
		        if (_PB0ASBorderBrush != null)
		        {
		            if (_PB0ASBorderBrush.IsFrozen)
		                _PB0ASBorderBrush = _PB0ASBorderBrush.Clone();
		            _PB0ASBorderBrush.Freeze();
		        }
		    }
		}
		/// <summary>
		/// Persisted form of the border brush, working the same way as PB0ASBackBrushSerializable.
		/// </summary>
		[Browsable(false)]
		public string PB0ASBorderBrushSerializable
		{
			get { return Serialize.BrushToString(PB0ASBorderBrush); }
			set { PB0ASBorderBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Show naked PB0AS", Order = 4, GroupName = "17. Liquidity vacuum")]
		public bool LiquidityVacuumShowNakedPB0AS { get; set; }

		[Display(Name = "Extend naked PB0AS", Order = 5, GroupName = "17. Liquidity vacuum")]
		public bool LiquidityVacuumExtendNakedPB0AS { get; set; }

		[Display(Name = "Naked PB0AS line", Order = 6, GroupName = "17. Liquidity vacuum")]
		public Stroke LiquidityVacuumNakedPB0ASStroke { get; set; }

		#endregion // Liquidity vacuum

		#region Support and resistance

		/// <summary>
		/// Unlike the PB0AS brushes, this and the other auto-property brushes below keep whatever
		/// instance is assigned, without cloning or freezing it.
		/// </summary>
		[Display(Name = "Resistance", Order = 11, GroupName = "15. S/R Zones")]
		[XmlIgnore]
		public Brush SRZonesResistanceBrush { get; set; }
		/// <summary>
		/// Renaming any of these public properties changes the XML element name under which the
		/// value is written, so settings saved under the old name would no longer load into it.
		/// </summary>
		[Browsable(false)]
		public string SRZonesResistanceBrushSerializable
		{
		    get { return Serialize.BrushToString(SRZonesResistanceBrush); }
		    set { SRZonesResistanceBrush = Serialize.StringToBrush(value); }
		}

		/// <summary>
		/// The range 0 to 255 covers every value a byte can hold, so the attribute bounds the grid
		/// editor rather than narrowing the type.
		/// </summary>
		[Range(0, 255)]
		[Display(Name = "Opacity", Order = 12, GroupName = "15. S/R Zones")]
		public byte SRZonesOpacity { get; set; }

		[Display(Name = "Reset Zones on session start", Order = 20, GroupName = "15. S/R Zones")]
		public bool SRZonesResetOnSession { get; set; }

		[Display(Name = "Sound Alerts", Order = 30, GroupName = "15. S/R Zones")]
		public bool SRZonesAlert { get; set; }

		/// <summary>
		/// A plain string with no validation here; nothing in this code checks that it names an
		/// existing sound.
		/// </summary>
		[Display(Name = "S/R sound", Order = 31, GroupName = "15. S/R Zones")]
		public string SRZonesSound { get; set; }

		[Display(Name = "Show Imbalance", Order = 39, GroupName = "15. S/R Zones")]
		public bool SRZonesShowImbalance { get; set; }

		/// <summary>
		/// A float limited to 1 through 100, so fractional ratios such as 2.5 are accepted.
		/// </summary>
		[Display(Name = "Imbalance Ratio", Order = 40, GroupName = "15. S/R Zones")]
		[Range(1, 100)]
		public float SRZonesImbalanceRatio { get; set; }

		[Display(Name = "Imbalance Algo", Order = 41, GroupName = "15. S/R Zones")]
		public ImbalanceAlgo SRZonesImbalanceAlgo { get; set; }

		/// <summary>
		/// Must be at least 1; the upper bound is simply int.MaxValue.
		/// </summary>
		[Display(Name = "Imbalance Filter", Order = 42, GroupName = "15. S/R Zones")]
		[Range(1, int.MaxValue)]
		public int SRZonesImbalanceFilter { get; set; }

		/// <summary>
		/// LadderSideMarker, like ImbalanceAlgo above, is an enum or type of this program, and its
		/// values decide the choice made here.
		/// </summary>
		[Display(Name = "Ladder marker", Order = 43, GroupName = "15. S/R Zones")]
		public LadderSideMarker SRZonesImbalanceLadderSideMarker { get; set; }

		[Display(Name = "Volume font", Order = 44, GroupName = "15. S/R Zones")]
		public SimpleFont SRZonesImbalanceFont { get; set; }

		[Display(Name = "Bid imbalance", Order = 45, GroupName = "15. S/R Zones")]
		[XmlIgnore]
		public Brush SRZonesBidImbalanceBrush { get; set; }
		[Browsable(false)]
		public string SRZonesBidImbalanceBrushSerializable
		{
		    get { return Serialize.BrushToString(SRZonesBidImbalanceBrush); }
		    set { SRZonesBidImbalanceBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Ask imbalance", Order = 46, GroupName = "15. S/R Zones")]
		[XmlIgnore]
		public Brush SRZonesAskImbalanceBrush { get; set; }
		[Browsable(false)]
		public string SRZonesAskImbalanceBrushSerializable
		{
		    get { return Serialize.BrushToString(SRZonesAskImbalanceBrush); }
		    set { SRZonesAskImbalanceBrush = Serialize.StringToBrush(value); }
		}

		#endregion // Support and resistance

		#region Bar statistics

		/// <summary>
		/// Bar statistics settings. Each Show flag in this group has its own brushes and font, and
		/// the Serializable string twins persist those brushes.
		/// </summary>
		[Display(Name = "Show percent", Order = 1, GroupName = "16. Bar Statistics")]
		public bool Stat_ShowBidAskPercent { get; set; }

		[Display(Name = "Color Bid percent", Order = 2, GroupName = "16. Bar Statistics")]
		[XmlIgnore]
		public Brush Stat_BidPercentBrush { get; set; }
		[Browsable(false)]
		public string Stat_BidPercentBrushSerializable
		{
		    get { return Serialize.BrushToString(Stat_BidPercentBrush); }
		    set { Stat_BidPercentBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Color Ask percent", Order = 3, GroupName = "16. Bar Statistics")]
		[XmlIgnore]
		public Brush Stat_AskPercentBrush { get; set; }
		[Browsable(false)]
		public string Stat_AskPercentBrushSerializable
		{
		    get { return Serialize.BrushToString(Stat_AskPercentBrush); }
		    set { Stat_AskPercentBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Font", Order = 4, GroupName = "16. Bar Statistics")]
		public SimpleFont Stat_PercentFont { get; set; }

		/// <summary>
		/// The percent box has its own bid and ask brushes and border stroke, separate from the
		/// percent text colors above.
		/// </summary>
		[Display(Name = "Show Percent box", Order = 5, GroupName = "16. Bar Statistics")]
		public bool Stat_ShowPercentBox { get; set; }

		[Display(Name = "Bid percent box", Order = 6, GroupName = "16. Bar Statistics")]
		[XmlIgnore]
		public Brush Stat_BidPercentBoxBrush { get; set; }
		[Browsable(false)]
		public string Stat_BidPercentBoxBrushSerializable
		{
		    get { return Serialize.BrushToString(Stat_BidPercentBoxBrush); }
		    set { Stat_BidPercentBoxBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Ask percent box", Order = 7, GroupName = "16. Bar Statistics")]
		[XmlIgnore]
		public Brush Stat_AskPercentBoxBrush { get; set; }
		[Browsable(false)]
		public string Stat_AskPercentBoxBrushSerializable
		{
		    get { return Serialize.BrushToString(Stat_AskPercentBoxBrush); }
		    set { Stat_AskPercentBoxBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Percent box border", Order = 8, GroupName = "16. Bar Statistics")]
		public Stroke Stat_PercentBoxStroke { get; set; }

		[Display(Name = "Show volume", Order = 10, GroupName = "16. Bar Statistics")]
		public bool Stat_ShowBarVolume { get; set; }

		[Display(Name = "Color volume", Order = 11, GroupName = "16. Bar Statistics")]
		[XmlIgnore]
		public Brush Stat_BarVolumeBrush { get; set; }
		[Browsable(false)]
		public string Stat_BarVolumeBrushSerializable
		{
		    get { return Serialize.BrushToString(Stat_BarVolumeBrush); }
		    set { Stat_BarVolumeBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Font", Order = 12, GroupName = "16. Bar Statistics")]
		public SimpleFont Stat_BarVolumeFont { get; set; }

		[Display(Name = "Show volume box", Order = 13, GroupName = "16. Bar Statistics")]
		public bool Stat_ShowBarVolumeBox { get; set; }
		/// <summary>
		/// The number of bars used by the bar statistics, at least 1.
		/// </summary>
		[Display(Name = "N bars", Order = 13, GroupName = "16. Bar Statistics")]
		[Range(1,int.MaxValue)]
		public int Stat_BarsN { get; set; }

		[Display(Name = "Volume box", Order = 14, GroupName = "16. Bar Statistics")]
		[XmlIgnore]
		public Brush Stat_BarVolumeBoxBrush { get; set; }
		[Browsable(false)]
		public string Stat_BarVolumeBoxBrushSerializable
		{
		    get { return Serialize.BrushToString(Stat_BarVolumeBoxBrush); }
		    set { Stat_BarVolumeBoxBrush = Serialize.StringToBrush(value); }
		}

		/// <summary>
		/// The stroke that outlines the volume box; the property name appears exactly as written in
		/// saved settings.
		/// </summary>
		[Display(Name = "Volume box border", Order = 15, GroupName = "16. Bar Statistics")]
		public Stroke Stat_BarVolumeBoxtSroke { get; set; }

		/// <summary>
		/// Positive and negative delta each have their own brush below, so a bar's delta sign picks
		/// the color, and a separate font draws the figures.
		/// </summary>
		[Display(Name = "Show Delta Absorption", Order = 16, GroupName = "16. Bar Statistics")]
		public bool Stat_ShowDeltaAbsorptionBox { get; set; }

		[Display(Name = "Positive Delta", Order = 17, GroupName = "16. Bar Statistics")]
		[XmlIgnore]
		public Brush Stat_BarPositiveDeltaBrush { get; set; }
		[Browsable(false)]
		public string Stat_BarPositiveDeltaBrushSerializable
		{
		    get { return Serialize.BrushToString(Stat_BarPositiveDeltaBrush); }
		    set { Stat_BarPositiveDeltaBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Negative Delta", Order = 18, GroupName = "16. Bar Statistics")]
		[XmlIgnore]
		public Brush Stat_BarNegativeDeltaBrush { get; set; }
		[Browsable(false)]
		public string Stat_BarNegativeDeltaBrushSerializable
		{
		    get { return Serialize.BrushToString(Stat_BarNegativeDeltaBrush); }
		    set { Stat_BarNegativeDeltaBrush = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Font", Order = 19, GroupName = "16. Bar Statistics")]
		public SimpleFont Stat_BarDeltaAbsorptionFont { get; set; }

		#endregion
    }
}
