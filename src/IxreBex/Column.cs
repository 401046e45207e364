using NinjaTrader.Core;
using SharpDX.DirectWrite;

namespace IxreBex
{
    /// <summary>
    /// A named column of the delta bars: whether it shows, its text format and its measured width.
    /// </summary>
    public class Column
    {
        public string Name;
        public bool Visible;
        /// <summary>
        /// A reversed column's text is right-aligned.
        /// </summary>
        public bool Reverse;
        public double Width;
        public TextFormat TextFormat;

        public Column(string name, bool visible, bool reverse)
        {
            Name = name;
            Visible = visible;
            Reverse = reverse;
        }

        /// <summary>
        /// Takes the format the column draws with, and as its width the width of the sample text
        /// in it plus the inner margins.
        /// </summary>
        public void SetWidth(TextFormat textFormat, string sample)
        {
            TextFormat = textFormat;
            using (TextLayout layout = new TextLayout(Globals.DirectWriteFactory, sample, textFormat, 20000, 50))
            {
                Width = layout.Metrics.WidthIncludingTrailingWhitespace + 2 * DeltaBars.TEXT_INTERNAL_MARGIN;
            }
        }
    }
}
