/*
 * Shows a filter popup bound to a ladder object that stays inside the virtual screen and closes
 * once keyboard focus leaves it. Closing clears the ladder's open flag and refocuses the invoking
 * control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;

namespace IxreBex.UI
{
    public partial class LadderFiltersWindow : Window
    {
        /// <summary>
        /// Control that gets focus back when this window closes; it must be set before closing
        /// unless cancel is true.
        /// </summary>
        public System.Windows.Controls.Control Invoker;
        private bool cancel;

        #region Constructor

        public LadderFiltersWindow(object source, Window owner)
        {

            InitializeComponent();

            // Closing and Show cast this to ALLEVEXLadderObject, so source must be one.
            DataContext = source;
            Owner = owner;
            Loaded += delegate { Keyboard.Focus(this); };
            Closing += OnWindowClosing;
            LocationChanged += delegate
            {
                if (Left < 0) Left = 0;
                if (Top < 0) Top = 0;
                // Clamps to the right edge: with a 1920-wide virtual screen and ActualWidth 300,
                // Left 1700 becomes 1620.
                if (Left + ActualWidth > SystemParameters.VirtualScreenWidth)
                    Left = SystemParameters.VirtualScreenWidth - ActualWidth;
                if (Top + ActualHeight > SystemParameters.VirtualScreenHeight)
                    Top = SystemParameters.VirtualScreenHeight - ActualHeight;
            };
            LostKeyboardFocus += OnKeyboardFocusChanged;
        }

        #endregion


        #region Events

        private void OnKeyboardFocusChanged(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (IsFocused) return;
            // Focus moving into a child keeps the window open; a null NewFocus closes it.
            if (e.NewFocus != null)
                if (this.IsAncestorOf((DependencyObject)e.NewFocus)) return;
            Close();
        }
        private void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e){ ((ALLEVEXLadderObject)DataContext).IsFilterWindowOpen = false;  if (!cancel) Invoker.Dispatcher.InvokeAsync(() => { Invoker.Focus(); });}

        #endregion
		
		#region public
		public new void Show()
		{
			Owner = ((ALLEVEXLadderObject)DataContext).visualsets[((ALLEVEXLadderObject)DataContext).currentsubset].ChartWindowOwner;
			base.Show();
			Activate();
		}
        #endregion
    }
}
