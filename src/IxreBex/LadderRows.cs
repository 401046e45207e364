using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxreBex
{
    /// <summary>
    /// Maps a price level to an integer count; each price appears once, so adding a duplicate price
    /// throws.
    /// </summary>
    public class LadderRows : Dictionary<double, int>
    {
        // Constructor to initialize the base class if needed
        public LadderRows() : base()
        {
        }
    }
}
