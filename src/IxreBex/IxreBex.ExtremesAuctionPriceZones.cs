/*
 * Holds the settings for five indicator features as backing fields and properties on one partial
 * class: the advanced tape snapshot, extreme ratios, unfinished auctions, the price marker and S/R
 * zones. Display attributes place each property in a numbered property-grid group at a given
 * position. Range attributes give the grid its bounds, but the plain setters do not enforce them.
 * Brush properties are kept out of XML with XmlIgnore and saved instead through hidden string
 * companions that use Serialize.BrushToString and StringToBrush. On save the companion getter is
 * read; on load the companion setter runs and writes back through the Brush property.
 */
#region Using declarations

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.NinjaScript;
using NinjaTrader.Gui.Tools;
using IxreBex;
using NinjaTrader.Data;
using Brush = System.Windows.Media.Brush;


#endregion

namespace IxreBex
{
	public partial class IxreBex : IndicatorRenderBase, INotifyPropertyChanged
	{
		/// <summary>
		/// Only the bool flags have initializers here, so each starts true. The brush, stroke,
		/// font, numeric and enum fields start at their type defaults (null or zero) when the
		/// instance is constructed, until something assigns them.
		/// </summary>
		private Brush _AdvancedTapeSnapshotOppositeTradeBrush;
		private Stroke _AdvancedTapeSnapshotTradeStroke;
		private bool _ShowAdvancedTapeSnapshotIcebergs = true;
		private Brush _AdvancedTapeSnapshotBidIcebergBrush;
		private Brush _AdvancedTapeSnapshotAskIcebergBrush;
		private SimpleFont _AdvancedTapeSnapshotFont;
		private bool _ShowExtremeRatios = true;
		/// <summary>
		/// These prices are plain doubles. The only limit on them is the Range attribute on their
		/// properties, which the setters do not apply.
		/// </summary>
		private double _RejectedPrice;
		private double _DefendedPrice;
		private Brush _UpBarMarkStartBrush;
		private Brush _UpBarMarkEndBrush;
		private Brush _UpBarMarkBorderBrush;
		private Brush _DownBarMarkStartBrush;
		private Brush _DownBarMarkEndBrush;
		private Brush _DownBarMarkBorderBrush;
		private bool _ShowUnfinishedAuction = true;
		private bool _ShowUnfinishedAuctionByBarType = true;
		private Brush _UnfinishedAuctionUpBackBrush;
		private Brush _UnfinishedAuctionUpBorderBrush;
		private Brush _UnfinishedAuctionDownBackBrush;
		private Brush _UnfinishedAuctionDownBorderBrush;
		private bool _ShowNakedUnfinishedAuction = true;
		private bool _ExtendNakedUnfinishedAuction = true;
		private Stroke _UnfinishedAuctionNakedStroke;
		private bool _ShowPriceLine = true;
		private int _PriceLineWidth;
		private Stroke _PriceLineStroke;
		private Brush _PriceLineBackgroundBrush;
		private Brush _PriceLineValueBrush;
		private SimpleFont _PriceLineValueFont;
		private bool _SRZonesShow = true;
		private int _SRZonesConsecutiveLevels;
		private int _SRZonesMinimumTotalVolume;
		/// <summary>
		/// Has no initializer, so it starts at the enum member whose underlying value is zero.
		/// </summary>
		private SRZonesValidation _SRZonesValidation;
		private bool _SRZonesShowHistorical = true;
		private Brush _SRZonesSupportBrush;

		/// <summary>
		/// Browsable(false) keeps this string out of the property grid while it is still
		/// serialized. The getter converts AdvancedTapeSnapshotSellTradeTextBrush to a string, and
		/// the setter parses a string back into that brush.
		/// </summary>
		[Browsable(false)]
		public string AdvancedTapeSnapshotSellTradeTextBrushSerializable
		{
			get
			{
				// Read when settings are saved, so the string reflects whichever brush is assigned
				// at that moment.
				return Serialize.BrushToString(AdvancedTapeSnapshotSellTradeTextBrush);
			}
			set
			{
				// Assigns through the public property rather than a field, so that property's
				// setter runs on load exactly as it would for a grid edit.
				AdvancedTapeSnapshotSellTradeTextBrush = Serialize.StringToBrush(value);
			}
		}
		/// <summary>
		/// Without XmlIgnore, the WPF Brush object itself would be handed to the XML serializer, in
		/// addition to its string companion.
		/// </summary>
		[XmlIgnore]
		[Display(Name = "Opposite trade", Order = 39, GroupName = "11. Advanced Tape Snapshot")]
		public Brush AdvancedTapeSnapshotOppositeTradeBrush
		{
			get
			{
				return _AdvancedTapeSnapshotOppositeTradeBrush;
			}
			set
			{
				_AdvancedTapeSnapshotOppositeTradeBrush = value;
			}
		}

		/// <summary>
		/// Follows the same round trip as the companion above, but for the opposite-trade brush.
		/// The getter's string is what persists, and the setter rebuilds the Brush from it.
		/// </summary>
		[Browsable(false)]
		public string AdvancedTapeSnapshotOppositeTradeBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(AdvancedTapeSnapshotOppositeTradeBrush);
			}
			set
			{
				AdvancedTapeSnapshotOppositeTradeBrush = Serialize.StringToBrush(value);
			}
		}
		/// <summary>
		/// Stroke is neither marked XmlIgnore nor paired with a string companion, so the XML
		/// serializer processes this property directly.
		/// </summary>
		[Display(Name = "Trade border", Order = 40, GroupName = "11. Advanced Tape Snapshot")]
		public Stroke AdvancedTapeSnapshotTradeStroke
		{
			get
			{
				return _AdvancedTapeSnapshotTradeStroke;
			}
			set
			{
				_AdvancedTapeSnapshotTradeStroke = value;
			}
		}
		/// <summary>
		/// Order values in this group skip numbers (39, 40, 50, 51, 52, 61). Only their relative
		/// order affects the grid, so a new setting can take an unused number without renumbering
		/// the rest.
		/// </summary>
		[Display(Name = "Show icebergs", Order = 50, GroupName = "11. Advanced Tape Snapshot")]
		public bool ShowAdvancedTapeSnapshotIcebergs
		{
			get
			{
				return _ShowAdvancedTapeSnapshotIcebergs;
			}
			set
			{
				_ShowAdvancedTapeSnapshotIcebergs = value;
			}
		}
		[XmlIgnore]
		[Display(Name = "Bid iceberg", Order = 51, GroupName = "11. Advanced Tape Snapshot")]
		public Brush AdvancedTapeSnapshotBidIcebergBrush
		{
			get
			{
				return _AdvancedTapeSnapshotBidIcebergBrush;
			}
			set
			{
				_AdvancedTapeSnapshotBidIcebergBrush = value;
			}
		}

		/// <summary>
		/// The bid and ask iceberg brushes each have their own companion. Deleting either companion
		/// would leave that brush with no persisted form, because the Brush property itself is
		/// XmlIgnore.
		/// </summary>
		[Browsable(false)]
		public string AdvancedTapeSnapshotBidIcebergBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(AdvancedTapeSnapshotBidIcebergBrush);
			}
			set
			{
				AdvancedTapeSnapshotBidIcebergBrush = Serialize.StringToBrush(value);
			}
		}
		[XmlIgnore]
		[Display(Name = "Ask iceberg", Order = 52, GroupName = "11. Advanced Tape Snapshot")]
		public Brush AdvancedTapeSnapshotAskIcebergBrush
		{
			get
			{
				return _AdvancedTapeSnapshotAskIcebergBrush;
			}
			set
			{
				_AdvancedTapeSnapshotAskIcebergBrush = value;
			}
		}

		[Browsable(false)]
		public string AdvancedTapeSnapshotAskIcebergBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(AdvancedTapeSnapshotAskIcebergBrush);
			}
			set
			{
				AdvancedTapeSnapshotAskIcebergBrush = Serialize.StringToBrush(value);
			}
		}
		/// <summary>
		/// Like the stroke above, this SimpleFont has no XmlIgnore and no string form, so it is
		/// serialized as the property itself.
		/// </summary>
		[Display(Name = "Font", Order = 61, GroupName = "11. Advanced Tape Snapshot")]
		public SimpleFont AdvancedTapeSnapshotFont
		{
			get
			{
				return _AdvancedTapeSnapshotFont;
			}
			set
			{
				_AdvancedTapeSnapshotFont = value;
			}
		}
		/// <summary>
		/// Group names begin with "11." through "15.", so the groups sort in that sequence. Order
		/// restarts at 1 inside each group, which means the same Order number in two groups causes
		/// no clash.
		/// </summary>
		[Display(Name = "Show", Order = 1, GroupName = "12. Extreme Ratios")]
		public bool ShowExtremeRatios
		{
			get
			{
				return _ShowExtremeRatios;
			}
			set
			{
				_ShowExtremeRatios = value;
			}
		}
		/// <summary>
		/// The grid uses Range(0, double.MaxValue) to reject negative entries. This setter stores
		/// any double unchanged, so a negative value assigned from code, such as -1.5, is kept as
		/// -1.5.
		/// </summary>
		[Display(Name = "Rejected price", Order = 2, GroupName = "12. Extreme Ratios")]
		[Range(0, double.MaxValue)]
		public double RejectedPrice
		{
			get
			{
				return _RejectedPrice;
			}
			set
			{
				_RejectedPrice = value;
			}
		}
		[Display(Name = "Defended price", Order = 3, GroupName = "12. Extreme Ratios")]
		[Range(0, double.MaxValue)]
		public double DefendedPrice
		{
			get
			{
				return _DefendedPrice;
			}
			set
			{
				_DefendedPrice = value;
			}
		}
		/// <summary>
		/// Here Display comes before XmlIgnore, the reverse of the tape snapshot brushes. Attribute
		/// order has no effect in C#, so both forms behave the same.
		/// </summary>
		[Display(Name = "Up bar mark start", Order = 4, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush UpBarMarkStartBrush
		{
			get
			{
				return _UpBarMarkStartBrush;
			}
			set
			{
				_UpBarMarkStartBrush = value;
			}
		}

		/// <summary>
		/// Each up and down bar mark brush (start, end, border) has its own companion with the same
		/// shape. The grid edits the Brush, and XML holds only these strings.
		/// </summary>
		[Browsable(false)]
		public string UpBarMarkStartBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(UpBarMarkStartBrush);
			}
			set
			{
				UpBarMarkStartBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "Up bar mark end", Order = 5, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush UpBarMarkEndBrush
		{
			get
			{
				return _UpBarMarkEndBrush;
			}
			set
			{
				_UpBarMarkEndBrush = value;
			}
		}

		[Browsable(false)]
		public string UpBarMarkEndBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(UpBarMarkEndBrush);
			}
			set
			{
				UpBarMarkEndBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "Up bar mark border", Order = 6, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush UpBarMarkBorderBrush
		{
			get
			{
				return _UpBarMarkBorderBrush;
			}
			set
			{
				_UpBarMarkBorderBrush = value;
			}
		}

		[Browsable(false)]
		public string UpBarMarkBorderBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(UpBarMarkBorderBrush);
			}
			set
			{
				UpBarMarkBorderBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "Down bar mark start", Order = 7, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush DownBarMarkStartBrush
		{
			get
			{
				return _DownBarMarkStartBrush;
			}
			set
			{
				_DownBarMarkStartBrush = value;
			}
		}

		[Browsable(false)]
		public string DownBarMarkStartBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(DownBarMarkStartBrush);
			}
			set
			{
				DownBarMarkStartBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "Down bar mark end", Order = 8, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush DownBarMarkEndBrush
		{
			get
			{
				return _DownBarMarkEndBrush;
			}
			set
			{
				_DownBarMarkEndBrush = value;
			}
		}

		[Browsable(false)]
		public string DownBarMarkEndBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(DownBarMarkEndBrush);
			}
			set
			{
				DownBarMarkEndBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "Down bar mark border", Order = 9, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush DownBarMarkBorderBrush
		{
			get
			{
				return _DownBarMarkBorderBrush;
			}
			set
			{
				_DownBarMarkBorderBrush = value;
			}
		}

		[Browsable(false)]
		public string DownBarMarkBorderBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(DownBarMarkBorderBrush);
			}
			set
			{
				DownBarMarkBorderBrush = Serialize.StringToBrush(value);
			}
		}
		/// <summary>
		/// Default true from its field initializer. Of this group's settings, only the brush
		/// properties get string companions; the bools and the stroke are serialized as they are.
		/// </summary>
		[Display(Name = "Show", Order = 1, GroupName = "13. Unfinished auction")]
		public bool ShowUnfinishedAuction
		{
			get
			{
				return _ShowUnfinishedAuction;
			}
			set
			{
				_ShowUnfinishedAuction = value;
			}
		}
		/// <summary>
		/// The grid label is "Bar" while the property name is ShowUnfinishedAuctionByBarType. A
		/// search for the label text will not reach the code name.
		/// </summary>
		[Display(Name = "Bar", Order = 2, GroupName = "13. Unfinished auction")]
		public bool ShowUnfinishedAuctionByBarType
		{
			get
			{
				return _ShowUnfinishedAuctionByBarType;
			}
			set
			{
				_ShowUnfinishedAuctionByBarType = value;
			}
		}
		[Display(Name = "UA up extreme back color", Order = 3, GroupName = "13. Unfinished auction")]
		[XmlIgnore]
		public Brush UnfinishedAuctionUpBackBrush
		{
			get
			{
				return _UnfinishedAuctionUpBackBrush;
			}
			set
			{
				_UnfinishedAuctionUpBackBrush = value;
			}
		}

		/// <summary>
		/// Writes through UnfinishedAuctionUpBackBrush, so loading a saved string replaces
		/// _UnfinishedAuctionUpBackBrush the same way a grid edit does.
		/// </summary>
		[Browsable(false)]
		public string UnfinishedAuctionUpBackBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(UnfinishedAuctionUpBackBrush);
			}
			set
			{
				UnfinishedAuctionUpBackBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "UA up extreme border", Order = 4, GroupName = "13. Unfinished auction")]
		[XmlIgnore]
		public Brush UnfinishedAuctionUpBorderBrush
		{
			get
			{
				return _UnfinishedAuctionUpBorderBrush;
			}
			set
			{
				_UnfinishedAuctionUpBorderBrush = value;
			}
		}

		[Browsable(false)]
		public string UnfinishedAuctionUpBorderBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(UnfinishedAuctionUpBorderBrush);
			}
			set
			{
				UnfinishedAuctionUpBorderBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "UA down extreme back color", Order = 5, GroupName = "13. Unfinished auction")]
		[XmlIgnore]
		public Brush UnfinishedAuctionDownBackBrush
		{
			get
			{
				return _UnfinishedAuctionDownBackBrush;
			}
			set
			{
				_UnfinishedAuctionDownBackBrush = value;
			}
		}

		[Browsable(false)]
		public string UnfinishedAuctionDownBackBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(UnfinishedAuctionDownBackBrush);
			}
			set
			{
				UnfinishedAuctionDownBackBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "UA down extreme border", Order = 6, GroupName = "13. Unfinished auction")]
		[XmlIgnore]
		public Brush UnfinishedAuctionDownBorderBrush
		{
			get
			{
				return _UnfinishedAuctionDownBorderBrush;
			}
			set
			{
				_UnfinishedAuctionDownBorderBrush = value;
			}
		}

		[Browsable(false)]
		public string UnfinishedAuctionDownBorderBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(UnfinishedAuctionDownBorderBrush);
			}
			set
			{
				UnfinishedAuctionDownBorderBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "Show naked UA", Order = 7, GroupName = "13. Unfinished auction")]
		public bool ShowNakedUnfinishedAuction
		{
			get
			{
				return _ShowNakedUnfinishedAuction;
			}
			set
			{
				_ShowNakedUnfinishedAuction = value;
			}
		}
		[Display(Name = "Extend naked UA", Order = 8, GroupName = "13. Unfinished auction")]
		public bool ExtendNakedUnfinishedAuction
		{
			get
			{
				return _ExtendNakedUnfinishedAuction;
			}
			set
			{
				_ExtendNakedUnfinishedAuction = value;
			}
		}
		/// <summary>
		/// Stroke for the naked unfinished auction line. Like the other strokes here, it has no
		/// string companion.
		/// </summary>
		[Display(Name = "Naked UA line", Order = 9, GroupName = "13. Unfinished auction")]
		public Stroke UnfinishedAuctionNakedStroke
		{
			get
			{
				return _UnfinishedAuctionNakedStroke;
			}
			set
			{
				_UnfinishedAuctionNakedStroke = value;
			}
		}
		/// <summary>
		/// Default true from its field initializer, so the price marker group is enabled on a fresh
		/// instance.
		/// </summary>
		[Display(Name = "Show", Order = 1, GroupName = "14. Price marker")]
		public bool ShowPriceLine
		{
			get
			{
				return _ShowPriceLine;
			}
			set
			{
				_ShowPriceLine = value;
			}
		}
		/// <summary>
		/// Range limits grid entries to 30 through 1000. The field has no initializer and starts at
		/// 0, which is outside that range until something assigns it. A value such as 10 set from
		/// code is also stored as-is.
		/// </summary>
		[Display(Name = "Width", Order = 2, GroupName = "14. Price marker")]
		[Range(30, 1000)]
		public int PriceLineWidth
		{
			get
			{
				return _PriceLineWidth;
			}
			set
			{
				_PriceLineWidth = value;
			}
		}
		[Display(Name = "Line", Order = 3, GroupName = "14. Price marker")]
		public Stroke PriceLineStroke
		{
			get
			{
				return _PriceLineStroke;
			}
			set
			{
				_PriceLineStroke = value;
			}
		}
		[Display(Name = "Background", Order = 10, GroupName = "14. Price marker")]
		[XmlIgnore]
		public Brush PriceLineBackgroundBrush
		{
			get
			{
				return _PriceLineBackgroundBrush;
			}
			set
			{
				_PriceLineBackgroundBrush = value;
			}
		}

		/// <summary>
		/// Both price marker brushes (background and value) persist only through these hidden
		/// strings. A Brush assigned to the property is saved on the next read of this getter.
		/// </summary>
		[Browsable(false)]
		public string PriceLineBackgroundBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(PriceLineBackgroundBrush);
			}
			set
			{
				PriceLineBackgroundBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "Value", Order = 11, GroupName = "14. Price marker")]
		[XmlIgnore]
		public Brush PriceLineValueBrush
		{
			get
			{
				return _PriceLineValueBrush;
			}
			set
			{
				_PriceLineValueBrush = value;
			}
		}

		[Browsable(false)]
		public string PriceLineValueBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(PriceLineValueBrush);
			}
			set
			{
				PriceLineValueBrush = Serialize.StringToBrush(value);
			}
		}
		[Display(Name = "Font", Order = 12, GroupName = "14. Price marker")]
		public SimpleFont PriceLineValueFont
		{
			get
			{
				return _PriceLineValueFont;
			}
			set
			{
				_PriceLineValueFont = value;
			}
		}
		[Display(Name = "Show", Order = 1, GroupName = "15. S/R Zones")]
		public bool SRZonesShow
		{
			get
			{
				return _SRZonesShow;
			}
			set
			{
				_SRZonesShow = value;
			}
		}
		/// <summary>
		/// Range(1, 1000) keeps the grid from accepting zero levels. The field still starts at 0
		/// until assigned, and the setter stores any int, including 0 or negative values from code.
		/// </summary>
		[Display(Name = "Number of consecutive levels", Order = 2, GroupName = "15. S/R Zones")]
		[Range(1, 1000)]
		public int SRZonesConsecutiveLevels
		{
			get
			{
				return _SRZonesConsecutiveLevels;
			}
			set
			{
				_SRZonesConsecutiveLevels = value;
			}
		}
		/// <summary>
		/// Zero is both a permitted grid value under Range(0, 10000000) and the field's starting
		/// value. The upper bound of ten million applies only to grid input.
		/// </summary>
		[Display(Name = "Minimum total volume", Order = 3, GroupName = "15. S/R Zones")]
		[Range(0, 10000000)]
		public int SRZonesMinimumTotalVolume
		{
			get
			{
				return _SRZonesMinimumTotalVolume;
			}
			set
			{
				_SRZonesMinimumTotalVolume = value;
			}
		}
		/// <summary>
		/// The property has the same name as its enum type, SRZonesValidation. C# resolves each use
		/// from context, so references inside this class may mean either the type or the property.
		/// </summary>
		[Display(Name = "S/R valid until when?", Order = 4, GroupName = "15. S/R Zones")]
		public SRZonesValidation SRZonesValidation
		{
			get
			{
				return _SRZonesValidation;
			}
			set
			{
				_SRZonesValidation = value;
			}
		}
		/// <summary>
		/// Default true from its field initializer, alongside SRZonesShow, which also starts true.
		/// </summary>
		[Display(Name = "Show History", Order = 5, GroupName = "15. S/R Zones")]
		public bool SRZonesShowHistorical
		{
			get
			{
				return _SRZonesShowHistorical;
			}
			set
			{
				_SRZonesShowHistorical = value;
			}
		}
		[Display(Name = "Support", Order = 10, GroupName = "15. S/R Zones")]
		[XmlIgnore]
		public Brush SRZonesSupportBrush
		{
			get
			{
				return _SRZonesSupportBrush;
			}
			set
			{
				_SRZonesSupportBrush = value;
			}
		}

		/// <summary>
		/// Like every other companion in this file, it is Browsable(false). SRZonesSupportBrush
		/// therefore persists without a second, string-typed entry appearing in the grid.
		/// </summary>
		[Browsable(false)]
		public string SRZonesSupportBrushSerializable
		{
			get
			{
				return Serialize.BrushToString(SRZonesSupportBrush);
			}
			set
			{
				SRZonesSupportBrush = Serialize.StringToBrush(value);
			}
		}
	}
}
