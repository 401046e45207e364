/*
 * Declares the user settings of the IxreBex indicator for its value area, imbalance, absorption
 * and delta bar sections, as one part of a partial class. Each property carries a Display
 * attribute: its GroupName places the property in a numbered section of the property grid, and its
 * Order sorts it within that section. Each brush is marked XmlIgnore and paired with a hidden
 * string property that converts it through Serialize.BrushToString and Serialize.StringToBrush, so
 * colors are saved and restored as text. The properties are plain auto-properties and hold no
 * logic of their own.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.NinjaScript;
using SharpDX;
using SharpDX.Direct2D1;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using StringAlignment = NinjaTrader.Gui.Tools.StringAlignment;
using SimpleFont = NinjaTrader.Gui.Tools.SimpleFont;
#endregion

namespace IxreBex
{
    public partial class IxreBex : IndicatorRenderBase, INotifyPropertyChanged
    {

        #region Value Area

        /// <summary>
        /// The grid sorts by the Order value, not by where a property is declared, so values only
        /// need to rise among siblings of the same GroupName. Gaps such as 6 to 10 in this group
        /// are allowed.
        /// </summary>
        [Display(Name = "Show backgorund VA", Order = 4, GroupName = "02. Value Area")]
        public bool ShowBackgroundVA { get; set; }

        /// <summary>
        /// XmlIgnore keeps the XML serializer away from the Brush object itself. The string twin
        /// below is the value that is written out when settings are saved.
        /// </summary>
        [Display(Name = "Background VA", Order = 5, GroupName = "02. Value Area")]
        [XmlIgnore()]
        public Brush VABackgroundBrush { get; set; }       

        /// <summary>
        /// Browsable(false) hides this twin from the property grid, so the user edits only the
        /// brush. The getter runs when settings are saved and the setter runs when they are loaded,
        /// replacing VABackgroundBrush outright.
        /// </summary>
        [Browsable(false)]
        public string VABackgroundBrushSerializable
        {
            get { return Serialize.BrushToString(VABackgroundBrush); }
            set { VABackgroundBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Stroke is not marked XmlIgnore and has no string twin, so the serializer writes it
        /// directly.
        /// </summary>
        [Display(Name = "Background VA border", Order = 6, GroupName = "02. Value Area")]
        public Stroke VABackgroundStroke { get; set; }

        /// <summary>
        /// The minimum and maximum are set independently, and nothing in this part constrains one
        /// relative to the other.
        /// </summary>
        [Display(Name = "POC min volume", Order = 10, GroupName = "02. Value Area")]
        public int POCVolumeMin { get; set; }

        [Display(Name = "POC max volume", Order = 11, GroupName = "02. Value Area")]
        public int POCVolumeMax { get; set; }

        [Display(Name = "POC", Order = 12, GroupName = "02. Value Area")]
        [XmlIgnore()]
        public Brush POCStartBrush { get; set; }       

        /// <summary>
        /// The XML serializer names the saved element after this property. Renaming it changes the
        /// key, and settings saved under the old name would no longer reach POCStartBrush.
        /// </summary>
        [Browsable(false)]
        public string POCStartBrusherializable
        {
            get { return Serialize.BrushToString(POCStartBrush); }
            set { POCStartBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Show POC box", Order = 18, GroupName = "02. Value Area")]
        public bool ShowPOCBox { get; set; }

        [Display(Name = "POC box", Order = 19, GroupName = "02. Value Area")]
        [XmlIgnore()]
        public Brush POCBoxBrush { get; set; }      

        [Browsable(false)]
        public string POCBoxBrushSerializable
        {
            get { return Serialize.BrushToString(POCBoxBrush); }
            set { POCBoxBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name = "POC box border", Order = 20, GroupName = "02. Value Area")]
        public Stroke POCBoxStroke { get; set; }

        /// <summary>
        /// The two naked POC switches and their Stroke are stored separately, so extending can be
        /// turned on while showing is off.
        /// </summary>
        [Display(Name = "Show naked POC", Order = 30, GroupName = "02. Value Area")]
        public bool ShowNakedPOC { get; set; }

        [Display(Name = "Extend naked POC", Order = 31, GroupName = "02. Value Area")]
        public bool ExtendNakedPOC { get; set; }

        [Display(Name = "Naked POC", Order = 32, GroupName = "02. Value Area")]
        public Stroke NakedPOCStroke { get; set; }

        #endregion

        #region Imbalance

        [Display(Name = "Show", Order = 1, GroupName = "03. Imbalance")]
        public bool ShowImbalance { get; set; }

        /// <summary>
        /// Range declares 1 to 100 as the accepted bounds for this float in the property grid.
        /// </summary>
        [Range(1, 100)]
        [Display(Name = "Ratio", Order = 2, GroupName = "03. Imbalance")]
        public float ImbalanceRatio { get; set; }

        [Display(Name = "Algo", Order = 3, GroupName = "03. Imbalance")]
        public ImbalanceAlgo ImbalanceAlgo { get; set; }

        /// <summary>
        /// Using int.MaxValue as the upper bound leaves only the minimum of 1 in effect, so any
        /// positive count is accepted.
        /// </summary>
        [Display(Name = "Filter", Order = 4, GroupName = "03. Imbalance")]
        [Range(1, int.MaxValue)]
        public int ImbalanceFilter { get; set; }

        /// <summary>
        /// LadderSideMarker is an enum declared outside this part. The grid offers its members as
        /// the choices.
        /// </summary>
        [Display(Name = "Ladder marker", Order = 5, GroupName = "03. Imbalance")]
        public LadderSideMarker ImbalanceLadderSideMarker { get; set; }

        /// <summary>
        /// SimpleFont, like Stroke, is saved directly without a string twin.
        /// </summary>
        [Display(Name = "Volume font", Order = 6, GroupName = "03. Imbalance")]
        public SimpleFont ImbalanceFont { get; set; }

        [Display(Name = "Bid imbalance color", Order = 7, GroupName = "03. Imbalance")]
        [XmlIgnore()]
        public Brush BidImbalanceBrush { get; set; }       

        [Browsable(false)]
        public string BidImbalanceBrushSerializable
        {
            get { return Serialize.BrushToString(BidImbalanceBrush); }
            set { BidImbalanceBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Ask imbalance color", Order = 8, GroupName = "03. Imbalance")]
        [XmlIgnore()]
        public Brush AskImbalanceBrush { get; set; }     

        [Browsable(false)]
        public string AskImbalanceBrushSerializable
        {
            get { return Serialize.BrushToString(AskImbalanceBrush); }
            set { AskImbalanceBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// The sound settings are free strings with no Range or other check here, so an empty or
        /// unmatched name is stored as typed.
        /// </summary>
        [Display(Name = "Imbalance alert", Order = 10, GroupName = "03. Imbalance")]
        public bool ImbalanceAlert { get; set; }

        [Display(Name = "Bid Imbalance sound", Order = 11, GroupName = "03. Imbalance")]
        public string BidImbalanceSound { get; set; }

        [Display(Name = "Ask Imbalance sound", Order = 12, GroupName = "03. Imbalance")]
        public string AskImbalanceSound { get; set; }

        #endregion

        #region Absorption

        [Display(Name = "Show", Order = 1, GroupName = "04. Absorption")]
        public bool ShowAbsorption { get; set; }

        [Display(Name = "Ratio", Order = 2, GroupName = "04. Absorption")]
        [Range(1, 100)]
        public float AbsorptionRatio { get; set; }

        /// <summary>
        /// Depth is the one range in this part that allows 0; the other ratio and filter settings
        /// start at 1.
        /// </summary>
        [Range(0, 100)]
        [Display(Name = "Depth", Order = 3, GroupName = "04. Absorption")]
        public int AbsorptionDepth { get; set; }

        /// <summary>
        /// AbsorptionAlgo and AbsorptionDepth are independent settings; nothing here ties the
        /// accepted depth to the chosen algorithm.
        /// </summary>
        [Display(Name = "Algo", Order = 4, GroupName = "04. Absorption")]
        public AbsorptionAlgo AbsorptionAlgo { get; set; }

        [Range(1, int.MaxValue)]
        [Display(Name = "Filter", Order = 5, GroupName = "04. Absorption")]
        public int AbsorptionFilter { get; set; }

        [Display(Name = "Ladder marker", Order = 6, GroupName = "04. Absorption")]
        public LadderSideMarker AbsorptionLadderSideMarker { get; set; }

        [Display(Name = "Volume font", Order = 7, GroupName = "04. Absorption")]
        public SimpleFont AbsorptionFont { get; set; }

        [XmlIgnore()]
        [Display(Name = "Bid absorption", Order = 8, GroupName = "04. Absorption")]
        public Brush BidAbsorptionBrush { get; set; }

        /// <summary>
        /// Here too the saved element name comes from the twin property's name, not from the
        /// brush's name, so the twin must keep its name for saved settings to load.
        /// </summary>
        [Browsable(false)]
        public string BidAbsorptionBrushBrushSerializable
        {
            get { return Serialize.BrushToString(BidAbsorptionBrush); }
            set { BidAbsorptionBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore()]
        [Display(Name = "Ask absorption", Order = 9, GroupName = "04. Absorption")]
        public Brush AskAbsorptionBrush { get; set; }      

        [Browsable(false)]
        public string AskAbsorptionBrushBrushSerializable
        {
            get { return Serialize.BrushToString(AskAbsorptionBrush); }
            set { AskAbsorptionBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Absorption alert", Order = 10, GroupName = "04. Absorption")]
        public bool AbsorptionAlert { get; set; }

        /// <summary>
        /// These display names repeat the ones in the Imbalance group, but the properties they
        /// label are BidAbsorptionSound and AskAbsorptionSound, and they are stored under those
        /// names.
        /// </summary>
        [Display(Name = "Bid Imbalance sound", Order = 11, GroupName = "04. Absorption")]
        public string BidAbsorptionSound { get; set; }

        [Display(Name = "Ask Imbalance sound", Order = 12, GroupName = "04. Absorption")]
        public string AskAbsorptionSound { get; set; }

        #endregion

        #region Delta bars

        /// <summary>
        /// Width is a percentage limited to 1 to 100. The height below is in pixels and has no
        /// Range, so the grid accepts any int for it.
        /// </summary>
        [Range(1, 100)]
        [Display(Name = "Width, %", Order = 1, GroupName = "05. Delta bars")]
        public int DeltaBarsWidthPerc { get; set; }

        [Display(Name = "Height, px", Order = 2, GroupName = "05. Delta bars")]
        public int DeltaBarsHeight { get; set; }

        /// <summary>
        /// The positive and negative cases each have a start brush and an end brush. That makes
        /// four brushes, each with its own hidden string twin, and all four must round-trip for
        /// saved colors to come back.
        /// </summary>
        [XmlIgnore()]
        [Display(Name = "Positive start", Order = 3, GroupName = "05. Delta bars")]
        public Brush DeltaBarPositiveStartBrush { get; set; }

        [Browsable(false)]
        public string DeltaBarPositiveStartBrushSerializable
        {
            get { return Serialize.BrushToString(DeltaBarPositiveStartBrush); }
            set { DeltaBarPositiveStartBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Positive end", Order = 4, GroupName = "05. Delta bars")]
        [XmlIgnore()]
        public Brush DeltaBarPositiveEndBrush { get; set; }       

        [Browsable(false)]
        public string DeltaBarPositiveEndBrushSerializable
        {
            get { return Serialize.BrushToString(DeltaBarPositiveEndBrush); }
            set { DeltaBarPositiveEndBrush = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Negative start", Order = 5, GroupName = "05. Delta bars")]
        [XmlIgnore()]
        public Brush DeltaBarNegativeStartBrush { get; set; }

        [Browsable(false)]
        public string DeltaBarNegativeStartBrushSerializable
        {
            get { return Serialize.BrushToString(DeltaBarNegativeStartBrush); }
            set { DeltaBarNegativeStartBrush = Serialize.StringToBrush(value); }
        }

        [XmlIgnore()]
        [Display(Name = "Negative end", Order = 6, GroupName = "05. Delta bars")]
        public Brush DeltaBarNegativeEndBrush { get; set; }        

        [Browsable(false)]
        public string DeltaBarNegativeEndBrushSerializable
        {
            get { return Serialize.BrushToString(DeltaBarNegativeEndBrush); }
            set { DeltaBarNegativeEndBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// The border Stroke for the delta bars is saved directly, like the other Stroke settings
        /// in this part.
        /// </summary>
        [Display(Name = "Border", Order = 7, GroupName = "05. Delta bars")]
        public Stroke DeltaBarStroke { get; set; }

        #endregion

    }
}
