using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.NinjaScript;
using NinjaTrader.Gui.Tools;

namespace IxreBex
{
	public partial class IxreBex : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase, INotifyPropertyChanged
	{
		/// <summary>
		/// The delta bar columns' names, which are also their headings.
		/// </summary>
		public const string COLUMN_BID_X_ASK = "Bid x Ask";
		public const string COLUMN_DELTA = "Delta";
		public const string COLUMN_CUM_DELTA = "Cum. delta";
		public const string COLUMN_FI_DELTA = "FI delta";
		public const string COLUMN_CUM_IMB_DELTA = "Cum. FI delta";
		public const string COLUMN_COT_DELTA = "COT delta";
		public const string COLUMN_VOLUME = "Volume";

		/// <summary>
		/// The delta bar columns by name, in drawing order.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public Dictionary<string, Column> Columns { get; private set; }

		/// <summary>
		/// The delta accumulated since the traded price last made a new high or low; each new delta
		/// bar starts from it.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public long COTDelta { get; private set; }

		/// <summary>
		/// The highest and lowest traded prices so far; NaN before the first trade.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public double vHi { get; private set; } = double.NaN;

		[Browsable(false), XmlIgnore]
		public double vLo { get; private set; } = double.NaN;

		/// <summary>
		/// The height of one tick in pixels on the last rendered scale.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public float Tick { get; private set; }

		/// <summary>
		/// The delta bars draw their text in the delta font.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public SimpleFont Font { get { return DeltaBarFont; } }

		[Display(Name = "Show headings", Order = 20, GroupName = "05. Delta bars")]
		public bool ShowHeadings { get { return IsHeaderVisible; } set { IsHeaderVisible = value; } }

		[XmlIgnore]
		[Display(Name = "Headings back color", Order = 21, GroupName = "05. Delta bars")]
		public System.Windows.Media.Brush HeaderBackColor { get { return HeaderBrush; } set { HeaderBrush = value; } }

		[Browsable(false)]
		public string HeaderBackColorSerializable
		{
			get { return Serialize.BrushToString(HeaderBackColor); }
			set { HeaderBackColor = Serialize.StringToBrush(value); }
		}

		[XmlIgnore]
		[Display(Name = "Headings text color", Order = 22, GroupName = "05. Delta bars")]
		public System.Windows.Media.Brush HeaderTextColor { get; set; }

		[Browsable(false)]
		public string HeaderTextColorSerializable
		{
			get { return Serialize.BrushToString(HeaderTextColor); }
			set { HeaderTextColor = Serialize.StringToBrush(value); }
		}

		[Display(Name = "Statistics on same line", Order = 23, GroupName = "05. Delta bars")]
		public bool StatisticsOnSameLine { get; set; }

		/// <summary>
		/// When on, the delta bars track the visible range over all bars since the last reset.
		/// </summary>
		[Display(Name = "Accumulate since last reset", Order = 24, GroupName = "05. Delta bars")]
		public bool AccumulationSinceLastStopReset { get; set; }

		[Range(0, 100)]
		[Display(Name = "Vertical margin, ticks", Order = 3, GroupName = "20. Other")]
		public int VerticalMargin { get; set; }

		/// <summary>
		/// When on, the visuals are placed on the chart itself rather than laid out in its margin.
		/// </summary>
		[Display(Name = "Arrange on chart", Order = 4, GroupName = "20. Other")]
		public bool ArrangeOnChart { get; set; }

		/// <summary>
		/// A number as plain decimal text, e.g. -1250 or 12.5.
		/// </summary>
		public static string GetDecimalString(double value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}
}
