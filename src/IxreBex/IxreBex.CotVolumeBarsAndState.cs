/*
 * Declares the user settings for three liquidity vacuum signals (PB0BS, NB0AS, NB0BS), the COT
 * panel, the volume bars and the refresh interval, along with the indicator's lifecycle helpers.
 * Each WPF brush setting is paired with a hidden string property that converts it with Serialize,
 * so the brush itself stays out of XML. InitializeState fills in the brush and stroke defaults.
 * ResetState and ClearCaches empty the running values and collected data that the class's fields
 * share. DisposeResources frees the Direct2D brushes and nulls their fields. HandleThrowException
 * sends errors through HandleInternalError to LogError before rethrowing them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;

namespace IxreBex
{
	public partial class IxreBex : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Each signal kind takes its own block of Order values in this group (10s for PB0BS, 20s
        /// for NB0AS, 30s for NB0BS), so its show flag, extreme colors, naked-level flags and line
        /// stay together within the group.
        /// </summary>
        [Display(Name = "Show PB0BS", Order = 10, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumPB0BSShow { get; set; } = true;
        /// <summary>
        /// XmlIgnore keeps the WPF brush out of XML serialization; the Browsable(false) string
        /// property below carries it as text instead.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "PB0BS extreme back color", Order = 11, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush PB0BSBackBrush { get; set; }
        /// <summary>
        /// Converts to and from text through Serialize, so saving and loading round-trips
        /// PB0BSBackBrush without showing a second entry in the property grid.
        /// </summary>
        [Browsable(false)]
        public string PB0BSBackBrushSerializable { get { return Serialize.BrushToString(PB0BSBackBrush); } set { PB0BSBackBrush = Serialize.StringToBrush(value); } }
        [XmlIgnore]
        [Display(Name = "PB0BS extreme border", Order = 12, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush PB0BSBorderBrush { get; set; }
        [Browsable(false)]
        public string PB0BSBorderBrushSerializable { get { return Serialize.BrushToString(PB0BSBorderBrush); } set { PB0BSBorderBrush = Serialize.StringToBrush(value); } }
        [Display(Name = "Show naked PB0BS", Order = 13, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumShowNakedPB0BS { get; set; } = true;
        [Display(Name = "Extend naked PB0BS", Order = 14, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumExtendNakedPB0BS { get; set; } = true;
        /// <summary>
        /// No initializer here; InitializeState assigns a DimGray stroke of width 1.
        /// </summary>
        [Display(Name = "Naked PB0BS line", Order = 15, GroupName = "17. Liquidity vacuum")]
        public Stroke LiquidityVacuumNakedPB0BSStroke { get; set; }
        [Display(Name = "Show NB0AS", Order = 20, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumNB0ASShow { get; set; } = true;
        [XmlIgnore]
        [Display(Name = "NB0AS extreme back color", Order = 21, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush NB0ASBackBrush { get; set; }
        [Browsable(false)]
        public string NB0ASBackBrushSerializable { get { return Serialize.BrushToString(NB0ASBackBrush); } set { NB0ASBackBrush = Serialize.StringToBrush(value); } }
        [XmlIgnore]
        [Display(Name = "NB0AS extreme border", Order = 22, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush NB0ASBorderBrush { get; set; }
        [Browsable(false)]
        public string NB0ASBorderBrushSerializable { get { return Serialize.BrushToString(NB0ASBorderBrush); } set { NB0ASBorderBrush = Serialize.StringToBrush(value); } }
        [Display(Name = "Show naked NB0AS", Order = 23, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumShowNakedNB0AS { get; set; } = true;
        [Display(Name = "Extend naked NB0AS", Order = 24, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumExtendNakedNB0AS { get; set; } = true;
        [Display(Name = "Naked NB0AS line", Order = 25, GroupName = "17. Liquidity vacuum")]
        public Stroke LiquidityVacuumNakedNB0ASStroke { get; set; }
        [Display(Name = "Show NB0BS", Order = 30, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumNB0BSShow { get; set; } = true;
        [XmlIgnore]
        [Display(Name = "NB0BS extreme back color", Order = 31, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush NB0BSBackBrush { get; set; }
        [Browsable(false)]
        public string NB0BSBackBrushSerializable { get { return Serialize.BrushToString(NB0BSBackBrush); } set { NB0BSBackBrush = Serialize.StringToBrush(value); } }
        [XmlIgnore]
        [Display(Name = "NB0BS extreme border", Order = 32, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush NB0BSBorderBrush { get; set; }
        [Browsable(false)]
        public string NB0BSBorderBrushSerializable { get { return Serialize.BrushToString(NB0BSBorderBrush); } set { NB0BSBorderBrush = Serialize.StringToBrush(value); } }
        [Display(Name = "Show naked NB0BS", Order = 33, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumShowNakedNB0BS { get; set; } = true;
        [Display(Name = "Extend naked NB0BS", Order = 34, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumExtendNakedNB0BS { get; set; } = true;
        [Display(Name = "Naked NB0BS line", Order = 35, GroupName = "17. Liquidity vacuum")]
        public Stroke LiquidityVacuumNakedNB0BSStroke { get; set; }
        /// <summary>
        /// Brushes and strokes in this group have no initializer here; SetDefaults gives them
        /// theirs.
        /// </summary>
        [Display(Name = "Show", Order = 1, GroupName = "18. COT")]
        public bool COTShow { get; set; } = true;
        /// <summary>
        /// Range limits the value to 1 to 100. The property has no initializer, so its value comes
        /// from whatever code assigns it, not from the declaration.
        /// </summary>
        [Range(1, 100)]
        [Display(Name = "Width, %", Order = 2, GroupName = "18. COT")]
        public int COTWidthPercent { get; set; }
        /// <summary>
        /// Range limits the value to 1 to 1000 pixels; like the width, it has no initializer.
        /// </summary>
        [Display(Name = "Height, px" , Order = 3, GroupName = "18. COT")]
        [Range(1, 1000)]
        public int COTHeightPx { get; set; }
        [XmlIgnore]
        [Display(Name = "Positive", Order = 4, GroupName = "18. COT")]
        public System.Windows.Media.Brush COTPositiveBrush { get; set; }
        [Browsable(false)]
        public string COTPositiveBrushSerializable { get { return Serialize.BrushToString(COTPositiveBrush); } set { COTPositiveBrush = Serialize.StringToBrush(value); } }
        [XmlIgnore]
        [Display(Name = "Negative", Order = 5, GroupName = "18. COT")]
        public System.Windows.Media.Brush COTNegativeBrush { get; set; }
        [Browsable(false)]
        public string COTNegativeBrushSerializable { get { return Serialize.BrushToString(COTNegativeBrush); } set { COTNegativeBrush = Serialize.StringToBrush(value); } }
        [Display(Name = "Border", Order = 6, GroupName = "18. COT")]
        public Stroke COTBorderStroke { get; set; }
        [Display(Name = "Show values", Order = 10, GroupName = "18. COT")]
        public bool COTShowValues { get; set; } = true;
        /// <summary>
        /// These value brushes are separate from the bar brushes above (Order 4 and 5).
        /// DisposeResources frees Direct2D counterparts for these two but not for the bar brushes.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Negative", Order = 11, GroupName = "18. COT")]
        public System.Windows.Media.Brush COTValuesNegativeBrush { get; set; }
        [Browsable(false)]
        public string COTValuesNegativeBrushSerializable { get { return Serialize.BrushToString(COTValuesNegativeBrush); } set { COTValuesNegativeBrush = Serialize.StringToBrush(value); } }
        [XmlIgnore]
        [Display(Name = "Positive", Order = 12, GroupName = "18. COT")]
        public System.Windows.Media.Brush COTValuesPositiveBrush { get; set; }
        [Browsable(false)]
        public string COTValuesPositiveBrushSerializable { get { return Serialize.BrushToString(COTValuesPositiveBrush); } set { COTValuesPositiveBrush = Serialize.StringToBrush(value); } }
        [Display(Name = "Font", Order = 13, GroupName = "18. COT")]
        public SimpleFont COTValuesFont { get; set; }
        /// <summary>
        /// Uses the same layout as the COT group (show flag, width percent, height pixels, two
        /// brushes, border stroke), with Negative listed before Positive.
        /// </summary>
        [Display(Name = "Show", Order = 1, GroupName = "19. Volume Bars")]
        public bool VolumeBarsShow { get; set; } = true;
        [Range(1, 100)]
        [Display(Name = "Width, %", Order = 2, GroupName = "19. Volume Bars")]
        public int VolumeBarsWidthPercent { get; set; }
        [Range(1, 1000)]
        [Display(Name = "Height, px", Order = 3, GroupName = "19. Volume Bars")]
        public int VolumeBarsHeightPx { get; set; }
        [XmlIgnore]
        [Display(Name = "Negative", Order = 4, GroupName = "19. Volume Bars")]
        public System.Windows.Media.Brush VolumeBarsNegativeBrush { get; set; }
        [Browsable(false)]
        public string VolumeBarsNegativeBrushSerializable { get { return Serialize.BrushToString(VolumeBarsNegativeBrush); } set { VolumeBarsNegativeBrush = Serialize.StringToBrush(value); } }
        [XmlIgnore]
        [Display(Name = "Positive", Order = 5, GroupName = "19. Volume Bars")]
        public System.Windows.Media.Brush VolumeBarsPositiveBrush { get; set; }
        [Browsable(false)]
        public string VolumeBarsPositiveBrushSerializable { get { return Serialize.BrushToString(VolumeBarsPositiveBrush); } set { VolumeBarsPositiveBrush = Serialize.StringToBrush(value); } }
        [Display(Name = "Border", Order = 6, GroupName = "19. Volume Bars")]
        public Stroke VolumeBarsStroke { get; set; }
        /// <summary>
        /// Range allows 20 to 1000 milliseconds; there is no initializer, so the value must be
        /// assigned before use.
        /// </summary>
        [Range(20, 1000)]
        [Display(Name = "Refresh interval, ms", Order = 1, GroupName = "20. Other")]
        public int RefreshInterval { get; set; }
        /// <summary>
        /// Auto margin is on by default.
        /// </summary>
        [Display(Name = "Auto margin", Order = 2, GroupName = "20. Other")]
        public bool ControlMargin { get; set; } = true;

        /// <summary>
        /// Clears the running values: best bid and ask, the traded high and low and the COT delta.
        /// </summary>
        private void ResetState()
        {
            // Zero for both sides means no quote has been recorded since the reset.
            bestBid = 0;
            bestAsk = 0;
            // NaN, not zero, so an empty traded range can't be mistaken for a real price of zero.
            // Any <, > or == comparison with NaN is false, so code that widens this range must
            // test for NaN first.
            vHi = double.NaN;
            vLo = double.NaN;
            // The COT delta restarts at zero with every reset.
            COTDelta = 0;
        }

        /// <summary>
        /// Logs the error, then throws it on to the caller wrapped with its original as the cause.
        /// </summary>
        public void HandleThrowException(Exception e)
        {
            // Logging first records the error in the output window even when a caller catches the
            // rethrown exception and continues.
            HandleInternalError(e);
            // The wrapper keeps the original message and sets the original as InnerException, so
            // its type and stack trace stay available to the caller.
            throw new InvalidOperationException(e.Message, e);
        }

        private void HandleInternalError(Exception e)
        {
            // Joining the exception to a string calls its ToString, so the line holds the
            // indicator's Name, the type, the message and the stack trace, not just the message.
            LogError(Name + ": " + e);
        }

        /// <summary>
        /// Writes to the host's output window.
        /// </summary>
        public void LogError(string str)
        {
            Print(str);
        }

        /// <summary>
        /// Drops the collected data: delta bars, footprint bars and numeric VP rows.
        /// </summary>
        private void ClearCaches()
        {
            // Each collection is checked for null so the method can run before any of them exists;
            // a missing collection is skipped.
            if (DeltaBars != null)
                DeltaBars.Clear();
            // Only the footprint bars' DataDictionary is emptied; the FootprintBars object itself
            // is kept.
            if (FootprintBars != null)
                FootprintBars.DataDictionary.Clear();
            // Only visuals of type NumericColumn have their rows cleared; every other visual is
            // left as it is, and the columns stay in Visuals.
            if (Visuals != null)
                foreach (NumericColumn column in Visuals.OfType<NumericColumn>())
                    column.Rows.Clear();
        }

        /// <summary>
        /// Releases the Direct2D brushes and gradient stops made for the render target.
        /// </summary>
        private void DisposeResources()
        {
            // Putting the eight Direct2D brushes in one array lets a single null check cover each
            // of them, since a brush that was never created is null.
            foreach (SharpDX.Direct2D1.Brush brush in new SharpDX.Direct2D1.Brush[] { DeltaBarPositiveBrushDx, DeltaBarNegativeBrushDx,
                DeltaImbalancePositiveBrushDx, DeltaImbalanceNegativeBrushDx, CumulativeDeltaImbalancePositiveBrushDx,
                CumulativeDeltaImbalanceNegativeBrushDx, COTValuesPositiveBrushDx, COTValuesNegativeBrushDx })
                if (brush != null)
                    brush.Dispose();
            // The two gradient stop sets are not in the brush array, so each gets its own null
            // check and dispose.
            if (DeltaBarPositiveGradientStops != null)
                DeltaBarPositiveGradientStops.Dispose();
            if (DeltaBarNegativeGradientStops != null)
                DeltaBarNegativeGradientStops.Dispose();
            // Nulling every field after disposal makes a second call harmless: the null checks
            // above find nothing and skip. It also keeps disposed objects out of these fields.
            DeltaBarPositiveBrushDx = DeltaBarNegativeBrushDx = null;
            DeltaImbalancePositiveBrushDx = DeltaImbalanceNegativeBrushDx = null;
            CumulativeDeltaImbalancePositiveBrushDx = CumulativeDeltaImbalanceNegativeBrushDx = null;
            COTValuesPositiveBrushDx = COTValuesNegativeBrushDx = null;
            DeltaBarPositiveGradientStops = DeltaBarNegativeGradientStops = null;
        }

        private void UpdateState()
        {
        }

        /// <summary>
        /// The brush and stroke defaults. They are WPF objects, so this runs only where WPF does.
        /// </summary>
        private void InitializeState()
        {
            // System.Windows.Media.Brushes returns shared frozen brushes, so assigning the same
            // static, such as Brushes.Red, to many settings shares a single instance. Editing any
            // of these brushes later means assigning a new brush, not changing this one.
            VABackgroundBrush = Brushes.DimGray;
            POCStartBrush = Brushes.Gold;
            POCBoxBrush = Brushes.Gold;
            BidImbalanceBrush = Brushes.Red;
            AskImbalanceBrush = Brushes.Green;
            BidAbsorptionBrush = Brushes.Red;
            AskAbsorptionBrush = Brushes.Green;
            DeltaBarPositiveStartBrush = Brushes.Green;
            DeltaBarPositiveEndBrush = Brushes.DarkGreen;
            DeltaBarNegativeStartBrush = Brushes.Red;
            DeltaBarNegativeEndBrush = Brushes.DarkRed;
            DeltaBarSellSignalStartBrush = Brushes.Red;
            DeltaBarSellSignalEndBrush = Brushes.DarkRed;
            DeltaBarBuySignalStartBrush = Brushes.Green;
            DeltaBarBuySignalEndBrush = Brushes.DarkGreen;
            DeltaImbalanceNegativeBrush = Brushes.Red;
            DeltaImbalancePositiveBrush = Brushes.Green;
            CumulativeDeltaImbalanceNegativeBrush = Brushes.Red;
            CumulativeDeltaImbalancePositiveBrush = Brushes.Green;
            TapeSnapshotBidVolumeBrush = Brushes.Red;
            TapeSnapshotAskVolumeBrush = Brushes.Green;
            TapeSnapshotAddedVolumeStartBrush = Brushes.Orange;
            TapeSnapshotAddedVolumeEndBrush = Brushes.DarkOrange;
            TapeSnapshotBestBidBrush = Brushes.Red;
            TapeSnapshotBestAskBrush = Brushes.Green;
            TapeBidStartBrush = Brushes.Red;
            TapeBidEndBrush = Brushes.DarkRed;
            TapeAskStartBrush = Brushes.Green;
            TapeAskEndBrush = Brushes.DarkGreen;
            LevelIIBidBrush = Brushes.Red;
            LevelIIAskBrush = Brushes.Green;
            LevelIILadderBorderBrush = Brushes.DimGray;
            LevelIIBidVolumeBrush = Brushes.Red;
            LevelIIAskVolumeBrush = Brushes.Green;
            LevelIIImbalanceBidBrush = Brushes.Red;
            LevelIIImbalanceAskBrush = Brushes.Green;
            AdvancedTapeSnapshotDOMBidsBrush = Brushes.Red;
            AdvancedTapeSnapshotDOMOffersBrush = Brushes.Green;
            AdvancedTapeSnapshotDOMTotalBrush = Brushes.White;
            AdvancedTapeSnapshotDeltaBrush = Brushes.SteelBlue;
            AdvancedTapeSnapshotDeltaTotalBrush = Brushes.White;
            AdvancedTapeSnapshotVPBuyBrush = Brushes.Green;
            AdvancedTapeSnapshotVPSellBrush = Brushes.Red;
            AdvancedTapeSnapshotBuyTradeBrush = Brushes.Green;
            AdvancedTapeSnapshotBuyTradeTextBrush = Brushes.White;
            AdvancedTapeSnapshotSellTradeBrush = Brushes.Red;
            AdvancedTapeSnapshotSellTradeTextBrush = Brushes.White;
            AdvancedTapeSnapshotOppositeTradeBrush = Brushes.Orange;
            AdvancedTapeSnapshotBidIcebergBrush = Brushes.Red;
            AdvancedTapeSnapshotAskIcebergBrush = Brushes.Green;
            UpBarMarkStartBrush = Brushes.Green;
            UpBarMarkEndBrush = Brushes.DarkGreen;
            UpBarMarkBorderBrush = Brushes.DimGray;
            DownBarMarkStartBrush = Brushes.Red;
            DownBarMarkEndBrush = Brushes.DarkRed;
            DownBarMarkBorderBrush = Brushes.DimGray;
            UnfinishedAuctionUpBackBrush = Brushes.DimGray;
            UnfinishedAuctionUpBorderBrush = Brushes.DimGray;
            UnfinishedAuctionDownBackBrush = Brushes.DimGray;
            UnfinishedAuctionDownBorderBrush = Brushes.DimGray;
            PriceLineBackgroundBrush = Brushes.DimGray;
            PriceLineValueBrush = Brushes.White;
            SRZonesSupportBrush = Brushes.Green;
            PB0ASBackBrush = Brushes.DimGray;
            PB0ASBorderBrush = Brushes.DimGray;
            SRZonesResistanceBrush = Brushes.Red;
            SRZonesBidImbalanceBrush = Brushes.Red;
            SRZonesAskImbalanceBrush = Brushes.Green;
            Stat_BidPercentBrush = Brushes.Red;
            Stat_AskPercentBrush = Brushes.Green;
            Stat_BidPercentBoxBrush = Brushes.Red;
            Stat_AskPercentBoxBrush = Brushes.Green;
            Stat_BarVolumeBrush = Brushes.Gray;
            Stat_BarVolumeBoxBrush = Brushes.Gray;
            Stat_BarPositiveDeltaBrush = Brushes.Green;
            Stat_BarNegativeDeltaBrush = Brushes.Red;
            PB0BSBackBrush = Brushes.DimGray;
            PB0BSBorderBrush = Brushes.DimGray;
            NB0ASBackBrush = Brushes.DimGray;
            NB0ASBorderBrush = Brushes.DimGray;
            NB0BSBackBrush = Brushes.DimGray;
            NB0BSBorderBrush = Brushes.DimGray;
            COTPositiveBrush = Brushes.Green;
            COTNegativeBrush = Brushes.Red;
            COTValuesNegativeBrush = Brushes.Red;
            COTValuesPositiveBrush = Brushes.Green;
            VolumeBarsNegativeBrush = Brushes.Red;
            VolumeBarsPositiveBrush = Brushes.Green;
            HeaderBackColor = Brushes.DimGray;
            HeaderTextColor = Brushes.White;
            // Each Stroke is a new instance with a DimGray brush and width 1, so changing one
            // setting's stroke object doesn't affect the others. The DimGray brush inside them is
            // the shared static.
            VABackgroundStroke = new Stroke(Brushes.DimGray, 1);
            POCBoxStroke = new Stroke(Brushes.DimGray, 1);
            NakedPOCStroke = new Stroke(Brushes.DimGray, 1);
            DeltaBarStroke = new Stroke(Brushes.DimGray, 1);
            IBStroke = new Stroke(Brushes.DimGray, 1);
            AdvancedTapeSnapshotTradeStroke = new Stroke(Brushes.DimGray, 1);
            UnfinishedAuctionNakedStroke = new Stroke(Brushes.DimGray, 1);
            PriceLineStroke = new Stroke(Brushes.DimGray, 1);
            LiquidityVacuumNakedPB0ASStroke = new Stroke(Brushes.DimGray, 1);
            Stat_PercentBoxStroke = new Stroke(Brushes.DimGray, 1);
            Stat_BarVolumeBoxtSroke = new Stroke(Brushes.DimGray, 1);
            LiquidityVacuumNakedPB0BSStroke = new Stroke(Brushes.DimGray, 1);
            LiquidityVacuumNakedNB0ASStroke = new Stroke(Brushes.DimGray, 1);
            LiquidityVacuumNakedNB0BSStroke = new Stroke(Brushes.DimGray, 1);
            COTBorderStroke = new Stroke(Brushes.DimGray, 1);
            VolumeBarsStroke = new Stroke(Brushes.DimGray, 1);
        }

        private void SaveState()
        {
        }
    }
}
