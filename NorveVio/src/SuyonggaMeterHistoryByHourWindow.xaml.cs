/*
 * Window that initializes its XAML content only outside design mode, so a designer never loads its
 * layout.
 */
using DorleZo;
using System.ComponentModel;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class SuyonggaMeterHistoryByHourWindow : MainWindowBase
{

    public SuyonggaMeterHistoryByHourWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
