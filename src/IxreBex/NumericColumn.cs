using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Gui.Chart;
using SharpDX;
using SharpDX.DirectWrite;

namespace IxreBex
{
    /// <summary>
    /// Column drawn beside the chart that keeps one row per price key, with trade-price and
    /// position marking state.
    /// </summary>
    public class NumericColumn : Visual, IVisual
    {
        protected IVisual owner;
        RectangleF nameTextRectangle;
        RectangleF valueTextRectangle;
        RectangleF columnRectangle;
        /// <summary>
        /// Private map kept apart from the public Rows property; nothing shown fills either one.
        /// </summary>
        Dictionary<double, TimeRow> values;
        public int TimeInterval;
        public TotalPosition TotalPosition;

        public bool IsActive;
        public double TradePrice;
        public bool MarkTradePrice;

        /// <summary>
        /// Set only inside this class, so outside code can pick the active or inactive mark only
        /// through IsActive.
        /// </summary>
        private bool markAsActive;

        public Brush ValueBrush;
        public Brush TotalBrush;
        /// <summary>
        /// Background and text brushes for a row marked while active; MarkedInactiveBrush covers
        /// the inactive case.
        /// </summary>
        public Brush MarkedActiveBrush;
        public Brush MarkedActiveTextBrush;
        public Brush MarkedInactiveBrush;
        public NinjaTrader.Gui.Stroke MarkedStroke;
        public Dictionary<double, TimeRow> Rows { get; private set; }
        /// <summary>
        /// MaxKey and MinKey both return zero, so the key range reads as empty.
        /// </summary>
        public double MaxKey
        {
            get { return 0; }
        }

        public double MinKey
        {
            get { return 0; }
        }

        public bool IsVisible
        {
            get { return true; }
            set
            {
            }
        }

        public bool IsAutoScaled
        {
            get { return true; }
        }

        public bool IsOnChartMargin
        {
            get { return true; }
        }

        public float DesiredWidth
        {
            get { return 0; }
        }

        public float MinWidth
        {
            get { return 0; }
        }

        public float HorizontalOuterMarginPx
        {
            get { return 0; }
        }

        public float VerticalMarginTicks
        {
            get { return 0; }
        }

        public double VisibleHi
        {
            get { return 0; }
        }

        public double VisibleLo
        {
            get { return 0; }
        }

        /// <summary>
        /// All three value setters return null, so callers cannot count on getting a row back.
        /// </summary>
        public TimeRow SetValue(double key, TimeRow value)
        {
            return null;
        }

        public TimeRow SetValue(double key, int value)
        {
            return null;
        }

        public TimeRow AddValue(double key, TimeRow value)
        {
            return null;
        }

        public void CheckTimer(double key, DateTime time)
        {
        }

        public override void Draw(ChartControl chartControl, ChartScale chartScale, object dc)
        {
        }

        /// <summary>
        /// Always returns true, whatever point is given.
        /// </summary>
        public bool ClearByClick(SharpDX.Point pt)
        {
            return true;
        }

        /// <summary>
        /// Reports a hit for every point.
        /// </summary>
        public override bool HitTest(SharpDX.Point pt)
        {
            return true;
        }

        private bool MatchesRow(KeyValuePair<double, TimeRow> e)
        {
            return true;
        }

        private bool HasRowValues(KeyValuePair<double, TimeRow> e)
        {
            return true;
        }

    }
}
