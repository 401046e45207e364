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
        /// Settings in this partial class are grouped in the property grid by GroupName; the
        /// numeric prefix keeps the groups sorted in that order.
        /// </summary>
        [Display(Name="Autoscale", Order=3, GroupName="09. Session bar")]
        public bool AutoscaleSession
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Range limits values entered in the property grid; 1440 minutes is one full day.
        /// </summary>
        [Range(1, 1440)]
        [Display(Name="IB duration, min", Order=4, GroupName="09. Session bar")]
        public int IBDurationMin
        {
            get { return 0; }
            set { }
        }

        [Display(Name="IB", Order=5, GroupName="09. Session bar")]
        public Stroke IBStroke
        {
            get { return null; }
            set { }
        }

        [Display(Name="Show", Order=1, GroupName="10. Level II")]
        public bool ShowLevelII
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Range applies only to values entered through the property grid, so code that reads this
        /// should not assume it is limited to 1..1000.
        /// </summary>
        [Display(Name="Market depth", Order=2, GroupName="10. Level II")]
        [Range(1, 1000)]
        public int LevelIIDepth
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// The lower bound of 60 px is larger than the snapshot width's lower bound of 20 px.
        /// </summary>
        [Range(60, 1500)]
        [Display(Name="Width, px", Order=3, GroupName="10. Level II")]
        public int LevelIIWidth
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// XmlIgnore keeps the Brush out of XML serialization, because a WPF Brush cannot be
        /// written by XmlSerializer directly.
        /// </summary>
        [Display(Name="Bid ladder", Order=4, GroupName="10. Level II")]
        [XmlIgnore]
        public Brush LevelIIBidBrush
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Browsable(false) hides this string companion from the property grid while leaving it
        /// visible to XML serialization.
        /// </summary>
        [Browsable(false)]
        public string LevelIIBidBrushSerializable
        {
            get { return null; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="Ask ladder", Order=5, GroupName="10. Level II")]
        public Brush LevelIIAskBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string LevelIIAskBrushSerializable
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Order 6 and 11 are unused in this group, so new settings can go there without
        /// renumbering.
        /// </summary>
        [XmlIgnore]
        [Display(Name="Ladder border", Order=7, GroupName="10. Level II")]
        public Brush LevelIILadderBorderBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string LevelIILadderBorderSerializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="Show volumes", Order=8, GroupName="10. Level II")]
        public bool ShowLevelIIVolumes
        {
            get { return true; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="Bid volume", Order=9, GroupName="10. Level II")]
        public Brush LevelIIBidVolumeBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string LevelIIBidVolumeBrushSerializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="Ask volume", Order=10, GroupName="10. Level II")]
        [XmlIgnore]
        public Brush LevelIIAskVolumeBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string LevelIIAskVolumeBrushSerializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="Font", Order=12, GroupName="10. Level II")]
        public SimpleFont LevelIIFont
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The double bounds of Range are compared against this float value; 0.01 to 100 covers
        /// ratios from one side being a hundredth of the other to a hundred times it.
        /// </summary>
        [Display(Name="Imbalance on Bid or Ask ratio", Order=13, GroupName="10. Level II")]
        [Range(0.01, 100)]
        public float LevelIIImbalanceRatio
        {
            get { return 0; }
            set { }
        }

        [Display(Name="Show imbalance", Order=14, GroupName="10. Level II")]
        public bool ShowLevelIIImbalance
        {
            get { return true; }
            set { }
        }

        [Display(Name="Imbalance Bid", Order=15, GroupName="10. Level II")]
        [XmlIgnore]
        public Brush LevelIIImbalanceBidBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string LevelIIImbalanceBidBrushSerializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="Imbalance Ask", Order=16, GroupName="10. Level II")]
        [XmlIgnore]
        public Brush LevelIIImbalanceAskBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string LevelIIImbalanceAskBrushSerializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="Show", Order=1, GroupName="11. Advanced Tape Snapshot")]
        public bool ShowAdvancedTapeSnapshot
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Order values jump in tens (3, 10, 20, 30) to mark sub-sections within the group: DOM,
        /// delta and volume profile.
        /// </summary>
        [Display(Name="Width, px", Order=3, GroupName="11. Advanced Tape Snapshot")]
        [Range(20, 1500)]
        public int AdvancedTapeSnapshotWidth
        {
            get { return 0; }
            set { }
        }

        [Display(Name="Show DOM", Order=10, GroupName="11. Advanced Tape Snapshot")]
        public bool ShowAdvancedTapeSnapshotDOM
        {
            get { return true; }
            set { }
        }

        [Display(Name="DOM depth", Order=11, GroupName="11. Advanced Tape Snapshot")]
        [Range(1, 1000)]
        public int AdvancedTapeSnapshotDepth
        {
            get { return 0; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="DOM Bids", Order=12, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotDOMBidsBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotDOMBidsBrushSerializable
        {
            get { return null; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="DOM Offers", Order=13, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotDOMOffersBrush
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The property name differs from its Brush's name, and the XML element is named after the
        /// property, so renaming it changes the stored key.
        /// </summary>
        [Browsable(false)]
        public string DOMOfferBrushSerializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="DOM total color", Order=14, GroupName="11. Advanced Tape Snapshot")]
        [XmlIgnore]
        public Brush AdvancedTapeSnapshotDOMTotalBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotDOMTotalBrushSerializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="Show DOM delta", Order=20, GroupName="11. Advanced Tape Snapshot")]
        public bool ShowAdvancedTapeSnapshotDOMDelta
        {
            get { return true; }
            set { }
        }

        [Range(1, 1000)]
        [Display(Name="Delta depth", Order=21, GroupName="11. Advanced Tape Snapshot")]
        public int AdvancedTapeSnapshotDeltaDepth
        {
            get { return 0; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="Delta color", Order=22, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotDeltaBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotDeltaBrushSerializable
        {
            get { return null; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="Delta total color", Order=23, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotDeltaTotalBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotDeltaTotalBrushSerializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="Show numeric VP", Order=30, GroupName="11. Advanced Tape Snapshot")]
        public bool ShowAdvancedTapeSnapshotNumericVP
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// The upper bound equals int.MaxValue, so the only practical limit is that the interval is
        /// at least 1 ms.
        /// </summary>
        [Display(Name="Clear VP interval, ms", Order=31, GroupName="11. Advanced Tape Snapshot")]
        [Range(1, 2147483647)]
        public int ShowAdvancedTapeSnapshotNumericVPInterval
        {
            get { return 0; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="VP Buy", Order=33, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotVPBuyBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotVPBuyBrushSerializable
        {
            get { return null; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="VP Sell", Order=34, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotVPSellBrush
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The spelling of this name is the XML element name; correcting it changes the stored key.
        /// </summary>
        [Browsable(false)]
        public string AdvancedTapeSnapshotVPSellBrusherializable
        {
            get { return null; }
            set { }
        }

        [Display(Name="Buy trade", Order=35, GroupName="11. Advanced Tape Snapshot")]
        [XmlIgnore]
        public Brush AdvancedTapeSnapshotBuyTradeBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotBuyTradeBrushSerializable
        {
            get { return null; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="Buy trade text", Order=36, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotBuyTradeTextBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotBuyTradeTextBrushSerializable
        {
            get { return null; }
            set { }
        }

        [XmlIgnore]
        [Display(Name="Sell trade", Order=37, GroupName="11. Advanced Tape Snapshot")]
        public Brush AdvancedTapeSnapshotSellTradeBrush
        {
            get { return null; }
            set { }
        }

        [Browsable(false)]
        public string AdvancedTapeSnapshotSellTradeBrushSerializable
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// No Browsable(false) string companion follows this Brush, unlike the others in this
        /// group.
        /// </summary>
        [Display(Name="Sell trade text", Order=38, GroupName="11. Advanced Tape Snapshot")]
        [XmlIgnore]
        public Brush AdvancedTapeSnapshotSellTradeTextBrush
        {
            get { return null; }
            set { }
        }
    }
}
