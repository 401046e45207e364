using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Core;
using NinjaTrader.Gui;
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
        /// The same map as the public Rows property: one row per price.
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
        private bool isVisible = true;

        public NumericColumn(IxreBex indicator, IVisual owner) : base(indicator)
        {
            this.owner = owner;
            Rows = values = new Dictionary<double, TimeRow>();
        }

        /// <summary>
        /// MaxKey and MinKey span the rows' prices; both are zero while there is no row.
        /// </summary>
        public double MaxKey
        {
            get { return values.Count == 0 ? 0 : values.Keys.Max(); }
        }

        public double MinKey
        {
            get { return values.Count == 0 ? 0 : values.Keys.Min(); }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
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

        /// <summary>
        /// Room for the longest value (or the total) in the tape font, at about 0.6 em a character.
        /// </summary>
        public float DesiredWidth
        {
            get { return Math.Max(MinWidth, (Total.ToString().Length + 1) * 0.6f * Indicator.AdvancedTapeSnapshotFont.Size); }
        }

        /// <summary>
        /// The sum of the rows' values.
        /// </summary>
        private long Total
        {
            get { return values.Values.Sum(r => (long)r.Value); }
        }

        public float MinWidth
        {
            get { return 2 * Indicator.AdvancedTapeSnapshotFont.Size; }
        }

        public float HorizontalOuterMarginPx
        {
            get { return DeltaBars.TEXT_INTERNAL_MARGIN; }
        }

        public float VerticalMarginTicks
        {
            get { return Indicator.VerticalMargin; }
        }

        public double VisibleHi
        {
            get { return MaxKey; }
        }

        public double VisibleLo
        {
            get { return MinKey; }
        }

        /// <summary>
        /// SetValue replaces the row at the price and AddValue adds to it; each returns the row
        /// now stored.
        /// </summary>
        public TimeRow SetValue(double key, TimeRow value)
        {
            values[key] = value;
            return value;
        }

        public TimeRow SetValue(double key, int value)
        {
            return SetValue(key, new TimeRow { Value = value, Time = DateTime.Now });
        }

        public TimeRow AddValue(double key, TimeRow value)
        {
            TimeRow row;
            if (!values.TryGetValue(key, out row))
                return SetValue(key, value);
            row.Value += value.Value;
            row.Time = value.Time;
            return row;
        }

        /// <summary>
        /// Clears the row at the price once its last value is more than TimeInterval ms older than
        /// the given time.
        /// </summary>
        public void CheckTimer(double key, DateTime time)
        {
            TimeRow row;
            if (values.TryGetValue(key, out row) && (time - row.Time).TotalMilliseconds > TimeInterval)
                values.Remove(key);
        }

        public float Arrange(float left, float desiredContainer)
        {
            X = left + HorizontalOuterMarginPx;
            Width = Math.Max(MinWidth, Math.Min(DesiredWidth, desiredContainer));
            Bounds = new RectangleF(X, Indicator.ChartPanel.Y, Width, Indicator.ChartPanel.H);
            return X + Width + HorizontalOuterMarginPx;
        }

        /// <summary>
        /// dc is the pass's RenderArgs. Each row with a value is drawn in its price's cell; the
        /// TradePrice row is boxed when MarkTradePrice is set, active or inactive by IsActive; the
        /// total goes at the top or bottom by TotalPosition.
        /// </summary>
        public override void Draw(ChartControl chartControl, ChartScale chartScale, object dc)
        {
            if (!IsVisible)
                return;
            TextFormat textFormat = ((RenderArgs)dc).VolumeTextFormat;
            SharpDX.Direct2D1.RenderTarget target = Indicator.RenderTarget;
            float rowHeight = Helper.GetRowHeight(chartScale, Indicator.TickSize);
            markAsActive = IsActive;
            columnRectangle = new RectangleF(X, Bounds.Y, Width, Bounds.Height);
            using (SharpDX.Direct2D1.Brush valueBrush = ValueBrush.ToDxBrush(target))
            {
                foreach (KeyValuePair<double, TimeRow> row in values.Where(HasRowValues))
                {
                    valueTextRectangle = new RectangleF(X, chartScale.GetYByValue(row.Key) - rowHeight / 2, Width, rowHeight);
                    if (MarkTradePrice && MatchesRow(row))
                    {
                        using (SharpDX.Direct2D1.Brush back = (markAsActive ? MarkedActiveBrush : MarkedInactiveBrush).ToDxBrush(target))
                        using (SharpDX.Direct2D1.Brush text = MarkedActiveTextBrush.ToDxBrush(target))
                        using (SharpDX.Direct2D1.Brush border = MarkedStroke.Brush.ToDxBrush(target))
                        {
                            target.FillRectangle(valueTextRectangle, back);
                            target.DrawRectangle(valueTextRectangle, border, MarkedStroke.Width);
                            target.DrawText(row.Value.Value.ToString(), textFormat, valueTextRectangle, markAsActive ? text : valueBrush);
                        }
                    }
                    else
                        target.DrawText(row.Value.Value.ToString(), textFormat, valueTextRectangle, valueBrush);
                }
            }
            if (TotalPosition == TotalPosition.None)
                return;
            nameTextRectangle = new RectangleF(X, TotalPosition == TotalPosition.Top ? columnRectangle.Top : columnRectangle.Bottom - rowHeight, Width, rowHeight);
            using (SharpDX.Direct2D1.Brush totalBrush = TotalBrush.ToDxBrush(target))
                target.DrawText(Total.ToString(), textFormat, nameTextRectangle, totalBrush);
        }

        /// <summary>
        /// Clears every row when the point falls in the column.
        /// </summary>
        public bool ClearByClick(SharpDX.Point pt)
        {
            if (!HitTest(pt))
                return false;
            values.Clear();
            return true;
        }

        /// <summary>
        /// A point hits the column when it lies within its Bounds.
        /// </summary>
        public override bool HitTest(SharpDX.Point pt)
        {
            return Bounds.Contains(pt.X, pt.Y);
        }

        private bool MatchesRow(KeyValuePair<double, TimeRow> e)
        {
            return e.Key == TradePrice;
        }

        private bool HasRowValues(KeyValuePair<double, TimeRow> e)
        {
            return e.Value.Value != 0;
        }

    }
}
