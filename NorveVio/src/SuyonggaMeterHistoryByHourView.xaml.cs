/*
 * User control that skips InitializeComponent in design mode, so its XAML content appears only at
 * run time.
 */
using DorleZo;
using System.ComponentModel;
using System.Net.Http;
using System.Windows.Controls;

namespace NorveVio;

public partial class SuyonggaMeterHistoryByHourView : UserControl
{

    public SuyonggaMeterHistoryByHourView()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
