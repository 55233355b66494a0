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

public partial class SuyonggaMeterHistoryByDayWindow : MainWindowBase
{
    /// <summary>
    /// All named layout rows and panels are null until InitializeComponent finishes.
    /// </summary>
    internal SuyonggaMeterHistoryByDayWindow LayoutRoot;
    internal RowDefinition FilterRow;
    internal RowDefinition ChartRow;
    internal RowDefinition ListRow;
    internal StackPanel SuyonggaCommonFuncArea;
    internal StackPanel SuyonggaVariableFuncArea;

    /// <summary>
    /// Returning early in design mode keeps the designer from building this window's XAML; at run
    /// time InitializeComponent always runs.
    /// </summary>
    public SuyonggaMeterHistoryByDayWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
