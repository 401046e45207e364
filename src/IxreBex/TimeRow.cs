/*
 * Holds an integer value paired with a DateTime as public, mutable fields.
 */
using System;

namespace IxreBex {
    public class TimeRow {
        public int Value;
        public DateTime Time;

        public TimeRow() { }
    }
}
