using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Gui.Chart;
using SharpDX;
using SharpDX.Direct2D1;
using TradeLib;

namespace IxreBex
{
    /// <summary>
    /// One price row of a delta bar: the volumes traded there and the deltas reached when it last
    /// traded.
    /// </summary>
    public class DeltaRow
    {
        public double Price;
        public long AskVolume;
        public long BidVolume;
        /// <summary>
        /// Volume traded at the ask less volume traded at the bid, at this price.
        /// </summary>
        public long Delta;
        /// <summary>
        /// This row's delta while the row is imbalanced, else 0.
        /// </summary>
        public long ImbalanceDelta;
        /// <summary>
        /// The bar's COT delta when this price last traded.
        /// </summary>
        public long DeltaCOT;
        /// <summary>
        /// The bar's delta, and its imbalance delta, summed up to the last trade at this price.
        /// </summary>
        public long CumulativeDelta;
        public long CumulativeImbalanceDelta;

        public DeltaRow(double price)
        {
            Price = price;
        }

        public long Volume
        {
            get { return AskVolume + BidVolume; }
        }

        /// <summary>
        /// The delta as a whole percentage of the row's volume, from -100 to 100.
        /// </summary>
        public long Perc
        {
            get { return Volume == 0 ? 0 : 100 * Delta / Volume; }
        }

        /// <summary>
        /// Marks the row whose delta ratio is the bar's largest: " 75%" there, "" elsewhere.
        /// </summary>
        public string GetMr(double maxPerc)
        {
            return maxPerc > 0 && Math.Abs(Perc) >= maxPerc ? " " + Perc + "%" : "";
        }

        /// <summary>
        /// The cumulative imbalance delta as a share of the given maximum, e.g. " (40%)".
        /// </summary>
        public string GetCumulativeImbalanceDeltaText(long max)
        {
            return GetShareText(CumulativeImbalanceDelta, max);
        }

        /// <summary>
        /// The imbalance delta as a share of the bar's largest cumulative imbalance delta.
        /// </summary>
        public string GetImbalanceBarCumulativeDeltaText(long max)
        {
            return GetShareText(ImbalanceDelta, max);
        }

        private static string GetShareText(long value, long max)
        {
            return max <= 0 || value == 0 ? "" : " (" + (100 * Math.Abs(value) / max) + "%)";
        }
    }

    /// <summary>
    /// The delta rows of one bar, keyed by price, with the bar's running totals.
    /// </summary>
    public class DeltaBar : Dictionary<double, DeltaRow>
    {
        private IxreBex Indicator;
        private int WidthPerc;

        /// <summary>
        /// The bar's COT delta: starts from the indicator's when the bar is made, then follows the
        /// bar's own trades.
        /// </summary>
        public long COTDelta;
        public long Delta;
        public long ImbalanceDelta;
        /// <summary>
        /// The price with the most volume; NaN until the bar has a row.
        /// </summary>
        public double POC = double.NaN;
        /// <summary>
        /// The highest traded price; double.MinValue until the bar has a row.
        /// </summary>
        public double High = double.MinValue;
        /// <summary>
        /// The largest absolute delta ratio of the rows, in percent.
        /// </summary>
        public double MaxPerc;
        /// <summary>
        /// Set by DeltaBars: the largest absolute running sums up to this bar.
        /// </summary>
        public long MaxCumulativeDelta;
        public long MaxImbalanceCumulativeDelta;

        public RectangleF Bounds { get; private set; }

        public DeltaBar(IxreBex indicator, RectangleF bounds, int widthPerc)
        {
            Indicator = indicator;
            Bounds = bounds;
            WidthPerc = widthPerc;
        }

        /// <summary>
        /// Adds a trade: Ask counts as buying (+), Bid as selling (-); another side adds volume to
        /// no side.
        /// </summary>
        public void AddVolume(TradeSide side, double price, long volume)
        {
            DeltaRow row;
            if (!TryGetValue(price, out row))
            {
                row = new DeltaRow(price);
                Add(price, row);
            }
            long signedVolume = 0;
            if (side == TradeSide.Ask)
            {
                row.AskVolume += volume;
                signedVolume = volume;
            }
            else if (side == TradeSide.Bid)
            {
                row.BidVolume += volume;
                signedVolume = -volume;
            }
            row.Delta += signedVolume;

            // The row is imbalanced when its larger side reaches the filter and is at least Ratio
            // times its smaller side.
            long larger = Math.Max(row.AskVolume, row.BidVolume);
            long smaller = Math.Min(row.AskVolume, row.BidVolume);
            long imbalanceDelta = larger >= Indicator.ImbalanceFilter && larger >= Indicator.ImbalanceRatio * smaller ? row.Delta : 0;
            ImbalanceDelta += imbalanceDelta - row.ImbalanceDelta;
            row.ImbalanceDelta = imbalanceDelta;

            Delta += signedVolume;
            COTDelta += signedVolume;
            row.DeltaCOT = COTDelta;
            row.CumulativeDelta = Delta;
            row.CumulativeImbalanceDelta = ImbalanceDelta;

            High = Math.Max(High, price);
            if (double.IsNaN(POC) || row.Volume > this[POC].Volume)
                POC = price;
            MaxPerc = Values.Max(r => Math.Abs(r.Perc));
        }

        /// <summary>
        /// The bar's last cumulative imbalance delta text, counted on from the given sum.
        /// </summary>
        public string GetImbalanceBarCumulativeDeltaText(double cumulativeDelta)
        {
            return IxreBex.GetDecimalString(cumulativeDelta + ImbalanceDelta);
        }

        /// <summary>
        /// Draws each row at its price: the delta histogram in the bar's bounds, then the row's
        /// values in the visible columns that the delta bars laid out.
        /// </summary>
        public void Draw(ChartControl chartControl, ChartScale chartScale, DeltaBars deltaBars)
        {
            RenderTarget target = Indicator.RenderTarget;
            float rowHeight = Helper.GetRowHeight(chartScale, Indicator.TickSize);
            long maxDelta = Math.Max(1, Values.Max(r => Math.Abs(r.Delta)));
            foreach (DeltaRow row in Values)
            {
                float y = chartScale.GetYByValue(row.Price) - rowHeight / 2;
                float histogramWidth = Bounds.Width * WidthPerc / 100f * Math.Abs(row.Delta) / maxDelta;
                target.FillRectangle(new RectangleF(Bounds.X, y, histogramWidth, rowHeight),
                    row.Delta >= 0 ? Indicator.DeltaBarPositiveBrushDx : Indicator.DeltaBarNegativeBrushDx);

                float x = deltaBars.Bounds.X + DeltaBars.TEXT_INTERNAL_MARGIN;
                foreach (Column col in Indicator.Columns.Values.Where(c => c.Visible && c.TextFormat != null))
                {
                    string text;
                    long value;
                    SharpDX.Direct2D1.Brush positive = Indicator.DeltaImbalancePositiveBrushDx, negative = Indicator.DeltaImbalanceNegativeBrushDx;
                    if (col.Name == IxreBex.COLUMN_CUM_DELTA)
                    {
                        value = row.CumulativeDelta;
                        text = IxreBex.GetDecimalString(value);
                        positive = Indicator.CumulativeDeltaImbalancePositiveBrushDx;
                        negative = Indicator.CumulativeDeltaImbalanceNegativeBrushDx;
                    }
                    else if (col.Name == IxreBex.COLUMN_CUM_IMB_DELTA)
                    {
                        value = row.CumulativeImbalanceDelta;
                        text = IxreBex.GetDecimalString(value) + row.GetCumulativeImbalanceDeltaText(MaxCumulativeDelta);
                        positive = Indicator.CumulativeDeltaImbalancePositiveBrushDx;
                        negative = Indicator.CumulativeDeltaImbalanceNegativeBrushDx;
                    }
                    else if (col.Name == IxreBex.COLUMN_FI_DELTA)
                    {
                        value = row.ImbalanceDelta;
                        text = IxreBex.GetDecimalString(value) + row.GetImbalanceBarCumulativeDeltaText(MaxImbalanceCumulativeDelta);
                    }
                    else if (col.Name == IxreBex.COLUMN_COT_DELTA)
                    {
                        value = row.DeltaCOT;
                        text = IxreBex.GetDecimalString(value);
                        positive = Indicator.COTValuesPositiveBrushDx;
                        negative = Indicator.COTValuesNegativeBrushDx;
                    }
                    else
                    {
                        value = row.Delta;
                        text = IxreBex.GetDecimalString(value) + row.GetMr(MaxPerc);
                    }
                    target.DrawText(text, col.TextFormat, new RectangleF(x, y, (float)col.Width, rowHeight), value >= 0 ? positive : negative);
                    x += (float)col.Width;
                }
            }
        }
    }
}
