/*
 * Declares the option enums for an order-flow ladder chart in IxreBex, order-book and trade-side
 * enums in TradeLib, and the IVisual contract that drawable elements implement. IVisual members
 * give each element a visibility flag, its horizontal placement and width, high and low bounds,
 * and a Draw entry point.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.SuperDom;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.Mathematics.Interop;
using DirectWrite = SharpDX.DirectWrite;
using System.Xml.Serialization;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Media3D;

namespace IxreBex
{
    /// <summary>
    /// AbsorptionAlgo and ImbalanceAlgo have the same member names, but they are distinct types, so
    /// converting between them takes an explicit cast.
    /// </summary>
    public enum AbsorptionAlgo
    {
        Diagonal,
        Horizontal,
        Both
    }

    public enum GradienType
    {
        Horizontal,
        Vertical,
    }


    public enum LadderGradientContext
    {
        Bar,
        Screen,
        Session,
    }

    public enum LadderSideMarker
    {
        Box,
        Volume,
        Histogram,
    }




    public enum ImbalanceAlgo
    {
        Diagonal,
        Horizontal,
        Both
    }
    /// <summary>
    /// None is the first member and so has value 0, which makes a default Signal read as None.
    /// </summary>
    public enum Signal
    {
        None,
        Buy,
        Sell
    }
    /// <summary>
    /// None is last here with value 2, so an unset TotalPosition defaults to Top rather than None.
    /// </summary>
    public enum TotalPosition
    {
        Top,
        Bottom,
        None
    }
    /// <summary>
    /// None is value 6, so default(Presentation) is Volume.
    /// </summary>
    public enum Presentation
    {
        Volume,
        BidAsk,
        VolumeBidAsk,
        VolumeDelta,
        DeltaBidAsk,
        OFABar,
        None,
    }
    /// <summary>
    /// First through Sixth are 0 through 5 and None is 6.
    /// </summary>
    public enum PresentationOrder
    {
        First,
        Second,
        Third,
        Fourth,
        Fith,
        Sixth,
        None
    }
    public enum SRZonesValidation
    {
        FullCandleCross,
        PocCross
    }
}

namespace TradeLib
{
    /// <summary>
    /// Insert is pinned to 0 and the rest count up from it: Update 1, Remove 2, Undefined 3.
    /// </summary>
    public enum OrderBookOperation
    {
        Insert = 0,
        Update,
        Remove,
        Undefined,
    }
    public enum TradeSide
    {
        /// <summary>
        /// Buy and Sell are the order book's two sides and must stay the lowest values: the book
        /// sizes its rows as (int)Sell + 1.
        /// </summary>
        Buy,
        Sell,
        Ask,
        Bid,
        NA,
        Unknown,
        BidAsk,
        AskBid
    }

    public enum IndicatorMode
    {
        Chart,
        Strategy
    }

   }
namespace IxreBex
{
    public interface IVisual
    {
        IxreBex Indicator { get; }
        bool IsVisible { get; }
        bool IsAutoScaled { get; }
        bool IsOnChartMargin { get; }
        SharpDX.RectangleF Bounds { get; set; }
        float X { get; set; }
        float Width { get; set; }
        float DesiredWidth { get; }
        float MinWidth { get; }

        double VisibleHi { get; }
        double VisibleLo { get; }

        double VisibleMarginHi { get; }
        double VisibleMarginLo { get; }

        float HorizontalOuterMarginPx { get; }
        float VerticalMarginTicks { get; }

        /// <summary>
        /// The dc parameter is typed as object, so each implementation must cast it to the drawing
        /// type it uses.
        /// </summary>
        void Draw(ChartControl chartControl, ChartScale chartScale, object dc);

        /// <summary>
        /// Places the element at left within a container of the given desired width and returns
        /// where the next element starts.
        /// </summary>
        float Arrange(float left, float desiredContainer);
    }
}
