/*
 * Defines the indicator's user settings for the session bar's initial balance (IB), a Level II
 * ladder and an advanced tape snapshot, as properties shown on the indicator's property grid. Each
 * setting is a private field behind a plain get/set pair. Display places the setting by group name
 * and order, and Range bounds the values that the grid accepts. Brush properties are kept out of
 * XML by XmlIgnore. Each is saved through a hidden string twin that calls Serialize.BrushToString
 * on save and Serialize.StringToBrush on load. That twin writes through the public Brush property,
 * so both names reach the same field.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui;
using NinjaTrader.Gui.NinjaScript;
using NinjaTrader.Gui.Tools;

#endregion

namespace IxreBex
{
    public partial class IxreBex : IndicatorRenderBase, INotifyPropertyChanged
    {
        /// <summary>
        /// The bool initializers turn every Show and Autoscale option on for a new instance. The
        /// int and float fields start at 0, and the Brush, Stroke and SimpleFont fields start at
        /// null, until something assigns them. A 0 here is below every Range minimum in this file.
        /// </summary>
        private bool _AutoscaleSession = true;
        private int _IBDurationMin;
        private Stroke _IBStroke;
        private bool _ShowLevelII = true;
        private int _LevelIIDepth;
        private int _LevelIIWidth;
        private Brush _LevelIIBidBrush;
        private Brush _LevelIIAskBrush;
        private Brush _LevelIILadderBorderBrush;
        private bool _ShowLevelIIVolumes = true;
        private Brush _LevelIIBidVolumeBrush;
        private Brush _LevelIIAskVolumeBrush;
        private SimpleFont _LevelIIFont;
        /// <summary>
        /// Held as float, but RangeAttribute compares it as a double against the bounds 0.01 and
        /// 100 given on LevelIIImbalanceRatio.
        /// </summary>
        private float _LevelIIImbalanceRatio;
        private bool _ShowLevelIIImbalance = true;
        private Brush _LevelIIImbalanceBidBrush;
        private Brush _LevelIIImbalanceAskBrush;
        private bool _ShowAdvancedTapeSnapshot = true;
        private int _AdvancedTapeSnapshotWidth;
        private bool _ShowAdvancedTapeSnapshotDOM = true;
        private int _AdvancedTapeSnapshotDepth;
        private Brush _AdvancedTapeSnapshotDOMBidsBrush;
        private Brush _AdvancedTapeSnapshotDOMOffersBrush;
        private Brush _AdvancedTapeSnapshotDOMTotalBrush;
        private bool _ShowAdvancedTapeSnapshotDOMDelta = true;
        private int _AdvancedTapeSnapshotDeltaDepth;
        private Brush _AdvancedTapeSnapshotDeltaBrush;
        private Brush _AdvancedTapeSnapshotDeltaTotalBrush;
        private bool _ShowAdvancedTapeSnapshotNumericVP = true;
        private int _ShowAdvancedTapeSnapshotNumericVPInterval;
        private Brush _AdvancedTapeSnapshotVPBuyBrush;
        private Brush _AdvancedTapeSnapshotVPSellBrush;
        private Brush _AdvancedTapeSnapshotBuyTradeBrush;
        private Brush _AdvancedTapeSnapshotBuyTradeTextBrush;
        private Brush _AdvancedTapeSnapshotSellTradeBrush;
        private Brush _AdvancedTapeSnapshotSellTradeTextBrush;

        /// <summary>
        /// Like every accessor in this file, it reads or writes the field directly and raises no
        /// PropertyChanged event, even though the class declares INotifyPropertyChanged.
        /// </summary>
        [Display(Name="Autoscale", Order=3, GroupName="09. Session bar")]
        public bool AutoscaleSession
        {
            get { return _AutoscaleSession; }
            set { _AutoscaleSession = value; }
        }

        /// <summary>
        /// The upper bound is 24 × 60 = 1440 minutes, so the longest IB the grid accepts spans one
        /// full day. Range is only metadata: the setter itself stores any int, including 0 or a
        /// negative value assigned from code.
        /// </summary>
        [Range(1, 1440)]
        [Display(Name="IB duration, min", Order=4, GroupName="09. Session bar")]
        public int IBDurationMin
        {
            get { return _IBDurationMin; }
            set { _IBDurationMin = value; }
        }

        /// <summary>
        /// Stroke has no XmlIgnore and no string twin, so it is written to XML as its own object.
        /// The Brush settings take a different route.
        /// </summary>
        [Display(Name="IB", Order=5, GroupName="09. Session bar")]
        public Stroke IBStroke
        {
            get { return _IBStroke; }
            set { _IBStroke = value; }
        }

        [Display(Name="Show", Order=1, GroupName="10. Level II")]
        public bool ShowLevelII
        {
            get { return _ShowLevelII; }
            set { _ShowLevelII = value; }
        }

        /// <summary>
        /// Both bounds are inclusive, so the grid accepts 1 through 1000 levels. The same 1..1000
        /// range is used by the snapshot DOM depth and the delta depth below.
        /// </summary>
        [Display(Name="Market depth", Order=2, GroupName="10. Level II")]
        [Range(1, 1000)]
        public int LevelIIDepth
        {
            get { return _LevelIIDepth; }
            set { _LevelIIDepth = value; }
        }

        /// <summary>
        /// Pixel width of the ladder. The grid accepts 60..1500, a narrower floor than the
        /// snapshot's 20.
        /// </summary>
        [Range(60, 1500)]
        [Display(Name="Width, px", Order=3, GroupName="10. Level II")]
        public int LevelIIWidth
        {
            get { return _LevelIIWidth; }
            set { _LevelIIWidth = value; }
        }

        /// <summary>
        /// Brush is an abstract WPF type, so XmlSerializer cannot rebuild it. XmlIgnore skips it on
        /// save, and the colour is carried by LevelIIBidBrushSerializable instead.
        /// </summary>
        [Display(Name="Bid ladder", Order=4, GroupName="10. Level II")]
        [XmlIgnore]
        public Brush LevelIIBidBrush
        {
            get { return _LevelIIBidBrush; }
            set { _LevelIIBidBrush = value; }
        }

        /// <summary>
        /// Browsable(false) hides this string from the grid while XmlSerializer still reads and
        /// writes it. The XML element name comes from the property name, so renaming it would stop
        /// saved settings from restoring the bid colour.
        /// </summary>
        [Browsable(false)]
        public string LevelIIBidBrushSerializable
        {
            // Goes through the public LevelIIBidBrush property rather than the field, so any logic
            // later added to that getter also applies on save.
            get { return Serialize.BrushToString(LevelIIBidBrush); }
            set { LevelIIBidBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name="Ask ladder", Order=5, GroupName="10. Level II")]
        public Brush LevelIIAskBrush
        {
            get { return _LevelIIAskBrush; }
            set { _LevelIIAskBrush = value; }
        }

        /// <summary>
        /// Same twin pattern as the bid ladder. The getter runs on save, and the setter runs on
        /// load when StringToBrush turns the stored text back into a Brush.
        /// </summary>
        [Browsable(false)]
        public string LevelIIAskBrushSerializable
        {
            get { return Serialize.BrushToString(LevelIIAskBrush); }
            set { LevelIIAskBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name="Ladder border", Order=7, GroupName="10. Level II")]
        public Brush LevelIILadderBorderBrush
        {
            get { return _LevelIILadderBorderBrush; }
            set { _LevelIILadderBorderBrush = value; }
        }

        /// <summary>
        /// The name leaves out "Brush", unlike its neighbours. It is the stored XML key, so it must
        /// stay as written for saved settings to load.
        /// </summary>
        [Browsable(false)]
        public string LevelIILadderBorderSerializable
        {
            get { return Serialize.BrushToString(LevelIILadderBorderBrush); }
            set { LevelIILadderBorderBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Toggles the volume figures as a setting of its own, separate from the bid and ask volume
        /// colours that follow.
        /// </summary>
        [Display(Name="Show volumes", Order=8, GroupName="10. Level II")]
        public bool ShowLevelIIVolumes
        {
            get { return _ShowLevelIIVolumes; }
            set { _ShowLevelIIVolumes = value; }
        }

        [XmlIgnore]
        [Display(Name="Bid volume", Order=9, GroupName="10. Level II")]
        public Brush LevelIIBidVolumeBrush
        {
            get { return _LevelIIBidVolumeBrush; }
            set { _LevelIIBidVolumeBrush = value; }
        }

        /// <summary>
        /// String twin for the bid volume colour. Saving and loading go through the public property
        /// in the same way as the ladder colours.
        /// </summary>
        [Browsable(false)]
        public string LevelIIBidVolumeBrushSerializable
        {
            get { return Serialize.BrushToString(LevelIIBidVolumeBrush); }
            set { LevelIIBidVolumeBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name="Ask volume", Order=10, GroupName="10. Level II")]
        [XmlIgnore]
        public Brush LevelIIAskVolumeBrush
        {
            get { return _LevelIIAskVolumeBrush; }
            set { _LevelIIAskVolumeBrush = value; }
        }

        [Browsable(false)]
        public string LevelIIAskVolumeBrushSerializable
        {
            get { return Serialize.BrushToString(LevelIIAskVolumeBrush); }
            set { LevelIIAskVolumeBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// SimpleFont has no XmlIgnore, so it is serialized directly, like IBStroke, with no string
        /// twin.
        /// </summary>
        [Display(Name="Font", Order=12, GroupName="10. Level II")]
        public SimpleFont LevelIIFont
        {
            get { return _LevelIIFont; }
            set { _LevelIIFont = value; }
        }

        /// <summary>
        /// Both bounds are inclusive. For example, 0.01 and 100 are accepted, while 0.005 or 150
        /// are rejected by the grid. Values assigned from code bypass that check.
        /// </summary>
        [Display(Name="Imbalance on Bid or Ask ratio", Order=13, GroupName="10. Level II")]
        [Range(0.01, 100)]
        public float LevelIIImbalanceRatio
        {
            get { return _LevelIIImbalanceRatio; }
            set { _LevelIIImbalanceRatio = value; }
        }

        /// <summary>
        /// Switches the imbalance display on or off. The ratio and the two imbalance colours are
        /// stored whatever this flag is set to.
        /// </summary>
        [Display(Name="Show imbalance", Order=14, GroupName="10. Level II")]
        public bool ShowLevelIIImbalance
        {
            get { return _ShowLevelIIImbalance; }
            set { _ShowLevelIIImbalance = value; }
        }

        [Display(Name="Imbalance Bid", Order=15, GroupName="10. Level II")]
        [XmlIgnore]
        public Brush LevelIIImbalanceBidBrush
        {
            get { return _LevelIIImbalanceBidBrush; }
            set { _LevelIIImbalanceBidBrush = value; }
        }

        /// <summary>
        /// String twin for the bid-side imbalance colour. Its name is the XML key that a saved
        /// layout uses to restore it.
        /// </summary>
        [Browsable(false)]
        public string LevelIIImbalanceBidBrushSerializable
        {
            get { return Serialize.BrushToString(LevelIIImbalanceBidBrush); }
            set { LevelIIImbalanceBidBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name="Imbalance Ask", Order=16, GroupName="10. Level II")]
        [XmlIgnore]
        public Brush LevelIIImbalanceAskBrush
        {
            get { return _LevelIIImbalanceAskBrush; }
            set { _LevelIIImbalanceAskBrush = value; }
        }

        [Browsable(false)]
        public string LevelIIImbalanceAskBrushSerializable
        {
            get { return Serialize.BrushToString(LevelIIImbalanceAskBrush); }
            set { LevelIIImbalanceAskBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// The master switch for the snapshot group. The DOM, delta and numeric VP switches below
        /// are separate bools stored alongside it.
        /// </summary>
        [Display(Name="Show", Order=1, GroupName="11. Advanced Tape Snapshot")]
        public bool ShowAdvancedTapeSnapshot
        {
            get { return _ShowAdvancedTapeSnapshot; }
            set { _ShowAdvancedTapeSnapshot = value; }
        }

        /// <summary>
        /// The grid accepts 20..1500 pixels. The setter applies no clamp of its own.
        /// </summary>
        [Display(Name="Width, px", Order=3, GroupName="11. Advanced Tape Snapshot")]
        [Range(20, 1500)]
        public int AdvancedTapeSnapshotWidth
        {
            get { return _AdvancedTapeSnapshotWidth; }
            set { _AdvancedTapeSnapshotWidth = value; }
        }

        [Display(Name="Show DOM", Order=10, GroupName="11. Advanced Tape Snapshot")]
        public bool ShowAdvancedTapeSnapshotDOM
        {
            get { return _ShowAdvancedTapeSnapshotDOM; }
            set { _ShowAdvancedTapeSnapshotDOM = value; }
        }

        /// <summary>
        /// Holds the DOM depth shown in the snapshot, separately from LevelIIDepth. The two can be
        /// set to different values.
        /// </summary>
        [Display(Name="DOM depth", Order=11, GroupName="11. Advanced Tape Snapshot")]
        [Range(1, 1000)]
        public int AdvancedTapeSnapshotDepth
        {
            get { return _AdvancedTapeSnapshotDepth; }
            set { _AdvancedTapeSnapshotDepth = value; }
        }

        [XmlIgnore]
        [Display(Name="DOM Bids", Order=12, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotDOMBidsBrush
        {
            get { return _AdvancedTapeSnapshotDOMBidsBrush; }
            set { _AdvancedTapeSnapshotDOMBidsBrush = value; }
        }

        /// <summary>
        /// String twin for the snapshot DOM bid colour. It follows the same save and load path as
        /// the other twins.
        /// </summary>
        [Browsable(false)]
        public string AdvancedTapeSnapshotDOMBidsBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotDOMBidsBrush); }
            set { AdvancedTapeSnapshotDOMBidsBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name="DOM Offers", Order=13, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotDOMOffersBrush
        {
            get { return _AdvancedTapeSnapshotDOMOffersBrush; }
            set { _AdvancedTapeSnapshotDOMOffersBrush = value; }
        }

        /// <summary>
        /// This key does not follow the AdvancedTapeSnapshot…Serializable naming of its neighbours.
        /// The colour is stored and reloaded under exactly this name, so it must not be changed.
        /// </summary>
        [Browsable(false)]
        public string DOMOfferBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotDOMOffersBrush); }
            set { AdvancedTapeSnapshotDOMOffersBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name="DOM total color", Order=14, GroupName="11. Advanced Tape Snapshot")]
        [XmlIgnore]
        public Brush AdvancedTapeSnapshotDOMTotalBrush
        {
            get { return _AdvancedTapeSnapshotDOMTotalBrush; }
            set { _AdvancedTapeSnapshotDOMTotalBrush = value; }
        }

        /// <summary>
        /// String twin for the DOM total colour. StringToBrush rebuilds the Brush when settings are
        /// loaded.
        /// </summary>
        [Browsable(false)]
        public string AdvancedTapeSnapshotDOMTotalBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotDOMTotalBrush); }
            set { AdvancedTapeSnapshotDOMTotalBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name="Show DOM delta", Order=20, GroupName="11. Advanced Tape Snapshot")]
        public bool ShowAdvancedTapeSnapshotDOMDelta
        {
            get { return _ShowAdvancedTapeSnapshotDOMDelta; }
            set { _ShowAdvancedTapeSnapshotDOMDelta = value; }
        }

        /// <summary>
        /// Same 1..1000 inclusive range as the DOM depth, but stored in its own field.
        /// </summary>
        [Range(1, 1000)]
        [Display(Name="Delta depth", Order=21, GroupName="11. Advanced Tape Snapshot")]
        public int AdvancedTapeSnapshotDeltaDepth
        {
            get { return _AdvancedTapeSnapshotDeltaDepth; }
            set { _AdvancedTapeSnapshotDeltaDepth = value; }
        }

        [XmlIgnore]
        [Display(Name="Delta color", Order=22, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotDeltaBrush
        {
            get { return _AdvancedTapeSnapshotDeltaBrush; }
            set { _AdvancedTapeSnapshotDeltaBrush = value; }
        }

        /// <summary>
        /// String twin for the delta colour. The getter converts through the public property, not
        /// the field.
        /// </summary>
        [Browsable(false)]
        public string AdvancedTapeSnapshotDeltaBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotDeltaBrush); }
            set { AdvancedTapeSnapshotDeltaBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name="Delta total color", Order=23, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotDeltaTotalBrush
        {
            get { return _AdvancedTapeSnapshotDeltaTotalBrush; }
            set { _AdvancedTapeSnapshotDeltaTotalBrush = value; }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotDeltaTotalBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotDeltaTotalBrush); }
            set { AdvancedTapeSnapshotDeltaTotalBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Toggles the numeric VP. The clear interval below is stored whether or not this is on.
        /// </summary>
        [Display(Name="Show numeric VP", Order=30, GroupName="11. Advanced Tape Snapshot")]
        public bool ShowAdvancedTapeSnapshotNumericVP
        {
            get { return _ShowAdvancedTapeSnapshotNumericVP; }
            set { _ShowAdvancedTapeSnapshotNumericVP = value; }
        }

        /// <summary>
        /// The upper bound is int.MaxValue. In milliseconds that is 2147483647 / 86,400,000 ≈ 24.86
        /// days, so in practice the range only excludes 0 and negative values.
        /// </summary>
        [Display(Name="Clear VP interval, ms", Order=31, GroupName="11. Advanced Tape Snapshot")]
        [Range(1, 2147483647)]
        public int ShowAdvancedTapeSnapshotNumericVPInterval
        {
            get { return _ShowAdvancedTapeSnapshotNumericVPInterval; }
            set { _ShowAdvancedTapeSnapshotNumericVPInterval = value; }
        }

        [XmlIgnore]
        [Display(Name="VP Buy", Order=33, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotVPBuyBrush
        {
            get { return _AdvancedTapeSnapshotVPBuyBrush; }
            set { _AdvancedTapeSnapshotVPBuyBrush = value; }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotVPBuyBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotVPBuyBrush); }
            set { AdvancedTapeSnapshotVPBuyBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name="VP Sell", Order=34, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotVPSellBrush
        {
            get { return _AdvancedTapeSnapshotVPSellBrush; }
            set { _AdvancedTapeSnapshotVPSellBrush = value; }
        }

        /// <summary>
        /// The key is spelled exactly as written. Saved settings that hold the VP sell colour are
        /// matched by this name, so it must not be renamed.
        /// </summary>
        [Browsable(false)]
        public string AdvancedTapeSnapshotVPSellBrusherializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotVPSellBrush); }
            set { AdvancedTapeSnapshotVPSellBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// The fill colour for buy trades. The text colour of a buy trade is a separate setting
        /// that follows.
        /// </summary>
        [Display(Name="Buy trade", Order=35, GroupName="11. Advanced Tape Snapshot")]
        [XmlIgnore]
        public Brush AdvancedTapeSnapshotBuyTradeBrush
        {
            get { return _AdvancedTapeSnapshotBuyTradeBrush; }
            set { _AdvancedTapeSnapshotBuyTradeBrush = value; }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotBuyTradeBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotBuyTradeBrush); }
            set { AdvancedTapeSnapshotBuyTradeBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name="Buy trade text", Order=36, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotBuyTradeTextBrush
        {
            get { return _AdvancedTapeSnapshotBuyTradeTextBrush; }
            set { _AdvancedTapeSnapshotBuyTradeTextBrush = value; }
        }

        /// <summary>
        /// String twin for the buy trade text colour. Because of XmlIgnore on the Brush, this twin
        /// is the only way the colour reaches saved XML.
        /// </summary>
        [Browsable(false)]
        public string AdvancedTapeSnapshotBuyTradeTextBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotBuyTradeTextBrush); }
            set { AdvancedTapeSnapshotBuyTradeTextBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore]
        [Display(Name="Sell trade", Order=37, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotSellTradeBrush
        {
            get { return _AdvancedTapeSnapshotSellTradeBrush; }
            set { _AdvancedTapeSnapshotSellTradeBrush = value; }
        }

        /// <summary>
        /// String twin for the sell trade fill. The text colour's twin is placed elsewhere, as the
        /// next summary notes.
        /// </summary>
        [Browsable(false)]
        public string AdvancedTapeSnapshotSellTradeBrushSerializable
        {
            get { return Serialize.BrushToString(AdvancedTapeSnapshotSellTradeBrush); }
            set { AdvancedTapeSnapshotSellTradeBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Its Browsable(false) string companion stands at the top of
        /// IxreBex.ExtremesAuctionPriceZones.cs, not right after it as in the rest of this group.
        /// </summary>
        [Display(Name="Sell trade text", Order=38, GroupName="11. Advanced Tape Snapshot")]
        [XmlIgnore]
        public Brush AdvancedTapeSnapshotSellTradeTextBrush
        {
            // With XmlIgnore in place, this colour survives a save and reload only through its
            // twin. Renaming either property without the other would break that link.
            get { return _AdvancedTapeSnapshotSellTradeTextBrush; }
            set { _AdvancedTapeSnapshotSellTradeTextBrush = value; }
        }
    }
}
