using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using LanvoRix;
using EldaVio;
using PellaRen;
using DorleZo;

using NorveVio.Views;

namespace NorveVio
{
	public partial class ViewModelMain : WindowViewModel
	{
    }
}
