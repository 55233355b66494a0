/*
 * Feeds a GIS board that tracks meter work progress. Callers set a trend list, per-worker trace
 * lists and a carrier-type list through SetProperty. Two computed properties turn these lists into
 * output. InstallProgressMarkerInfo builds a new list of per-worker map markers from
 * InstallProgressTraceInfo on every read, and IsAllWorkerSelect chooses each point's label.
 * InstallProgressChartVM creates its chart once. Every read of it then clears and rebuilds the
 * axes, series and custom legends from InstallProgressTrend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using LanvoRix;
using BelraRia;
using FensaTia;
using PellaRen;
using AlraVio;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 계량기 작업진행GIS상황판 VM
/// </summary>
public class MeterUnitWorkProgressGisBoardDtoViewModel : ServiceBaseViewModel
{
    #region Fields

    private IEnumerable<MeterInstallProgressTrend>? _installProgressTrend;

    private IEnumerable<InstallProgressTraceInfo>? _installProgressTraceInfo;

    private IEnumerable<IspCommType>? _ispCommTypeList;

    private List<InstallProgressMarkerInfo>? _installProgressMarkerInfo;

    private SeriesChartViewModel? _installProgressChartVM;
    private bool _isAllWorkerSelect;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel"></param>
    public MeterUnitWorkProgressGisBoardDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기 작업진행GIS상황판 VM";
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// 설치 진행 추세 반납 리스트
    /// </summary>
    public IEnumerable<MeterInstallProgressTrend>? InstallProgressTrend
    {
        get => _installProgressTrend;
        set => SetProperty(ref _installProgressTrend, value);
    }

    /// <summary>
    /// 설치진행 추적 정보 반납 리스트
    /// </summary>
    public IEnumerable<InstallProgressTraceInfo>? InstallProgressTraceInfo
    {
        get => _installProgressTraceInfo;
        set => SetProperty(ref _installProgressTraceInfo, value);
    }

    /// <summary>
    /// 통신사타입 반납 리스트
    /// </summary>
    public IEnumerable<IspCommType>? IspCommTypeList
    {
        get => _ispCommTypeList;
        set => SetProperty(ref _ispCommTypeList, value);
    }

    /// <summary>
    /// 설치 진행 지도표시 정보
    /// </summary>
    public List<InstallProgressMarkerInfo> InstallProgressMarkerInfo
    {
        get
        {
            List<InstallProgressMarkerInfo> pList = [];

            // With no trace info set, an empty list is returned instead of null.
            if (InstallProgressTraceInfo is null) return pList;

            foreach (InstallProgressTraceInfo i in InstallProgressTraceInfo)
            {
                InstallProgressMarkerInfo instMarker = new()
                {
                    CompanyID = i.WorkerInfo.CompanyId,
                    WorkManName = i.WorkerInfo.UserName,
                    WorkManId = i.WorkerInfo.UserId
                };

                // Index starts at 1 for each worker. After the post-increment, IsLastPoint
                // compares index - 1 with the count. With three trace entries, the third gets
                // Index 3 and index becomes 4, so 4 - 1 == 3 marks it last. The check counts the
                // whole TraceInfoList, including entries dropped below.
                int index = 1;
                foreach (var item in i.TraceInfoList)
                {
                    InstallProgress installProgress = new()
                    {
                        Index = index++,
                        WorkManSeqID = i.WorkerInfo.UserSeqId,
                        IsLastPoint = index - 1 == i.TraceInfoList.Count(),
                        InstallStatus = item.HisSuyonggaMaintenance.MngType,
                        WorkDate = item.HisSuyonggaMaintenance.BaseDT,
                        SuyName = item.SuyonggaInfo.SuyName,
                        SuyPK = Util.FormatBySuyonggaNumber(item.SuyonggaInfo.SuyPk2, ViewModelMain.Instance.CustomerSite, true),
                        SuyAddress = item.SuyonggaInfo.SuyAddrDetail,
                        IsIstallPending = item.HisSuyonggaMaintenance.MngRst == MngRst.작업불가
                    };

                    // Only entries with meter unit info get coordinates and join the marker's
                    // list. Entries without it are skipped, but they still used up an Index
                    // number.
                    if (item.MeterUnitInfo is not null)
                    {
                        installProgress.GisX = item.MeterUnitInfo.GisX;
                        installProgress.GisY = item.MeterUnitInfo.GisY;
                        // With a single worker selected, each point is labelled with its work
                        // time. With all workers, it is labelled "name(id)" so workers can be told
                        // apart on the map.
                        installProgress.DisplayLabelText = IsAllWorkerSelect == false ?
                                                         installProgress.WorkDateTime.ToString("yyyy-MM-dd HH:mm") :
                                                         $"{instMarker.WorkManName}({instMarker.WorkManId})";
                        instMarker.InstallProgressList.Add(installProgress);
                    }
                }

                // The worker's marker is added even if none of its entries had coordinates, which
                // leaves its InstallProgressList empty.
                pList.Add(instMarker);
            }

            return pList;
        }
    }

    /// <summary>
    /// 설치진행 통계 차트 VM
    /// </summary>
    public SeriesChartViewModel InstallProgressChartVM // 설치진행
    {
        get
        {
            // The chart is created once with this VM as parent and then reused. Everything below
            // runs again on each read.
            _installProgressChartVM ??= new SeriesChartViewModel(this, SeriseChartDataType.INSTALL_PROGRESS, SeriseChartToolTipType.INSTALL_PROGRESS)
            {
                ChartTitle = ""
            };

            _installProgressChartVM.ShowLegend = false;//대체 범례를 사용하기 위해 감춰놓도록 한다
            _installProgressChartVM.ShowCustomLegend = true;

            // Clearing before re-adding stops axes from stacking up over repeated reads. Series
            // and custom legends are cleared the same way further down.
            _installProgressChartVM.ClearAxesX();
            _installProgressChartVM.ClearAxesY();

            // Series reach these axes by key. "XDataDateTime" is the shared time axis,
            // "YDataRxLeft" is the left count axis ('건') and "YDataRight" is the right head-count
            // axis ('명').
            _installProgressChartVM.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Bottom,
                                            Visibility.Visible, "XDataDateTime", "", "dd일", "HH시mm분");

            _installProgressChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left,
                                     "YDataRxLeft", "", "###0'건'", "HH시mm분ss초", Visibility.Visible,
                                     0);
            _installProgressChartVM.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Right,
                                     "YDataRight", "", "###0'명'", "HH시mm분ss초", Visibility.Visible,
                                     0);

            _installProgressChartVM.ClearRenderableSeriesVM();
            _installProgressChartVM.CustomLegends.Clear();

            if (InstallProgressTrend is not null)
            {
                // Both projections are lazy, so they enumerate InstallProgressTrend again each
                // time the chart consumes them.
                var xDataList = InstallProgressTrend.Select(i => i.InstallDateTime);

                var yDataList = InstallProgressTrend.Select(i => i.HeadCnt);

                int colorIndex = 1;
                // Adds one bar series per MeterJobMngType value, in enum order. The n-th value
                // takes brush resource "ChartSeriseIndexBrush{n}", so the third value uses
                // ChartSeriseIndexBrush3.
                foreach (var type in Enum.GetValues<MeterJobMngType>())
                {
                    App objApp = App.Current;
                    SolidColorBrush brush = (SolidColorBrush)objApp.TryFindResource($"ChartSeriseIndexBrush{colorIndex++}");
                    if (brush is null)
                    {
                        // colorIndex has already been incremented, so colorIndex - 1 names the key
                        // that failed to resolve.
                        LogUtil.AddLog($"리소스찾기 실패(대체 리소스 사용): ChartSeriseIndexBrush{colorIndex - 1}");
                        brush = (SolidColorBrush)App.Current.TryFindResource("DefaultFallbackBrush");
                    }

                    // For each trend point, takes the first per-day entry matching this type. A
                    // point with no match yields NaN instead of 0, so its value stays empty rather
                    // than showing as zero.
                    var yDataList1 = InstallProgressTrend.Select(c => c.PerDayInstalledList.Where(a => a.MeterJobMngType == type)
                                                                                .FirstOrDefault()).Select(d => d is null ? double.NaN : d.Cnt);

                    // One metadata item per trend point keeps tooltips aligned with the x values.
                    var metaData1 = InstallProgressTrend.Select(i => new ToolTipMetadata("건"));

                    _installProgressChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, xDataList, yDataList1, metaData1, ChartGraphType.Bar,
                                            brush, brush.Color, $"{type}", "YDataRxLeft", "YDataRxLeft",
                                            false);

                    // The built-in legend is hidden, so each series needs a matching custom legend
                    // entry built from the type's display name.
                    _installProgressChartVM.CustomLegends.Add(new(ChartGraphType.Line, $"작업타입/{type.GetDisplayAttributeInfo(DisplayAttrType.NAME)}", brush));
                }

                var metaData = InstallProgressTrend.Select(i => new ToolTipMetadata("명")); ;

                // Unlike the TryFindResource fallback above, FindResource throws when the key is
                // missing.
                SolidColorBrush peopleBrush = (SolidColorBrush)App.Current.FindResource("BaseOrangeSeriseBrush");

                // Plots head count as a line on the right axis, using the same x values as the
                // bars.
                _installProgressChartVM.InsertXyDataSeries(SeriesChartDataType.DateTimeInt, xDataList, yDataList, metaData, ChartGraphType.Line,
                        peopleBrush, peopleBrush.Color, "작업자수", "", "YDataRight",
                        false);

                _installProgressChartVM.CustomLegends.Add(new(ChartGraphType.Line, "작업자수", peopleBrush));
            }

            return _installProgressChartVM;
        }
    }

    /// <summary>
    /// InstallProgressMarkerInfo reads this value the next time it builds markers.
    /// </summary>
    public bool IsAllWorkerSelect
    {
        get => _isAllWorkerSelect;
        set => SetProperty(ref _isAllWorkerSelect, value);
    }

    #endregion Properties
}
