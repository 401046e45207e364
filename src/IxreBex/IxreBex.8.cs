using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;

namespace IxreBex
{
	public partial class IxreBex : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Each of the three gap kinds (PB0BS, NB0AS, NB0BS) uses the same six settings: show, back
        /// brush, border brush, show naked, extend naked and the naked line stroke. The Order
        /// values go in blocks of ten per kind.
        /// </summary>
        [Display(Name = "Show PB0BS", Order = 10, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumPB0BSShow { get; set; } = true;
        /// <summary>
        /// WPF brushes are not XML-serialized; the paired string property carries this color when
        /// the indicator's settings are saved and restored.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "PB0BS extreme back color", Order = 11, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush PB0BSBackBrush { get; set; }
        /// <summary>
        /// Hidden from the property grid so only the brush shows to the user; this string is what
        /// gets persisted in place of PB0BSBackBrush.
        /// </summary>
        [Browsable(false)]
        public string PB0BSBackBrushSerializable { get; set; }
        [XmlIgnore]
        [Display(Name = "PB0BS extreme border", Order = 12, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush PB0BSBorderBrush { get; set; }
        [Browsable(false)]
        public string PB0BSBorderBrushSerializable { get; set; }
        [Display(Name = "Show naked PB0BS", Order = 13, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumShowNakedPB0BS { get; set; } = true;
        [Display(Name = "Extend naked PB0BS", Order = 14, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumExtendNakedPB0BS { get; set; } = true;
        [Display(Name = "Naked PB0BS line", Order = 15, GroupName = "17. Liquidity vacuum")]
        public Stroke LiquidityVacuumNakedPB0BSStroke { get; set; }
        [Display(Name = "Show NB0AS", Order = 20, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumNB0ASShow { get; set; } = true;
        [XmlIgnore]
        [Display(Name = "NB0AS extreme back color", Order = 21, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush NB0ASBackBrush { get; set; }
        [Browsable(false)]
        public string NB0ASBackBrushSerializable { get; set; }
        [XmlIgnore]
        [Display(Name = "NB0AS extreme border", Order = 22, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush NB0ASBorderBrush { get; set; }
        [Browsable(false)]
        public string NB0ASBorderBrushSerializable { get; set; }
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
        public string NB0BSBackBrushSerializable { get; set; }
        [XmlIgnore]
        [Display(Name = "NB0BS extreme border", Order = 32, GroupName = "17. Liquidity vacuum")]
        public System.Windows.Media.Brush NB0BSBorderBrush { get; set; }
        [Browsable(false)]
        public string NB0BSBorderBrushSerializable { get; set; }
        [Display(Name = "Show naked NB0BS", Order = 33, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumShowNakedNB0BS { get; set; } = true;
        [Display(Name = "Extend naked NB0BS", Order = 34, GroupName = "17. Liquidity vacuum")]
        public bool LiquidityVacuumExtendNakedNB0BS { get; set; } = true;
        [Display(Name = "Naked NB0BS line", Order = 35, GroupName = "17. Liquidity vacuum")]
        public Stroke LiquidityVacuumNakedNB0BSStroke { get; set; }
        /// <summary>
        /// Brushes and strokes in this group have no initializer here, so they stay null until
        /// something else assigns them.
        /// </summary>
        [Display(Name = "Show", Order = 1, GroupName = "18. COT")]
        public bool COTShow { get; set; } = true;
        /// <summary>
        /// Range limits the property grid to 1..100, read as a percentage of the available width;
        /// code that sets the value directly is not held to this range.
        /// </summary>
        [Range(1, 100)]
        [Display(Name = "Width, %", Order = 2, GroupName = "18. COT")]
        public int COTWidthPercent { get; set; }
        /// <summary>
        /// Range caps the strip height at 1..1000 pixels in the property grid; zero is not offered
        /// there, so a zero height can only come from code.
        /// </summary>
        [Display(Name = "Height, px" , Order = 3, GroupName = "18. COT")]
        [Range(1, 1000)]
        public int COTHeightPx { get; set; }
        [XmlIgnore]
        [Display(Name = "Positive", Order = 4, GroupName = "18. COT")]
        public System.Windows.Media.Brush COTPositiveBrush { get; set; }
        [Browsable(false)]
        public string COTPositiveBrushSerializable { get; set; }
        [XmlIgnore]
        [Display(Name = "Negative", Order = 5, GroupName = "18. COT")]
        public System.Windows.Media.Brush COTNegativeBrush { get; set; }
        [Browsable(false)]
        public string COTNegativeBrushSerializable { get; set; }
        [Display(Name = "Border", Order = 6, GroupName = "18. COT")]
        public Stroke COTBorderStroke { get; set; }
        [Display(Name = "Show values", Order = 10, GroupName = "18. COT")]
        public bool COTShowValues { get; set; } = true;
        /// <summary>
        /// Shares the display name "Negative" with COTNegativeBrush; the two stay apart in the grid
        /// only through their Order values, 5 and 11.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Negative", Order = 11, GroupName = "18. COT")]
        public System.Windows.Media.Brush COTValuesNegativeBrush { get; set; }
        [Browsable(false)]
        public string COTValuesNegativeBrushSerializable { get; set; }
        /// <summary>
        /// Order 12 places this positive value color after the negative one, the reverse of the bar
        /// colors above, where positive comes first.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Positive", Order = 12, GroupName = "18. COT")]
        public System.Windows.Media.Brush COTValuesPositiveBrush { get; set; }
        [Browsable(false)]
        public string COTValuesPositiveBrushSerializable { get; set; }
        [Display(Name = "Font", Order = 13, GroupName = "18. COT")]
        public SimpleFont COTValuesFont { get; set; }
        [Display(Name = "Show", Order = 1, GroupName = "19. Volume Bars")]
        public bool VolumeBarsShow { get; set; } = true;
        [Range(1, 100)]
        [Display(Name = "Width, %", Order = 2, GroupName = "19. Volume Bars")]
        public int VolumeBarsWidthPercent { get; set; }
        /// <summary>
        /// Same 1..1000 pixel bound as the COT strip height, so both strips accept the same range
        /// of sizes.
        /// </summary>
        [Range(1, 1000)]
        [Display(Name = "Height, px", Order = 3, GroupName = "19. Volume Bars")]
        public int VolumeBarsHeightPx { get; set; }
        /// <summary>
        /// Negative comes before positive here (Order 4, then 5), the reverse of the COT bar
        /// brushes.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Negative", Order = 4, GroupName = "19. Volume Bars")]
        public System.Windows.Media.Brush VolumeBarsNegativeBrush { get; set; }
        [Browsable(false)]
        public string VolumeBarsNegativeBrushSerializable { get; set; }
        [XmlIgnore]
        [Display(Name = "Positive", Order = 5, GroupName = "19. Volume Bars")]
        public System.Windows.Media.Brush VolumeBarsPositiveBrush { get; set; }
        [Browsable(false)]
        public string VolumeBarsPositiveBrushSerializable { get; set; }
        [Display(Name = "Border", Order = 6, GroupName = "19. Volume Bars")]
        public Stroke VolumeBarsStroke { get; set; }
        /// <summary>
        /// The property grid allows 20..1000 ms, so the shortest refresh period it offers is 20 ms,
        /// which is at most 50 refreshes a second.
        /// </summary>
        [Range(20, 1000)]
        [Display(Name = "Refresh interval, ms", Order = 1, GroupName = "20. Other")]
        public int RefreshInterval { get; set; }
        /// <summary>
        /// Defaults to true; the display name calls it auto margin, and the setting is kept under
        /// the name ControlMargin.
        /// </summary>
        [Display(Name = "Auto margin", Order = 2, GroupName = "20. Other")]
        public bool ControlMargin { get; set; } = true;

        private void ResetState()
        {
        }

        public void HandleThrowException(Exception e)
        {
        }

        private void HandleInternalError(Exception e)
        {
        }

        public void LogError(string str)
        {
        }

        private void ClearCaches()
        {
        }

        private void DisposeResources()
        {
        }

        private void UpdateState()
        {
        }

        private void InitializeState()
        {
        }

        private void SaveState()
        {
        }
    }
}
