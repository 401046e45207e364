using NinjaTrader.Gui.Chart;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using System;
using TradeLib;

namespace IxreBex {
    /// <summary>
    /// A helper collection of static properties and methods.
    /// </summary>
    public static class Helper {
        /// <summary>
        /// The mininum opacity.
        /// </summary>
        public static readonly byte MinAlpha = 20;
        /// <summary>
        /// The minimum font size.
        /// </summary>
        public static readonly int MIN_FONT_SIZE = 8;
        /// <summary>
        /// The maximum font size.
        /// </summary>
        public static readonly int MAX_FONT_SIZE = 30;
        /// <summary>
        /// The font size step.
        /// </summary>
        public static readonly float FONT_SIZE_STEP = 0.5f;

        /// <summary>
        /// Converts the media color to SharpDX color with the specified alpha, never below MinAlpha.
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <param name="alpha">The alpha.</param>
        /// <returns>
        /// The resulting color.
        /// </returns>
        public static Color GetDXColor(System.Windows.Media.Brush brush, byte alpha) {
            // Only a SolidColorBrush converts; any other brush type throws NotSupportedException.
            if (brush is System.Windows.Media.SolidColorBrush) {
                var mediaColor = ((System.Windows.Media.SolidColorBrush)brush).Color;
                // if the specified alpha is lowest use the minimum
                return new Color(mediaColor.R, mediaColor.G, mediaColor.B, alpha >= MinAlpha ? alpha : MinAlpha);
            }
            throw new NotSupportedException($"{brush.GetType()} is not supported");
        }

        /// <summary>
        /// Converts the media color to SharpDX color (no alpha changing).
        /// </summary>
        /// <param name="brush">The brush.</param>
        /// <returns>
        /// The resulting color.
        /// </returns>
        public static Color GetDXColor(System.Windows.Media.Brush brush) {
            if (brush is System.Windows.Media.SolidColorBrush) {
                var mediaColor = ((System.Windows.Media.SolidColorBrush)brush).Color;
                // The alpha is copied as is, so a fully transparent media color stays fully
                // transparent.
                return new Color(mediaColor.R, mediaColor.G, mediaColor.B, mediaColor.A);
            }
            throw new NotSupportedException($"{brush.GetType()} is not supported");
        }

        /// <summary>
        /// Generates the DX brush by value.
        /// </summary>
        /// <param name="render">The render.</param>
        /// <param name="baseBrush">The base brush.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static SharpDX.Direct2D1.Brush GenBrushByValue(RenderTarget render, System.Windows.Media.Brush baseBrush, long maxValue, long value) {
            // The value sets the share of the base alpha: value 50, maxValue 200 and base alpha
            // 255 give (byte)63.75 = 63. If that falls below MinAlpha, GetDXColor takes MinAlpha
            // instead. A maxValue of 0 gives NaN or infinity before the byte cast, and the direct
            // cast throws when the base brush is not a SolidColorBrush.
            var alpha = (byte)(((double)value / maxValue) * ((System.Windows.Media.SolidColorBrush)baseBrush).Color.A);
            return new SolidColorBrush(render, GetDXColor(baseBrush, alpha));
        }

        public static GradientStopCollection CreateGradientStopCollection(RenderTarget target, System.Windows.Media.Brush StartBrush, System.Windows.Media.Brush EndBrush) {
            // Two stops, start color at 0 and end color at 1; Mirror makes the gradient reflect
            // back beyond the end point instead of clamping.
            return new GradientStopCollection(target, new GradientStop[2] {
            new GradientStop() { Color =GetDXColor(StartBrush),  Position = 0F },
            new GradientStop() { Color =GetDXColor(EndBrush), Position = 1F } },
                SharpDX.Direct2D1.Gamma.Linear, SharpDX.Direct2D1.ExtendMode.Mirror);
        }

        public static LinearGradientBrush CreateLinearGradientBrush(RenderTarget target, GradientStopCollection stops) {
            // The gradient runs diagonally across the whole target, from the top-left corner to
            // the bottom-right pixel corner.
            return new LinearGradientBrush(target, new LinearGradientBrushProperties() {
                StartPoint = new Vector2(0, 0),
                EndPoint = new Vector2(target.PixelSize.Width, target.PixelSize.Height)
            }, stops);
        }

        /// <summary>
        /// Gets the height of the chart row.
        /// </summary>
        /// <param name="chartScale">The chart scale.</param>
        /// <param name="TickSize">Size of the tick.</param>
        /// <returns>The height.</returns>
        public static float GetRowHeight(ChartScale chartScale, double TickSize) {
            // One tick is measured just below MaxValue, so this assumes the pixel height of a tick
            // is the same at every price on the scale. Y grows downward, so the lower price comes
            // first.
            return chartScale.GetYByValue(chartScale.MaxValue - TickSize) -
                   chartScale.GetYByValue(chartScale.MaxValue);
        }

        /// <summary>
        /// Gets the height of the chart row with ys cache.
        /// </summary>
        /// <param name="chartScale">The chart scale.</param>
        /// <param name="TickSize">Size of the tick.</param>
        /// <param name="price">The price.</param>
        /// <param name="y0">The pixel upper bound.</param>
        /// <param name="y1">The pixel next one's lower bound.</param>
        /// <returns>The height.</returns>
        public static float GetRowYsHeight(ChartScale chartScale, double TickSize, double price, ref float y0, ref float y1) {
            // A negative y0 or y1 means no cached value; both are then computed and written back,
            // so later calls with the same refs reuse them without looking at price.
            if (y0 < 0 || y1 < 0) {
                y0 = chartScale.GetYByValue(price);
                y1 = chartScale.GetYByValue(price - TickSize);
            }
            // Y grows downward, so the lower price gives the larger y and the height is positive.
            return y1 - y0;
        }

        /// <summary>
        /// Gets the opposite trade side.
        /// </summary>
        /// <param name="side">The side.</param>
        /// <returns></returns>
        public static TradeSide GetOppositeSide(TradeSide side) {
            switch (side) {
                case TradeSide.Unknown:
                    return TradeSide.Unknown;
                case TradeSide.Bid:
                    return TradeSide.Ask;
                case TradeSide.Ask:
                    return TradeSide.Bid;
                case TradeSide.BidAsk:
                    return TradeSide.AskBid;
                case TradeSide.AskBid:
                    return TradeSide.BidAsk;
            }
            // Any TradeSide value outside the five cases above ends here.
            throw new Exception("GetOppositeSide: no such side");
        }

        /// <summary>
        /// Automatic scaling text to desired size.
        /// </summary>
        /// <param name="baseTextFormat">The text format from chart panel.</param>
        /// <param name="value">The value to e displayed.</param>
        /// <param name="width">The target width.</param>
        /// <param name="height">The target height.</param>
        /// <returns></returns>
        public static TextFormat AutoscaleTextFormat(TextFormat baseTextFormat, string value, float width, float height) {
            float fontSize = baseTextFormat.FontSize;

            TextFormat res = new TextFormat(
               NinjaTrader.Core.Globals.DirectWriteFactory,
               baseTextFormat.FontFamilyName,
               baseTextFormat.FontWeight, baseTextFormat.FontStyle,
               baseTextFormat.FontSize) {
                TextAlignment = baseTextFormat.TextAlignment,
                ParagraphAlignment = baseTextFormat.ParagraphAlignment
            };
            TextMetrics tm;
            // The 20000 by 50 layout box is only used to measure the text; Metrics gives the size
            // the text really takes.
            using (TextLayout tempLayout = new TextLayout(NinjaTrader.Core.Globals.DirectWriteFactory, value, res, 20000, 50)) {
                tm = tempLayout.Metrics;
            }
            // Each pass makes the font 0.5 smaller, so from 12 to fit the text takes at most 8
            // passes before reaching MIN_FONT_SIZE.
            while (tm.Width > width || tm.Height > height) {
                // At the minimum size the loop stops even if the text still does not fit, and the
                // returned text is left-aligned and vertically centered instead of keeping the
                // base alignment.
                if (fontSize <= MIN_FONT_SIZE) {
                    fontSize = MIN_FONT_SIZE;
                    // Each replaced TextFormat is disposed here; the caller owns and must dispose
                    // the one returned, including when the base size already fits.
                    res.Dispose();

                    res = new TextFormat(
                        NinjaTrader.Core.Globals.DirectWriteFactory,
                        baseTextFormat.FontFamilyName,
                      baseTextFormat.FontWeight, baseTextFormat.FontStyle,
                      fontSize);

                    res.TextAlignment = TextAlignment.Leading;
                    res.ParagraphAlignment = ParagraphAlignment.Center;
                    break;
                }
                fontSize -= FONT_SIZE_STEP;
                res.Dispose();

                res = new TextFormat(
                    NinjaTrader.Core.Globals.DirectWriteFactory,
                    baseTextFormat.FontFamilyName,
                    baseTextFormat.FontWeight, baseTextFormat.FontStyle,
                    fontSize
                ) {
                    TextAlignment = baseTextFormat.TextAlignment,
                    ParagraphAlignment = baseTextFormat.ParagraphAlignment
                };
                using (TextLayout tempLayout = new TextLayout(NinjaTrader.Core.Globals.DirectWriteFactory, value, res, 20000, 50)) {
                    tm = tempLayout.Metrics;
                }
            }
            return res;
        }
    }
}
