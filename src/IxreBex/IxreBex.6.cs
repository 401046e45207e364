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
		/// WPF brushes cannot be written by XmlSerializer. Each brush is therefore marked
		/// XmlIgnore, and a string twin like this one is the member kept with saved workspaces and
		/// templates. Browsable(false) keeps the twin out of the property grid, so users only see
		/// the brush.
		/// </summary>
		[Browsable(false)]
		public string AdvancedTapeSnapshotSellTradeTextBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// Order values only sort entries inside "11. Advanced Tape Snapshot". The gaps between
		/// them (39, 40, 50, 61) leave room to insert settings without renumbering.
		/// </summary>
		[XmlIgnore]
		[Display(Name = "Opposite trade", Order = 39, GroupName = "11. Advanced Tape Snapshot")]
		public Brush AdvancedTapeSnapshotOppositeTradeBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string AdvancedTapeSnapshotOppositeTradeBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// Stroke bundles colour, dash style and width. Unlike the brushes it has no XmlIgnore or
		/// string twin beside it.
		/// </summary>
		[Display(Name = "Trade border", Order = 40, GroupName = "11. Advanced Tape Snapshot")]
		public Stroke AdvancedTapeSnapshotTradeStroke
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Show icebergs", Order = 50, GroupName = "11. Advanced Tape Snapshot")]
		public bool ShowAdvancedTapeSnapshotIcebergs
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		[XmlIgnore]
		[Display(Name = "Bid iceberg", Order = 51, GroupName = "11. Advanced Tape Snapshot")]
		public Brush AdvancedTapeSnapshotBidIcebergBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string AdvancedTapeSnapshotBidIcebergBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[XmlIgnore]
		[Display(Name = "Ask iceberg", Order = 52, GroupName = "11. Advanced Tape Snapshot")]
		public Brush AdvancedTapeSnapshotAskIcebergBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string AdvancedTapeSnapshotAskIcebergBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// SimpleFont carries no XmlIgnore or string twin either, unlike the brush settings in this
		/// group.
		/// </summary>
		[Display(Name = "Font", Order = 61, GroupName = "11. Advanced Tape Snapshot")]
		public SimpleFont AdvancedTapeSnapshotFont
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// Group names begin with a number so the property grid lists the sections in that order.
		/// Order restarts at 1 in each group.
		/// </summary>
		[Display(Name = "Show", Order = 1, GroupName = "12. Extreme Ratios")]
		public bool ShowExtremeRatios
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// Range only lets the property grid refuse negative input. The upper bound is open.
		/// </summary>
		[Display(Name = "Rejected price", Order = 2, GroupName = "12. Extreme Ratios")]
		[Range(0, double.MaxValue)]
		public double RejectedPrice
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		[Display(Name = "Defended price", Order = 3, GroupName = "12. Extreme Ratios")]
		[Range(0, double.MaxValue)]
		public double DefendedPrice
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		/// <summary>
		/// Start and end brushes come in pairs for up bars and for down bars. A change to one side
		/// usually needs the matching change on the other.
		/// </summary>
		[Display(Name = "Up bar mark start", Order = 4, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush UpBarMarkStartBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string UpBarMarkStartBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Up bar mark end", Order = 5, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush UpBarMarkEndBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string UpBarMarkEndBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Up bar mark border", Order = 6, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush UpBarMarkBorderBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string UpBarMarkBorderBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Down bar mark start", Order = 7, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush DownBarMarkStartBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string DownBarMarkStartBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Down bar mark end", Order = 8, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush DownBarMarkEndBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string DownBarMarkEndBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Down bar mark border", Order = 9, GroupName = "12. Extreme Ratios")]
		[XmlIgnore]
		public Brush DownBarMarkBorderBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string DownBarMarkBorderBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Show", Order = 1, GroupName = "13. Unfinished auction")]
		public bool ShowUnfinishedAuction
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// The display name "Bar" is all the property grid shows for this option. Keep the name and
		/// the label in step if either changes.
		/// </summary>
		[Display(Name = "Bar", Order = 2, GroupName = "13. Unfinished auction")]
		public bool ShowUnfinishedAuctionByBarType
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		[Display(Name = "UA up extreme back color", Order = 3, GroupName = "13. Unfinished auction")]
		[XmlIgnore]
		public Brush UnfinishedAuctionUpBackBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string UnfinishedAuctionUpBackBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "UA up extreme border", Order = 4, GroupName = "13. Unfinished auction")]
		[XmlIgnore]
		public Brush UnfinishedAuctionUpBorderBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string UnfinishedAuctionUpBorderBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "UA down extreme back color", Order = 5, GroupName = "13. Unfinished auction")]
		[XmlIgnore]
		public Brush UnfinishedAuctionDownBackBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string UnfinishedAuctionDownBackBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "UA down extreme border", Order = 6, GroupName = "13. Unfinished auction")]
		[XmlIgnore]
		public Brush UnfinishedAuctionDownBorderBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string UnfinishedAuctionDownBorderBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// The naked-UA options sit after the colours because their Order values (7 and 8) are
		/// higher. They do not depend on the colours.
		/// </summary>
		[Display(Name = "Show naked UA", Order = 7, GroupName = "13. Unfinished auction")]
		public bool ShowNakedUnfinishedAuction
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		[Display(Name = "Extend naked UA", Order = 8, GroupName = "13. Unfinished auction")]
		public bool ExtendNakedUnfinishedAuction
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		[Display(Name = "Naked UA line", Order = 9, GroupName = "13. Unfinished auction")]
		public Stroke UnfinishedAuctionNakedStroke
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Show", Order = 1, GroupName = "14. Price marker")]
		public bool ShowPriceLine
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// The property grid accepts only 30 to 1000 here. A value outside that range is refused at
		/// input and never reaches the setter from the grid.
		/// </summary>
		[Display(Name = "Width", Order = 2, GroupName = "14. Price marker")]
		[Range(30, 1000)]
		public int PriceLineWidth
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		[Display(Name = "Line", Order = 3, GroupName = "14. Price marker")]
		public Stroke PriceLineStroke
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// Order jumps from 3 to 10, leaving free slots between the line settings and the
		/// value-label settings.
		/// </summary>
		[Display(Name = "Background", Order = 10, GroupName = "14. Price marker")]
		[XmlIgnore]
		public Brush PriceLineBackgroundBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string PriceLineBackgroundBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Value", Order = 11, GroupName = "14. Price marker")]
		[XmlIgnore]
		public Brush PriceLineValueBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string PriceLineValueBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Font", Order = 12, GroupName = "14. Price marker")]
		public SimpleFont PriceLineValueFont
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		[Display(Name = "Show", Order = 1, GroupName = "15. S/R Zones")]
		public bool SRZonesShow
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// The lower bound of 1 keeps a zone from being defined by zero levels. The upper bound of
		/// 1000 caps the user entry.
		/// </summary>
		[Display(Name = "Number of consecutive levels", Order = 2, GroupName = "15. S/R Zones")]
		[Range(1, 1000)]
		public int SRZonesConsecutiveLevels
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		/// <summary>
		/// Zero is allowed, which lets a user set no volume floor. The cap of 10,000,000 still fits
		/// well inside int.
		/// </summary>
		[Display(Name = "Minimum total volume", Order = 3, GroupName = "15. S/R Zones")]
		[Range(0, 10000000)]
		public int SRZonesMinimumTotalVolume
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		/// <summary>
		/// The enum is shown as a drop-down in the property grid. Enums serialize to XML by name,
		/// so no string twin is needed.
		/// </summary>
		[Display(Name = "S/R valid until when?", Order = 4, GroupName = "15. S/R Zones")]
		public SRZonesValidation SRZonesValidation
		{
			get
			{
				return default(SRZonesValidation);
			}
			set
			{
			}
		}
		[Display(Name = "Show History", Order = 5, GroupName = "15. S/R Zones")]
		public bool SRZonesShowHistorical
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// Zone colours start at Order 10, which keeps them below the rule settings numbered 1 to 5
		/// in this group.
		/// </summary>
		[Display(Name = "Support", Order = 10, GroupName = "15. S/R Zones")]
		[XmlIgnore]
		public Brush SRZonesSupportBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string SRZonesSupportBrushSerializable
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
	}
}
