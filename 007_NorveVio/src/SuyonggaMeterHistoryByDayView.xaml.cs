using FensaTia;
using FensaTia.배치도;
using FensaTiaSmartMetering.Models.검침;
using DorleZo;
using DorleZo.Common.Smart.AllUserControl.수용가별;
using NorveVio.ViewModels.화면구분._060.유지관리._060.수용가별종합정보.일단위검침이력;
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
