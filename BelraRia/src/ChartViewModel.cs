/*
 * Holds the shared state of a chart dialog: the title, whether the title is centered, the chart
 * kind, legend visibility, and the zoom and pan switches, each stored through SetProperty.
 * Initialization and loading pass straight through to the base dialog view model. The zoom and pan
 * setters keep the two modes from both being on at once.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using DorleZo;
using SciChart.Data.Model;

namespace BelraRia
{
    /// <summary>
    /// 공통 차트 ViewModel입니다.
    /// </summary>
    public class ChartViewModel : DialogViewModel
    {
        /// <summary>
        /// Adds nothing of its own; the caller name filled in by the compiler is passed on so the
        /// base sees the original caller.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            loadParam?.GetType();

            return base.LoadAsync(loadParam, caller);
        }

        #region 상속에는 영향 없는 Fields

        ResourceDictionary _resourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/BelraRia;component/Themes/CommonResources.xaml", UriKind.RelativeOrAbsolute) };

        #endregion 상속에는 영향 없는 Fields

        #region 상속에 영향 있는 Fields
        



        #endregion 상속에 영향 있는 Fields

        #region 상속에는 영향 없는 Properties

        string _chartTitle = "";

        /// <summary>
        /// SciChart 타이틀
        /// </summary>
        public string ChartTitle
        {
            get => _chartTitle;
            set => SetProperty(ref _chartTitle, value);
        }

        private bool _isChartTitleExistsCenter;

        public bool IsChartTitleExistsCenter
        {
            get => _isChartTitleExistsCenter;
            set => SetProperty(ref _isChartTitleExistsCenter, value);
        }

        /// <summary>
        /// Starts as Pie, the same default InsertPieChartData uses for its chart type argument.
        /// </summary>
        ChartGraphType _chartGraphType = ChartGraphType.Pie;

        /// <summary>
        /// chart 종류
        /// </summary>
        public ChartGraphType ChartGraphType
        {
            get => _chartGraphType;
            set => SetProperty(ref _chartGraphType, value);
        }

        /// <summary>
        /// 범례 표시
        /// </summary>
        private bool _showLegend = true;

        public bool ShowLegend
        {
            get => _showLegend;
            set => SetProperty(ref _showLegend, value);
        }

        private bool _isZoomEnabled = true;

        public bool IsZoomEnabled
        {
            get => _isZoomEnabled;
            set
            {
                // SetProperty reports whether the value changed, and only a change to true
                // switches pan off. The nested call then stops because pan is false. Example: with
                // zoom on, setting pan to true stores true and sets zoom false, leaving pan on and
                // zoom off.
                if (SetProperty(ref _isZoomEnabled, value) && _isZoomEnabled)
                    IsPanEnabled = false;
            }
        }

        private bool _isPanEnabled;

        public bool IsPanEnabled
        {
            get => _isPanEnabled;
            set
            {
                // Mirrors the zoom setter. Turning either mode off leaves the other as it is, so
                // both may be off.
                if (SetProperty(ref _isPanEnabled, value) && _isPanEnabled)
                    IsZoomEnabled = false;
            }
        }

        

        #endregion 상속에는 영향 없는 Properties

        #region 상속에 영향 있는 기타 Properties



        #endregion 상속에 영향 있는 기타 Properties

        #region Constructors


        /// <summary>
        /// Chains to the parent constructor with a null parent.
        /// </summary>
        public ChartViewModel() : this(null)
        {
        }

        public ChartViewModel(ViewModelBase parent = null!) : base(parent)
        {
            WhoAmI = "차트 VM";
        }

        #endregion Constructors
    }
}
