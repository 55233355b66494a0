/*
 * User control that loads its XAML content only outside design mode, so designer previews get an
 * empty control.
 */
using FensaTia;
using DorleZo;
using System.ComponentModel;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Path = System.IO.Path;

namespace NorveVio;

public partial class SuyonggaMeterHistoryByDayView : UserControl
{

    public SuyonggaMeterHistoryByDayView()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
