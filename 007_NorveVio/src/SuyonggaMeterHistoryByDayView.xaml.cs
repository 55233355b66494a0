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
    /// <summary>
    /// These fields match the x:Name elements in the XAML; CheckCol is the grid's check column, and
    /// like the others it is assigned only after InitializeComponent.
    /// </summary>
    internal SuyonggaMeterHistoryByDayView LayoutRoot;
    internal RowDefinition FilterRow;
    internal RowDefinition ChartRow;
    internal RowDefinition ListRow;
    internal StackPanel SuyonggaCommonFuncArea;
    internal StackPanel SuyonggaVariableFuncArea;
    internal DataGridTemplateColumn CheckCol;

    /// <summary>
    /// The day view follows the same rule as the hour view: nothing from the XAML is loaded in the
    /// designer, and it is loaded in full at run time.
    /// </summary>
    public SuyonggaMeterHistoryByDayView()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
