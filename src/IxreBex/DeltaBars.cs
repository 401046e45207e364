/*
 * Collects per-bar order-flow rows keyed by bar index and renders them, with a heading strip, into
 * the indicator's chart panel. Market data reaches AddVolume, which creates a DeltaBar on its
 * first trade and feeds it the volume. It then refreshes the largest running cumulative sums
 * stored on that bar and, when AccumulationSinceLastStopReset is set, recomputes the visible price
 * span. Draw recomputes the panel bounds and price-to-pixel scale, rebuilds the DirectWrite text
 * formats and column widths through UpdateVolumeRowsScale, lets each DeltaBar draw itself against
 * this collection, then paints the headings. The text formats are owned here and released by
 * Dispose, which each rebuild also calls first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.NinjaScript;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using NinjaTrader.Gui.Tools;
using System.ComponentModel.DataAnnotations;
using TradeLib;

namespace IxreBex
{
    /// <summary>
    /// Being a Dictionary keyed by bar index, lookups are direct, but the loops below walk the
    /// dictionary's enumeration order, and the running-sum maxima and the visible-range scan depend
    /// on that order.
    /// </summary>
    public class DeltaBars : Dictionary<int, DeltaBar>, IDisposable
    {
        /// <summary>
        /// The margins are public and static, so a change applies to every DeltaBars instance;
        /// TOP_MARGIN and BOTTOM_MARGIN inset Top and Bottom, and TEXT_INTERNAL_MARGIN pads the
        /// heading text.
        /// </summary>
        public static int TOP_MARGIN = 3;
        public static int BOTTOM_MARGIN = 3;
        public static int TEXT_INTERNAL_MARGIN = 1;
        public static int LEGEND_MARGIN = 10;
        /// <summary>
        /// Owning indicator; it supplies the panel geometry, render target, font, colours, column
        /// definitions and settings read on every call.
        /// </summary>
        private IxreBex Indicator;

        // Rectangle defining our bounds.
        RectangleF bounds = new RectangleF();

        /// <summary>
        /// How much horizontal space to allot our horizontal bars.
        /// </summary>
        public int BarWidthPerc
        {
            get;
            private set;
        }
        /// <summary>
        /// How much vertical space to allot each horizontal bar.
        /// </summary>
        public float BarHeight
        {
            get;
            private set;
        }
        /// <summary>
        /// The number of vertical (Y axis) pixels between each tick value, left/right. If I want to display a volume of 1000
        /// and my Ninja Trader up/down scale is 0 - 100 and my chart space is 100px, then my PixelsPerValue should be 100 / 100 px.
        /// </summary>
        public float PixelsPerValue
        {
            get;
            private set;
        }
        /// <summary>
        /// Set equal to PixelsPerValue on every Draw, before any bar draws.
        /// </summary>
        public float COTPixelsPerValue
        {
            get;
            private set;
        }
        public float VolumeBarsPixelsPerValue
        {
            get;
            private set;
        }

        // Headings
        public TextFormat TextFormatDelta
        {
            get;
            private set;
        }
        public TextFormat TextFormatCumulativeDelta
        {
            get;
            private set;
        }
        public TextFormat TextFormatImbalanceDelta
        {
            get;
            private set;
        }
        public TextFormat TextFormatCumulativeImbalanceDelta
        {
            get;
            private set;
        }

        public TextFormat TextFormatCOTDelta
        {
            get;
            private set;
        }

        /// <summary>
        /// The topmost Y axis pixel value.
        /// </summary>
        public float Top
        {
            get
            {
                // Recomputed on each read, so it follows the panel without caching; with the panel
                // at Y = 50 and TOP_MARGIN 3, Top is 53.
                return TOP_MARGIN + Indicator.ChartPanel.Y;
            }
        }
        public float Bottom
        {
            get
            {
                // With Y = 50, H = 300 and BOTTOM_MARGIN 3, Bottom is 347, leaving 294 pixels
                // between Top and Bottom.
                return Indicator.ChartPanel.Y + (Indicator.ChartPanel.H - BOTTOM_MARGIN);
            }
        }
        /// <summary>
        /// After AddVolume this holds the span visibleHi minus visibleLo, not a price; when the
        /// accumulation branch does not run both locals stay -1, so VisibleHi becomes 0 and
        /// VisibleLo -1.
        /// </summary>
        public double VisibleHi
        {
            get;
            private set;
        }
        public double VisibleLo
        {
            get;
            private set;
        }
        /// <summary>
        /// Our bounds in Ninja Trader "coordinates"
        /// </summary>
        public RectangleF Bounds
        {
            // Returns the field Draw refreshes; RectangleF is a struct, so callers get a copy, and
            // the empty setter discards any assignment.
            get
            {
                return bounds;
            }
            private set { }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="indicator"></param>
        /// <param name="BarWidthPerc"></param>
        /// <param name="BarHeight"></param>
        public DeltaBars(IxreBex indicator, int BarWidthPerc, float BarHeight)
        {
            // The text formats stay null until the first Draw builds them, so calling Dispose
            // before any Draw only skips.
            Indicator = indicator;
            this.BarWidthPerc = BarWidthPerc;
            this.BarHeight = BarHeight;
        }
        /// <summary>
        /// Dispose handler. Automatically cleans up all texture formats. This is part of the IDisposable interface.
        /// </summary>
        public virtual void Dispose()
        {
            // Each format is nulled after disposal, so a repeated call, including the one at the
            // start of every UpdateVolumeRowsScale, never disposes the same object twice.
            if (TextFormatDelta != null)
            {
                TextFormatDelta.Dispose();
                TextFormatDelta = null;
            }
            if (TextFormatCumulativeDelta != null)
            {
                TextFormatCumulativeDelta.Dispose();
                TextFormatCumulativeDelta = null;
            }
            if (TextFormatImbalanceDelta != null)
            {
                TextFormatImbalanceDelta.Dispose();
                TextFormatImbalanceDelta = null;
            }
            if (TextFormatCumulativeImbalanceDelta != null)
            {
                TextFormatCumulativeImbalanceDelta.Dispose();
                TextFormatCumulativeImbalanceDelta = null;
            }
            if (TextFormatCOTDelta != null)
            {
                TextFormatCOTDelta.Dispose();
                TextFormatCOTDelta = null;
            }
        }

        /// <summary>
        /// Add a volume. This triggers all bar updates. The NinjaScript OnMarketData event pumps this method.
        /// </summary>
        /// <param name="barIdx"></param>
        /// <param name="side"></param>
        /// <param name="e"></param>
        public void AddVolume(int barIdx, TradeSide side, MarketDataEventArgs e)
        {
            DeltaBar bar = null;
            // The first trade for a bar index creates its DeltaBar; later trades reuse it.
            if (!TryGetValue(barIdx, out bar))
            {
                // This is the first data for this particular bar. Setup its base coordinates (we don't know these until we receive our first volume)
                float barTop = Top + ((barIdx * BarHeight * 2) - BarHeight);
                // Rows sit two bar heights apart, shifted up by one height: with Top 53 and
                // BarHeight 10, index 0 starts at 43 and index 2 at 83. The width runs from the
                // panel's X to W minus X.
                bar = new DeltaBar(Indicator, new RectangleF(Indicator.ChartBars.ChartPanel.X, barTop, Indicator.ChartBars.ChartPanel.W - Indicator.ChartBars.ChartPanel.X, BarHeight), BarWidthPerc);
                Add(barIdx, bar);
                // COTDelta is copied from the indicator only when the bar is created; this method
                // does not refresh it on existing bars.
                bar.COTDelta = Indicator.COTDelta;
            }
            // Every trade is added, also several in the same time tick.
            bar.AddVolume(side, e.Price, e.Volume);
            // Both cumulative calls store the largest absolute running sum on this bar, which
            // UpdateVolumeRowsScale reads to size its text.
            CumulativeDelta(barIdx);
            CumulativeImbalanceDelta(barIdx);
            // poc and highPrice start from this bar, but the accumulation branch replaces poc with
            // -1 and widens highPrice; outside that branch neither is read again.
            var poc = bar.POC;
            var highPrice = bar.High;
            double visibleHi = -1;
            double visibleLo = -1;

            if (Indicator.AccumulationSinceLastStopReset)
            {
                // First pass: highPrice becomes the highest High among the existing bars
                // 0..barIdx; missing indices are skipped.
                for (int i = 0; i <= barIdx; i++)
                {
                    if (!TryGetValue(i, out var b))
                    {
                        continue;
                    }
                    highPrice = Math.Max(highPrice, b.High);
                }
                poc = -1;
                visibleHi = -1;
                visibleLo = -1;
                // Second pass walks every row of those bars in enumeration order. Example with
                // highPrice 105 and rows 105, 103: row 105 sets visibleLo, poc and visibleHi to
                // 105; row 103 matches no branch, so VisibleHi ends 0 and VisibleLo 105.
                for (int i = 0; i <= barIdx; i++)
                {
                    if (!TryGetValue(i, out var b))
                    {
                        continue;
                    }
                    foreach (var bi in b)
                    {
                        var row = bi.Value;
                        // The first row at or below highPrice starts the match, and later rows at
                        // exactly poc extend visibleHi; when highPrice is double.MinValue no row
                        // can start a match.
                        if (row.Price == poc || (poc == -1 && highPrice != double.MinValue && row.Price <= highPrice))
                        {
                            if (poc == -1)
                            {
                                visibleLo = row.Price;
                            }
                            poc = row.Price;
                            visibleHi = Math.Max(row.Price, visibleHi);
                            continue;
                        }

                        // Rows reached before any match set visibleHi once, to the first such
                        // price.
                        if (visibleHi == -1)
                        {
                            visibleHi = Math.Max(row.Price, visibleHi);
                        }
                        if (poc != -1 && row.Price < poc && visibleLo == -1)
                        {
                            visibleLo = row.Price;
                        }
                    }
                }
            }
            // Example: visibleHi 110 and visibleLo 104 store VisibleHi 6 and VisibleLo 104.
            VisibleHi = visibleHi - visibleLo;
            VisibleLo = visibleLo;
        }

        /// <summary>
        /// Draw all bars. This is the only thing that most people should call, other than the off-topic constructor and Dispose methods.
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="chartScale"></param>
        public void Draw(ChartControl chartControl, ChartScale chartScale)
        {
            // With no bars nothing is scaled or drawn, and the text formats and column widths keep
            // their previous values.
            if (Count == 0)
            {
                return;
            }

            // Re-calculate our bounds
            bounds.X = Indicator.ChartBars.ChartPanel.X;
            // Bounds are refreshed from the panel on every Draw, so a resized panel is picked up
            // on the next frame.
            bounds.Y = Top;
            bounds.Width = Indicator.ChartBars.ChartPanel.W - Indicator.ChartBars.ChartPanel.X;
            bounds.Height = Bottom - Top;

            // Determine the number of pixels per price value
            double deltaRange = Bottom - Top;
            // Example: Top 53 and Bottom 347 give 294 px; a scale from 4000 to 4049 spans 49, so
            // PixelsPerValue is 6. Math.Abs makes the order of MinValue and MaxValue irrelevant;
            // equal values give an infinite scale.
            PixelsPerValue = (float)(deltaRange / Math.Abs(chartScale.MinValue - chartScale.MaxValue));
            COTPixelsPerValue = PixelsPerValue;

            // Update our bars scale
            UpdateVolumeRowsScale(chartControl, chartScale);

            // Draw each bar
            foreach (var bar in this)
            {
                // Bars draw after the widths are updated and receive this collection, so they read
                // the scale, formats and bounds set above.
                bar.Value.Draw(chartControl, chartScale, this);
            }
            if (Indicator.ShowHeadings)
            {
                // Draw our headings
                Vector2 newLocation = new Vector2(bounds.X + TEXT_INTERNAL_MARGIN, bounds.Y + TEXT_INTERNAL_MARGIN);
                // The header strip is one cursor height tall and the full bounds width, filled
                // before the names are written over it; each DirectX brush is created per frame
                // and disposed after use.
                var brush = Indicator.HeaderBackColor.ToDxBrush(Indicator.RenderTarget);
                Indicator.RenderTarget.FillRectangle(new RectangleF(newLocation.X - TEXT_INTERNAL_MARGIN, newLocation.Y - TEXT_INTERNAL_MARGIN,
                    bounds.Width, chartControl.CursorSizeY), brush);
                brush.Dispose();
                var textBrush = Indicator.HeaderTextColor.ToDxBrush(Indicator.RenderTarget);
                var lastColumnWidth = 0.0;
                foreach (var colVal in Indicator.Columns)
                {
                    var col = colVal.Value;
                    // A hidden column gets width 0, so it reserves no space and draws no heading.
                    if (!col.Visible)
                    {
                        col.Width = 0;
                        continue;
                    }
                    // The delta column counts as reversed only when statistics share its line.
                    var reversed = col.Name == IxreBex.COLUMN_CUM_IMB_DELTA
                        || col.Name == IxreBex.COLUMN_CUM_DELTA
                            || col.Name == IxreBex.COLUMN_BID_X_ASK
                            || (col.Name == IxreBex.COLUMN_DELTA && Indicator.StatisticsOnSameLine)
                            || col.Name == IxreBex.COLUMN_VOLUME;
                    // Reversed columns move X past their own width before drawing, so their text
                    // rectangle begins at the column's right edge and is drawn unclipped.
                    if (reversed)
                    {
                        newLocation.X += (float)col.Width;
                    }
                    // A column with width 0 borrows the previous visible column's width for its
                    // text box; with no earlier column that width is 0.
                    var xDiff = col.Width == 0 ? lastColumnWidth : col.Width;
                    lastColumnWidth = xDiff;
                    Indicator.RenderTarget.DrawText(col.Name, col.TextFormat, new RectangleF(newLocation.X,
                        newLocation.Y, (float)xDiff, chartControl.CursorSizeY), textBrush,
                        reversed ? DrawTextOptions.None : DrawTextOptions.Clip);
                    // Non-reversed columns advance afterwards, so each column's width is added
                    // once either way.
                    if (!reversed)
                    {
                        newLocation.X += (float)col.Width;
                    }
                }
                textBrush.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds every text format and derives a sample string per column, which is passed with
        /// the matching format to that column's SetWidth.
        /// </summary>
        private void UpdateVolumeRowsScale(ChartControl chartControl, ChartScale chartScale)
        {
            // Release the previous formats before creating new ones
            Dispose();

            // Delta, imbalance delta and COT formats are always right-aligned; the two cumulative
            // formats are right-aligned only when their column is set to Reverse.
            TextFormatDelta = new TextFormat(NinjaTrader.Core.Globals.DirectWriteFactory,
                Indicator.Font.Family.ToString(),
                Indicator.Font.Size)
            {
                TextAlignment = TextAlignment.Trailing
            };
            // Cumulative Delta for our headings
            TextFormatCumulativeDelta = new TextFormat(NinjaTrader.Core.Globals.DirectWriteFactory,
                    Indicator.Font.Family.ToString(),
                    Indicator.Font.Size);
            if (Indicator.Columns[IxreBex.COLUMN_CUM_DELTA].Reverse)
            {
                TextFormatCumulativeDelta.TextAlignment = TextAlignment.Trailing;
            }

            // FI delta headings
            TextFormatImbalanceDelta = new TextFormat(NinjaTrader.Core.Globals.DirectWriteFactory,
                Indicator.Font.Family.ToString(),
                Indicator.Font.Size)
            {
                TextAlignment = TextAlignment.Trailing
            };
            // Cumulative FI Delta for our headings
            TextFormatCumulativeImbalanceDelta = new TextFormat(NinjaTrader.Core.Globals.DirectWriteFactory,
                Indicator.Font.Family.ToString(),
                Indicator.Font.Size);
            if (Indicator.Columns[IxreBex.COLUMN_CUM_IMB_DELTA].Reverse)
            {
                TextFormatCumulativeImbalanceDelta.TextAlignment = TextAlignment.Trailing;
            }
            TextFormatCOTDelta = new TextFormat(NinjaTrader.Core.Globals.DirectWriteFactory,
                Indicator.Font.Family.ToString(),
                Indicator.Font.Size)
            {
                TextAlignment = TextAlignment.Trailing
            };
            // No wrapping keeps each number on one line, so the samples below are measured as a
            // single run of text.
            TextFormatDelta.WordWrapping = TextFormatImbalanceDelta.WordWrapping =
                TextFormatCumulativeImbalanceDelta.WordWrapping = TextFormatCumulativeDelta.WordWrapping
                    = TextFormatCOTDelta.WordWrapping = WordWrapping.NoWrap;

            // Samples are compared by length; each + 1 means a candidate replaces the sample when
            // it is at least as long, not only when longer.
            var cumulativeDelta = 0.0;
            var cumulativeDeltaRect = "";
            var imbalanceDeltaRect = "";
            var deltaRect = "";
            var barText = "";
            var cumulativeImbDelta = 0.0;
            var cumulativeImbDeltaRect = "";
            var cotDeltaRect = "";

            foreach (var barVal in this)
            {
                var bar = barVal.Value;

                barText = bar.GetImbalanceBarCumulativeDeltaText(cumulativeDelta);
                // Per bar, the formatted running value is tried first, and the bar's own text only
                // when that test fails.
                if (IxreBex.GetDecimalString(cumulativeDelta).Length
                        + 1 > cumulativeDeltaRect.Length)
                {
                    cumulativeDeltaRect = IxreBex.GetDecimalString(cumulativeDelta);
                }
                else if (barText.Length
                    + 1 > cumulativeDeltaRect.Length)
                {
                    cumulativeDeltaRect = barText;
                }
                barText = bar.GetImbalanceBarCumulativeDeltaText(cumulativeImbDelta);

                if (IxreBex.GetDecimalString(cumulativeImbDelta).Length
                        + 1 > cumulativeImbDeltaRect.Length)
                {
                    cumulativeImbDeltaRect = IxreBex.GetDecimalString(cumulativeImbDelta);
                }
                else if (barText.Length
                    + 1 > cumulativeImbDeltaRect.Length)
                {
                    cumulativeImbDeltaRect = barText;
                }
                foreach (var row in bar)
                {
                    // mrLength is the length of the row's MR text for the bar's MaxPerc, shown
                    // beside the delta.
                    var mrLength = row.Value.GetMr(bar.MaxPerc).Length;
                    var cumDelta = row.Value.GetCumulativeImbalanceDeltaText(bar.MaxCumulativeDelta);
                    var cumImbDelta = row.Value.GetImbalanceBarCumulativeDeltaText(bar.MaxImbalanceCumulativeDelta);
                    // Example: delta "-250" with a 2-character MR text gives 4 + 1 + 2 = 7;
                    // against an empty sample it wins and stores "-250" plus 5 spaces, 9
                    // characters, which a later row must exceed.
                    if (IxreBex.GetDecimalString(row.Value.Delta).Length + 1 + mrLength
                        > deltaRect.Length)
                    {
                        deltaRect = IxreBex.GetDecimalString(row.Value.Delta) + new string(' ', mrLength + 3);
                    }
                    if (IxreBex.GetDecimalString(row.Value.DeltaCOT).Length
                        > cotDeltaRect.Length)
                    {
                        cotDeltaRect = IxreBex.GetDecimalString(row.Value.DeltaCOT);
                    }
                    if (IxreBex.GetDecimalString(row.Value.ImbalanceDelta).Length + 1
                        > imbalanceDeltaRect.Length)
                    {
                        imbalanceDeltaRect = IxreBex.GetDecimalString(row.Value.ImbalanceDelta);
                    }
                    if (IxreBex.GetDecimalString(row.Value.CumulativeDelta).Length + 1 > cumulativeDeltaRect.Length)
                    {
                        cumulativeDeltaRect = IxreBex.GetDecimalString(row.Value.CumulativeDelta);
                    }
                    // The cumulative imbalance sample has the row's text for the bar's
                    // MaxCumulativeDelta appended, and both count in the length test.
                    if (IxreBex.GetDecimalString(row.Value.CumulativeImbalanceDelta).Length + cumDelta.Length + 1
                        > cumulativeImbDeltaRect.Length)
                    {
                        cumulativeImbDeltaRect = IxreBex.GetDecimalString(row.Value.CumulativeImbalanceDelta) + cumDelta;
                    }
                    // This second imbalance test has no + 1 and appends the row's text for
                    // MaxImbalanceCumulativeDelta; it replaces the sample only when the bare
                    // number is strictly longer.
                    var fiDeltaLength = IxreBex.GetDecimalString(row.Value.ImbalanceDelta).Length;
                    if (fiDeltaLength > imbalanceDeltaRect.Length)
                    {
                        imbalanceDeltaRect = IxreBex.GetDecimalString(row.Value.ImbalanceDelta) + cumImbDelta;
                    }
                }
            }

            // Widths are set once all bars are scanned, from the longest samples, each measured
            // with the format its column's values use.
            Indicator.Columns[IxreBex.COLUMN_CUM_DELTA].SetWidth(TextFormatCumulativeDelta, cumulativeDeltaRect);
            Indicator.Columns[IxreBex.COLUMN_FI_DELTA].SetWidth(TextFormatImbalanceDelta, imbalanceDeltaRect);
            Indicator.Columns[IxreBex.COLUMN_CUM_IMB_DELTA].SetWidth(TextFormatCumulativeImbalanceDelta, cumulativeImbDeltaRect);
            Indicator.Columns[IxreBex.COLUMN_DELTA].SetWidth(TextFormatDelta, deltaRect);
            Indicator.Columns[IxreBex.COLUMN_COT_DELTA].SetWidth(TextFormatCOTDelta, cotDeltaRect);
        }

        /// <summary>
        /// Sums the delta of all rows up to the given bar and records the largest absolute running sum on that bar.
        /// </summary>
        /// <param name="barIdx"></param>
        /// <returns></returns>
        public long CumulativeDelta(int barIdx)
        {
            // Example: row deltas 5, -8, 2 give running sums 5, -3, -1, so the stored max is 5 and
            // the return is -1. With no rows, max stays -1 and the return is 0.
            long cumulativeDelta = 0;
            long max = -1;
            foreach (var b in this)
            {
                if (b.Key > barIdx)
                {
                    continue;
                }
                foreach (var bi in b.Value)
                {
                    cumulativeDelta += bi.Value.Delta;
                    max = Math.Max(max, Math.Abs(cumulativeDelta));
                }
            }
            // The max is stored only on an existing bar at barIdx; AddVolume creates that bar
            // before calling here.
            if (this.TryGetValue(barIdx, out DeltaBar bar))
            {
                bar.MaxCumulativeDelta = max;
            }
            return cumulativeDelta;
        }

        /// <summary>
        /// Same running-sum walk as CumulativeDelta, over ImbalanceDelta, storing into
        /// MaxImbalanceCumulativeDelta; bars keyed above barIdx are skipped wherever they fall in
        /// enumeration order.
        /// </summary>
        public long CumulativeImbalanceDelta(int barIdx)
        {
            long cumulativeDelta = 0;
            long max = -1;

            foreach (var b in this)
            {
                if (b.Key > barIdx)
                {
                    continue;
                }
                foreach (var bi in b.Value)
                {
                    cumulativeDelta += bi.Value.ImbalanceDelta;
                    max = Math.Max(Math.Abs(cumulativeDelta), max);
                }
            }
            if (this.TryGetValue(barIdx, out DeltaBar bar))
            {
                bar.MaxImbalanceCumulativeDelta = max;
            }
            return cumulativeDelta;
        }
    }
}
