using SharpDX.DirectWrite;

namespace IxreBex
{
    public class RenderArgs
    {
        public TextFormat VolumeTextFormat;
        public TextFormat VolumeBoldTextFormat;
        public TextFormat ImbalanceVolumeTextFormat;
        public TextFormat SRZonesImbalanceVolumeTextFormat;
        public TextFormat AbsorptionVolumeTextFormat;
        public TextFormat Stat_PercentTextFormat;
        public TextFormat Stat_BarVolumeTextFormat;
        public TextFormat Stat_BarDeltaAbsorptionTextFormat;
        public bool IsInChartBounds;
        public bool RenderVolumes;
        /// <summary>
        /// Highest volumes seen; gradient colours are scaled against these, so a zero maximum gives
        /// no usable range.
        /// </summary>
        public long MaxGradientBidAskTotalVol;
        public long MaxGradientBidAskVol;
        public long MaxGradientAbsDelta;

        /// <summary>
        /// The body is empty, so calling this leaves every text format unchanged whatever the
        /// arguments.
        /// </summary>
        public void AutoscaleLaddersTextFormats(string maxValue, float width, float height, float absorptionWidth) { }

        public void AutoscaleStatTextFormats(string maxValue, float width, float height) { }

        /// <summary>
        /// Empty body: no text format is released by this call.
        /// </summary>
        public void Dispose(bool disposeTextFormats, bool disposeStatTextFormats) { }
    }
}
