/*
 * Holds the data behind the work-progress GIS board and turns it into two display forms each time
 * they are read. Install-trace records grouped by worker become marker lists with map coordinates
 * and labels. Daily install-trend records become a chart with one line per communication type plus
 * a worker-count bar series. Both outputs are rebuilt from the current InstallProgressTraceInfo,
 * InstallProgressTrend, IspCommTypeList and IsAllWorkerSelect values whenever their getters run.
 * Callers must therefore set those inputs first and read again after changes, since the input
 * setters raise no notification for the two derived properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using LanvoRix;
using PellaRen;
using System.Windows.Media;
using BelraRia;
using SciChart.Charting.Model.DataSeries;
using System.Windows;
using AlraVio;

namespace NorveVio
{
    /// <summary>
    /// 작업진행GIS상황판 DTO 뷰모델클래스입니다.
    /// </summary>
    public class WorkProgressGisBoardDtoViewModel : ServiceBaseViewModel
    {
        #region : Constructor and Destructor :
        public WorkProgressGisBoardDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "작업진행GIS상황판 VM";
        }
        #endregion

        #region : Public Property :
        private IEnumerable<InstallProgressTrend> _installProgressTrend;
        public IEnumerable<InstallProgressTrend> InstallProgressTrend { get => _installProgressTrend; set => SetProperty(ref _installProgressTrend, value); }

        private IEnumerable<InstallProgressTraceInfo> _installProgressTraceInfo;
        public IEnumerable<InstallProgressTraceInfo> InstallProgressTraceInfo { get => _installProgressTraceInfo; set => SetProperty(ref _installProgressTraceInfo, value); }

        private IEnumerable<IspCommType> _ispCommTypeList;
        public IEnumerable<IspCommType> IspCommTypeList { get => _ispCommTypeList; set => SetProperty(ref _ispCommTypeList, value); }

        private List<InstallProgressMarkerInfo> _installProgressMarkerInfo;
        public List<InstallProgressMarkerInfo> InstallProgressMarkerInfo
        {
            get
            {
                // A new list is built on every get, so the result is a snapshot whose changes are
                // not kept. A null trace source gives an empty list rather than null.
                List<InstallProgressMarkerInfo> list = new();
                if (InstallProgressTraceInfo == null)
                {
                    return list;
                }
                foreach (var item in InstallProgressTraceInfo)
                {
                    // One marker entry is added per worker even when none of its points pass the
                    // meter-unit check below, which leaves its InstallProgressList empty.
                    InstallProgressMarkerInfo localItem = new InstallProgressMarkerInfo();
                    localItem.CompanyID = item.WorkerInfo.CompanyId;
                    localItem.WorkManName = item.WorkerInfo.UserName;
                    localItem.WorkManId = item.WorkerInfo.UserId;
                    // Index counts every trace entry from 1, including entries later dropped for
                    // lack of a meter unit, so the indexes in the list can have gaps.
                    var tmpIndex = 1;
                    foreach (var target in item.TraceInfoList)
                    {
                        var insProg = new InstallProgress();
                        insProg.Index = tmpIndex++;
                        insProg.WorkManSeqID = item.WorkerInfo.UserSeqId;
                        // The last-point flag compares the index with the total number of trace
                        // entries. With three entries only the third gets true, and if that entry
                        // has no MeterUnitInfo, no added point carries the flag.
                        insProg.IsLastPoint = insProg.Index == item.TraceInfoList.Count();

                        insProg.InstallStatus = target.HisSuyonggaMaintenance.MngType;
                        insProg.WorkDate = target.HisSuyonggaMaintenance.BaseDT;

                        insProg.SuyName = target.SuyonggaInfo.SuyName;
                        insProg.SuyPK = target.SuyonggaInfo.SuyPk2.FormatBySuyonggaNumber(ViewModelMain.Instance.CustomerSite);
                        insProg.SuyAddress = target.SuyonggaInfo.SuyAddrDetail;
                        // A point is marked pending when its maintenance result is 작업불가.
                        insProg.IsIstallPending = (target.HisSuyonggaMaintenance.MngRst == MngRst.작업불가);
                        // Only entries with meter unit info supply GIS coordinates, so entries
                        // without it are left out of the marker list.
                        if (target.MeterUnitInfo != null)
                        {
                            insProg.GisX = target.MeterUnitInfo.GisX;
                            insProg.GisY = target.MeterUnitInfo.GisY;
                            // With all workers selected, the label shows the worker's name
                            // followed by the ID in parentheses so workers can be told apart. For
                            // a single worker it shows the work time to the minute instead.
                            insProg.DisplayLabelText = IsAllWorkerSelect ? $"{localItem.WorkManName}({localItem.WorkManId})" : insProg.WorkDateTime.ToString("yyyy-MM-dd HH:mm");
                            localItem.InstallProgressList.Add(insProg);
                        }
                    }
                    list.Add(localItem);
                }
                return list;
            }
        }


        private SeriesChartViewModel _installProgressChartVM;
        public SeriesChartViewModel InstallProgressChartVM
        {
            get
            {
                // The chart view model is created once and reused, but every read below resets its
                // axes, series and legends and rebuilds them from the current data.
                if (_installProgressChartVM == null)
                {
                    _installProgressChartVM = new SeriesChartViewModel(this, SeriseChartDataType.INSTALL_PROGRESS, SeriseChartToolTipType.INSTALL_PROGRESS);
                    _installProgressChartVM.ChartTitle = string.Empty;
                }

                _installProgressChartVM.ShowLegend = false; // 기본 Legend 를 숨기고 CustomLegend 를 출력함.
                _installProgressChartVM.ShowCustomLegend = true;
                _installProgressChartVM.ClearAxesX();
                _installProgressChartVM.ClearAxesY();
                // There is one shared date-time X axis at the bottom. The left Y axis carries
                // install counts and the right one carries worker counts, and the series below
                // refer to the axis IDs given here.
                _installProgressChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom, Visibility.Visible, "XDataDateTime", "", "dd일", "HH시mm분");
                _installProgressChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxLeft", "", "###0'건'", "HH시mm분ss초", Visibility.Visible, 0);
                _installProgressChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right, "YDataRight", "", "###0'명'", "HH시mm분ss초", Visibility.Visible, 0);
                _installProgressChartVM.ClearRenderableSeriesVM();
                _installProgressChartVM.CustomLegends.Clear();
                // With no trend data the chart is returned with its axes but no series or legend
                // entries.
                if (InstallProgressTrend == null)
                {
                    return _installProgressChartVM;
                }

                var dateTimeValues = InstallProgressTrend.Select(i => i.InstallDateTime);
                var headCntValues = InstallProgressTrend.Select(i => i.HeadCnt);

                // Brush resources are looked up in order as ChartSeriseIndexBrush1,
                // ChartSeriseIndexBrush2 and so on, one per communication type.
                var seriseColorIndex = 1;

                // IspCommTypeList is enumerated without a null check, so it must be set whenever
                // InstallProgressTrend is.
                foreach (var type in IspCommTypeList)
                {
                    var brush = (SolidColorBrush)App.Current.TryFindResource($"ChartSeriseIndexBrush{seriseColorIndex++}");
                    // TryFindResource returns null for a missing key, so a type beyond the defined
                    // brushes logs a warning and uses DefaultFallbackBrush.
                    if (brush == null)
                    {
                        LogUtil.AddLog($"리소스찾기 실패(대체 리소스 사용): ChartSeriseIndexBrush{seriseColorIndex - 1}", LogType.WARN);
                        brush = (SolidColorBrush)App.Current.TryFindResource("DefaultFallbackBrush");
                    }
                    // For each trend day, the first per-day entry of this type supplies the count
                    // and a missing one gives NaN. With counts 5, none and 2 over three days, the
                    // line gets 5, NaN, 2 and shows a gap on the middle day.
                    var IspCommTypeYValues = InstallProgressTrend.Select(c => c.PerDayInstalledList.Where(a => a.IspCommType == type).FirstOrDefault()).Select(d => d == null ? double.NaN : d.Cnt);
                    var yValuesTooltipMetadata = InstallProgressTrend.Select(i => new ToolTipMetadata("건"));
                    _installProgressChartVM.InsertXyDataSeries<DateTime, double>(SeriesChartDataType.DateTimeDouble, dateTimeValues, IspCommTypeYValues, yValuesTooltipMetadata, ChartGraphType.Line, brush, brush.Color, type.ToString(), "YDataRxLeft", "YDataRxLeft");
                    _installProgressChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, $"설치완료/{type}", brush));
                }

                var headCntTooltipMetadata = InstallProgressTrend.Select(i => new ToolTipMetadata("명"));
                // FindResource is used here rather than TryFindResource, so a missing
                // BaseOrangeSeriseBrush raises an exception instead of falling back.
                var seriseBrush = (SolidColorBrush)App.Current.FindResource("BaseOrangeSeriseBrush");
                // The worker-count bars use int Y values on the right axis and share the same day
                // X values as the per-type lines.
                _installProgressChartVM.InsertXyDataSeries<DateTime, int>(SeriesChartDataType.DateTimeInt, dateTimeValues, headCntValues, headCntTooltipMetadata, ChartGraphType.Bar, seriseBrush, seriseBrush.Color, "작업자수", "", "YDataRight");
                _installProgressChartVM.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Bar, "작업자수", seriseBrush));

                return _installProgressChartVM;
            }
        }

        private bool _isAllWorkerSelect;
        public bool IsAllWorkerSelect { get => _isAllWorkerSelect; set => SetProperty(ref _isAllWorkerSelect, value); }

        #endregion

        #region : Public Override Function :
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // This class holds nothing of its own to release, so disposal passes straight to the
            // base.
            if (!disposedValue)
            {
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
