using System.Collections.Generic;

namespace IxreBex
{
    /// <summary>
    /// Ordered integer tick counts; duplicates are allowed and order follows insertion.
    /// </summary>
    public class Ticks : List<int>
    {
        // Constructor to initialize the base class if needed
        public Ticks() : base()
        {
        }
    }
}
