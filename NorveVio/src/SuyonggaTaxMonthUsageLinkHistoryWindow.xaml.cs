/*
 * Window whose constructor returns before InitializeComponent under a designer, so its XAML
 * content loads only at run time.
 */
using FensaTia;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio;

public partial class SuyonggaTaxMonthUsageLinkHistoryWindow : MainWindowBase
{

    public SuyonggaTaxMonthUsageLinkHistoryWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
