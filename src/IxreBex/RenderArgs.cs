/*
 * Holds the DirectWrite text formats and numeric limits handed to chart rendering, and manages the
 * lifetime of those formats. The autoscale methods swap each non-null format for a resized copy
 * built by Helper.AutoscaleTextFormat and dispose the one it replaces, so this object owns every
 * format it holds. Dispose releases the ladder group, the statistics group or both and sets them
 * to null. After a group is released, autoscaling skips it until new formats are assigned.
 */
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
        public long MaxGradientBidAskTotalVol;
        public long MaxGradientBidAskVol;
        public long MaxGradientAbsDelta;

        /// <summary>
        /// Replaces each ladder text format with one scaled down until maxValue fits the cell
        /// (absorption cells have their own width); the replaced formats are disposed.
        /// </summary>
        public void AutoscaleLaddersTextFormats(string maxValue, float width, float height, float absorptionWidth)
        {
            Autoscale(ref VolumeTextFormat, maxValue, width, height);
            Autoscale(ref VolumeBoldTextFormat, maxValue, width, height);
            Autoscale(ref ImbalanceVolumeTextFormat, maxValue, width, height);
            Autoscale(ref SRZonesImbalanceVolumeTextFormat, maxValue, width, height);
            Autoscale(ref AbsorptionVolumeTextFormat, maxValue, absorptionWidth, height);
        }

        /// <summary>
        /// All three statistics formats are fitted to the same width and height, unlike the ladder
        /// group, where absorption cells get their own width.
        /// </summary>
        public void AutoscaleStatTextFormats(string maxValue, float width, float height)
        {
            Autoscale(ref Stat_PercentTextFormat, maxValue, width, height);
            Autoscale(ref Stat_BarVolumeTextFormat, maxValue, width, height);
            Autoscale(ref Stat_BarDeltaAbsorptionTextFormat, maxValue, width, height);
        }

        /// <summary>
        /// Releases the ladder text formats, the statistics ones, or both, and clears them.
        /// </summary>
        public void Dispose(bool disposeTextFormats, bool disposeStatTextFormats)
        {
            if (disposeTextFormats)
            {
                Release(ref VolumeTextFormat);
                Release(ref VolumeBoldTextFormat);
                Release(ref ImbalanceVolumeTextFormat);
                Release(ref SRZonesImbalanceVolumeTextFormat);
                Release(ref AbsorptionVolumeTextFormat);
            }
            if (disposeStatTextFormats)
            {
                Release(ref Stat_PercentTextFormat);
                Release(ref Stat_BarVolumeTextFormat);
                Release(ref Stat_BarDeltaAbsorptionTextFormat);
            }
        }

        private static void Autoscale(ref TextFormat textFormat, string maxValue, float width, float height)
        {
            // A null slot stays null, so a released group is skipped rather than recreated.
            if (textFormat == null)
                return;
            TextFormat scaled = Helper.AutoscaleTextFormat(textFormat, maxValue, width, height);
            // The old format is the helper's input, so it is disposed only after the scaled copy
            // exists; disposing it first would pass a released object to the helper.
            textFormat.Dispose();
            textFormat = scaled;
        }

        private static void Release(ref TextFormat textFormat)
        {
            if (textFormat != null)
                textFormat.Dispose();
            // Setting the slot to null lets a second Dispose call or a later Autoscale call pass
            // over it instead of using a released object.
            textFormat = null;
        }
    }
}
