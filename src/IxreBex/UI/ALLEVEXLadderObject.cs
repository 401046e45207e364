using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace IxreBex
{
    /// <summary>
    /// The ladder filters that LadderFiltersWindow edits: each quantity bound applies only while
    /// its check box (the _ToDisplay flag) is on.
    /// </summary>
    public class ALLEVEXLadderObject : INotifyPropertyChanged
    {
        private bool qtyILMinGreaterThanToDisplay;
        private int qtyILMinGreaterThan;
        private bool iceQtyMinGreaterThanToDisplay;
        private int iceQtyMinGreaterThan;
        private bool qtyILMaxLessThanToDisplay;
        private int qtyILMaxLessThan;

        /// <summary>
        /// The chart windows the popup can belong to, and the one in use.
        /// </summary>
        public List<LadderVisualSet> visualsets = new List<LadderVisualSet>();
        public int currentsubset;

        /// <summary>
        /// True while the filters window is open; the window clears it when it closes.
        /// </summary>
        public bool IsFilterWindowOpen;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool QtyILMinGreaterThan_ToDisplay
        {
            get { return qtyILMinGreaterThanToDisplay; }
            set { qtyILMinGreaterThanToDisplay = value; NotifyPropertyChanged(); }
        }

        public int QtyILMinGreaterThan_
        {
            get { return qtyILMinGreaterThan; }
            set { qtyILMinGreaterThan = value; NotifyPropertyChanged(); }
        }

        public bool IceQtyMinGreaterThan_ToDisplay
        {
            get { return iceQtyMinGreaterThanToDisplay; }
            set { iceQtyMinGreaterThanToDisplay = value; NotifyPropertyChanged(); }
        }

        public int IceQtyMinGreaterThan_
        {
            get { return iceQtyMinGreaterThan; }
            set { iceQtyMinGreaterThan = value; NotifyPropertyChanged(); }
        }

        public bool QtyILMaxLessThan_ToDisplay
        {
            get { return qtyILMaxLessThanToDisplay; }
            set { qtyILMaxLessThanToDisplay = value; NotifyPropertyChanged(); }
        }

        public int QtyILMaxLessThan_
        {
            get { return qtyILMaxLessThan; }
            set { qtyILMaxLessThan = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Whether a trade of this quantity passes the "Qty >" and "QTY &lt;" filters that are on.
        /// </summary>
        public bool Accepts(long quantity)
        {
            return (!QtyILMinGreaterThan_ToDisplay || quantity > QtyILMinGreaterThan_)
                && (!QtyILMaxLessThan_ToDisplay || quantity < QtyILMaxLessThan_);
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A set of ladder visuals and the chart window that owns them.
    /// </summary>
    public class LadderVisualSet
    {
        public Window ChartWindowOwner;
    }
}
