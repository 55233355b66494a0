/*
 * Window on MainWindowBase that builds its XAML layout at run time and returns early in design
 * mode, leaving it unbuilt.
 */
using FensaTia;
using DorleZo;
using System.ComponentModel;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Path = System.IO.Path;

namespace NorveVio;

public partial class SuyonggaMeterHistoryByDayWindow : MainWindowBase
{

    public SuyonggaMeterHistoryByDayWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
