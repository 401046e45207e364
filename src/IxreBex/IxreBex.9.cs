using System.ComponentModel;

using NinjaTrader.Gui.NinjaScript;

namespace IxreBex
{
	public partial class IxreBex : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase, INotifyPropertyChanged
	{
	}
}
