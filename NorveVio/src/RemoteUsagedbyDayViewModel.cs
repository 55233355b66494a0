using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using SciChart;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Data.Model;

#pragma warning disable CS8618,CS8622

namespace NorveVio
{
    public class RemoteUsagedbyDayViewModel : DialogViewModel
    {
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        private MeterHistoryByDayHourQueryParameterDtoViewModel _queryParameterVM;
        private ColumnSelectorViewModel? _columnSelectorVM;
        private bool _columnSelectorVisible;
        private bool _showBookMarkGroupPopup = false;
        private bool _hasOnlyRemoveItems;

        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
        private bool _isExcelExportEnabled = true;
        private bool _isShowMemoEnabled;
        private bool _isRegisterMemoEnabled;
        private bool _isMeterHistoryByDayEnabled;
        private bool _isRegisterASEnabled;
        private bool _isInstallDoneManagementEnabled;
        private bool _isInstallChangeManagementEnabled;
        private bool _isRemoteUnitDumpAsNotAvailableEnabled;
        private bool _isRemoteUnitDumpAsLostEnabled;
        private bool _isRemoteUnitInstallCancelRetrieveEnabled;
        //검색결과 Grid
        private ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        private string _selectedSuyonggaDisplayName = "";

        private bool _hasSingleSuyongga;
        private PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>? _lastPageQueryParam;
        private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;
        private IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;
        private DateTime? _selectedDateColumnDisplayName = null;
        private int _meteringResultCountByDay = 0;
        private SeriesChartViewModel? _usageTrendByDayChartVM;
        public RemoteUsagedbyDayViewModel(ViewModelBase ?parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "구역사용량(일) VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo!;
            QueryParameterVM = new MeterHistoryByDayHourQueryParameterDtoViewModel(this)
            {
                QueryCommand = this.QueryCommand,
                ExcelExportCommand = this.ExcelExportCommand,
            };
            // The filter is reset, excluding the search period.
            QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE);
            IsMeterHistoryByDayEnabled = true;
            IsRegisterMemoEnabled= true;
            IsShowMemoEnabled=true;
            IsRegisterASEnabled=true;
            // Export stays disabled until the screen enables it. The setting made here replaces
            // the field's starting value of true.
            IsExcelExportEnabled = false;

            //1. 결과 List
            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.SuyonggaInfo.SuyonggaTitle,
                    GetItemCategoryDelegate = (item) => item.SuyonggaInfo.SuyonggaNumber ?? "",
                    BindingPath = "Payload.MeteringResultInfo.MeteringResultItemList",
                    PageQueryDelegate = MainVM.DataQueryAreaSuyonggaHistoryByDay
                };
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        string? keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                            return true;

                        keyword = keyword.ToLower();
                        return item.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                    }
                    return true;
                };

                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();
                SuyonggaTotalInfoListVM.ShowMemoCommand = ShowMemoCommand;

                SuyonggaTotalInfoListVM.RunCompleted += new EventHandler<RunResultEventArgs>(
                    (sender, e) =>
                    {
                        LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                        RunResult rt = e.RunResult;
                        if (!rt.IsSuccess)
                        {
                            string? errLog = rt.Reason;
                            // The error value is copied into a local before the call, so the
                            // posted delegate shows this failure's reason.
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errLog);
                            });
                            // On a failed run the selected date column is cleared at once. The
                            // alert is shown later on the UI thread.
                            SelectedDateColumnDisplayName = null;
                        }
                    });

                SuyonggaTotalInfoListVM.ItemsLoaded += new EventHandler<EventArgs>(
                    (sender, e) =>
                    {
                        LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                        if (SuyonggaTotalInfoListVM != null)
                        {
                            int countednewItems = SuyonggaTotalInfoListVM.Items.Count();

                            //PaginationQuey의 결과 paramter를 저장한다. 
                            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                            {
                                LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                            }

                            // The headers and the dynamic column count are rebuilt only when there
                            // are items. If the page is empty, the previous headers stay as they
                            // are.
                            if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                            {
                                IEnumerable<object>? headerNames = Enumerable.Empty<object>();
                                bool GetValidDateTime = false;
                                // Reset before the loop because the widest row sets the column
                                // count. Starting from a stale count would leave too many columns.
                                MeteringResultCountByDay = 0;
                                var itemCount = SuyonggaTotalInfoListVM.Items.Count;
                                foreach (var container in SuyonggaTotalInfoListVM.Items)
                                {
                                    var suyonggaInfo = container.Payload.SuyonggaInfo;
                                    var meterUnitInfo = container.Payload.MeterUnitInfo;
                                    var meteringResultInfo = container.Payload.MeteringResultInfo;//일단위
                                    if (meteringResultInfo != null)
                                    {
                                        List<MeteringResultItemDtoViewModel>? meteringResultItemList = meteringResultInfo.MeteringResultItemList;
                                        var meteringCount = meteringResultInfo.MeteringResultItemListCount;
                                        //2. 동적컬럼 만들기
                                        if (meteringCount <= 0)
                                        {
                                            SelectedDateColumnDisplayName = null;
                                            continue;
                                        }
                                        else if (meteringResultItemList.First().DataType == MeteringResultDataType.HOUR)
                                        {
                                            // Only the first row that has hourly results sets the
                                            // selected date. Later rows do not overwrite it.
                                            if (!GetValidDateTime)
                                            {
                                                if(meteringResultItemList.First().MeteringResultCountByHour > 0)
                                                {
                                                    SelectedDateColumnDisplayName = meteringResultItemList.First().MeteringDateTime;
                                                    GetValidDateTime = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            throw new ArgumentException("DataType is Not HOUR");
                                        }
                                        
                                        // Headers are taken from the row with the most results, so
                                        // that row's dates become the column headers. For example,
                                        // rows with 28 and 31 results give 31 columns with the
                                        // second row's dates.
                                        if (MeteringResultCountByDay < meteringResultInfo.MeteringResultItemListCount)
                                        {
                                            MeteringResultCountByDay = meteringResultInfo.MeteringResultItemListCount;
                                            headerNames = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(meteringResultItemList);
                                        }
                                    }
                                }
                                //업데이트 동적컬럼 스트링
                                SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence = headerNames;
                                // Flipping this flag always changes its value, which is how the
                                // view is told to rebuild its dynamic columns even when the header
                                // sequence is unchanged.
                                SuyonggaTotalInfoListVM.DynamicColumnNoti = !SuyonggaTotalInfoListVM.DynamicColumnNoti;
                            }

                            SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {countednewItems}항목"
                                + $" / {(SuyonggaTotalInfoListVM.AttachedData == null ? null : "AttachedData")} ";
                        }

                    });

                SuyonggaTotalInfoListVM.ItemCollectionChanged += new EventHandler<NotifyCollectionChangedEventArgs>(
                    (sender, e) =>
                    {
                        var listCollectionView = SuyonggaTotalInfoListVM.ItemCollectionView;
                        if (listCollectionView != null)
                        {
                            LogUtil.AddLog($"ItemCollectionChanged / Total Count: {listCollectionView.Count}"
                                + $" / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}"
                                + $" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");


                            if (e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                if (SuyonggaTotalInfoListVM.IsLoaded)
                                {

                                }
                            }
                        }
                    });


                SuyonggaTotalInfoListVM.ItemSelectionChanged += new EventHandler<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>(
                    (sender, e) =>
                    {
                        LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? selectedRow =
                            e.Items.FirstOrDefault();

                        if(selectedRow != null)
                        {
                            SuyonggaTotalInfoListVM.PaginationInfo = $"{selectedRow.Payload.SuyonggaInfo.SuyonggaTitle}/{selectedRow.Payload.SuyonggaInfo.MeterManId}";
                            SelectedSuyongga = selectedRow.Payload;

                            UsageTrendByDayChartVM = SeriesDayChartInit(selectedRow);
                            UsageTrendByDayChartVM.YaxisVisibleRangeInitialize();
                        }
                    });



                SuyonggaTotalInfoListVM.ItemCheckedChanged += new EventHandler<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>(
                    (sender, e) =>
                    {
                        LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()}"
                            + $" / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");


                        var container = e.Items.FirstOrDefault();

                        SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle).AggregatedPrint();
                    });

                SuyonggaTotalInfoListVM.SelectedCellCollectionChanged += new EventHandler<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>(
                    (sender, e) =>
                    {
                        LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()}"
                            + $" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                        int displayIndex = -1;
                        bool isFrozen = false;
                        string? displayName = null;
                        SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>? dataRow = null;
                        DataGridCellInfo cellInfo = SuyonggaTotalInfoListVM.CurrentCell;
                        if (cellInfo.IsValid)
                        {
                            DataGridColumn dataCol = cellInfo.Column;
                            dataRow = cellInfo.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                            isFrozen = dataCol.IsFrozen;
                            displayIndex = dataCol.DisplayIndex;
                            displayName = dataCol.Header?.ToString() ?? "TemplateCol";
                            LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
                        }

                        if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
                        {
                            SelectedSuyongga = dataRow?.Payload;
                        }
                    });

                SuyonggaTotalInfoListVM.CellDoubleClick += new EventHandler<ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>(
                 async (sender, e) =>
                 {
                     LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()}"
                         + $" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                     SuyonggaTotalInfoDtoViewModel? rowItem = e.RowItem;
                     DataGridCellInfo cellInfo = e.Cells.FirstOrDefault();
                     DataGridColumn dataCol = cellInfo.Column;
                     object? dataRow = cellInfo.Item;
                     bool isFrozen = dataCol.IsFrozen;
                     int displayIndex = dataCol.DisplayIndex;
                     object displayName = dataCol.Header ?? "TemplateCol";
                     LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

                     // A double-click on a dynamically generated day column drills into that day's
                     // hourly data. A double-click on any other column opens the customer history
                     // menu for the row.
                     if (dataCol is DataGridBindingTemplateColumn templateCol)
                     {
                         if (AttachedProperties.GetIsDynamicallyGenerated(templateCol))
                         {
                             LogUtil.AddLog($"동적생성컬럼: {displayName}");

                             var bindingPath = templateCol.BindingPath;

                             if (templateCol.BindingExp is BindingExpression bindingExp)
                             {
                                 DependencyObject target = bindingExp.Target;
                                 object dataItem = bindingExp.DataItem;
                                 // 실제 데이터 항목
                                 object resolvedSource = bindingExp.ResolvedSource;
                                 var resolvedSourcePropertyName = bindingExp.ResolvedSourcePropertyName;

                                 if (target is FrameworkElement fe)
                                 {
                                     MeteringResultItemDtoViewModel? orgMeteringResultData = fe.DataContext as MeteringResultItemDtoViewModel;


                                     if (orgMeteringResultData != null)
                                     {
                                         DateTime? meterDateTime = orgMeteringResultData.MeteringDateTime;

                                         IEnumerable<object>? headerNames = null;
                                         MeteringResultItemDtoViewModel? singleHourDataListContainer = null;
                                         int newCount = 0;
                                         foreach (var container in SuyonggaTotalInfoListVM.Items)
                                         {
                                             var meteringResultInfo = container.Payload.MeteringResultInfo;//일단위
                                             var meteringResultSubInfo = container.Payload.MeteringResultSubInfo;

                                             if (meteringResultInfo != null)
                                             {
                                                 //2. 동적컬럼 만들기
                                                 List<MeteringResultItemDtoViewModel>? meteringResultItemList = meteringResultInfo.MeteringResultItemList;
                                                 var meteringCount = meteringResultInfo.MeteringResultItemListCount;
                                                 if (!meteringResultItemList.IsNullOrEmpty())
                                                 {
                                                     // Every row is searched for the hourly container
                                                     // matching the clicked date. Rows that have one get
                                                     // their sub-info replaced with that day's hourly
                                                     // values. Rows that do not keep their earlier
                                                     // sub-info.
                                                     singleHourDataListContainer = meteringResultItemList
                                          .Where(i => (i.DataType == MeteringResultDataType.HOUR)
                                          && (i.MeteringDateTime == meterDateTime))
                                          .FirstOrDefault();

                                                     if (singleHourDataListContainer != null)
                                                     {
                                                         if (singleHourDataListContainer.DataType == MeteringResultDataType.HOUR
                                                             && !singleHourDataListContainer.DataByHour.IsNullOrEmpty())
                                                         {
                                                             IEnumerable<MeteringResultItemDtoViewModel>? dataMeteringByHourList =
                                                                     singleHourDataListContainer.DataByHour;

                                                             // The sub-list is marked MINUTE and takes the
                                                             // clicked row's pattern range. That range is applied
                                                             // to every row that gets hourly data, not only to
                                                             // the clicked row.
                                                             meteringResultSubInfo.DataType = MeteringResultDataType.HOUR;
                                                             meteringResultSubInfo.PatternValidRange = rowItem.MeteringResultInfo.PatternValidRange;
                                                             meteringResultSubInfo.MeteringResultItemList = dataMeteringByHourList.ToList();
                                                             // newCount is overwritten by each matching row, so
                                                             // the second grid's column count comes from the last
                                                             // matching row. The headers come from the first
                                                             // matching row only.
                                                             newCount = dataMeteringByHourList.Count();

                                                             if (headerNames == null)
                                                             {
                                                                 headerNames = MeteringResultItemDtoViewModel.MakeDataItemDateTimeHeader(dataMeteringByHourList);
                                                             }
                                                         }
                                                     }
                                                 }
                                             }
                                         }

                                         SuyonggaTotalInfoListVM.DynamicColumnCount2 = newCount;
                                         SuyonggaTotalInfoListVM.DynamicColumnHeaderSequence2 = headerNames;
                                         // This toggle makes the view rebuild the second set of
                                         // dynamic columns, even when the count and headers have
                                         // not changed.
                                         SuyonggaTotalInfoListVM.DynamicColumnNoti2 = !SuyonggaTotalInfoListVM.DynamicColumnNoti2;

                                         // singleHourDataListContainer holds the result from the
                                         // last row scanned. If that last row has no data for the
                                         // date, the selection is cleared even when earlier rows
                                         // had data for it.
                                         if (singleHourDataListContainer != null)
                                             SelectedDateColumnDisplayName = meterDateTime;
                                         else
                                             SelectedDateColumnDisplayName = null;
                                     }
                                 }
                             }
                         }
                     }
                     else if (rowItem != null)
                     {
                         OverallBySuyonggaQueryParameterDtoViewModel queryParamVM = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                         {
                             SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                             SelectedSuyonggaInfo = rowItem
                         };

                         var currentQueryTime = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                         // The filter handed to the history menu accepts years 2020 to 2035 and
                         // months 1 to 12. It carries over the current query's start and end
                         // dates.
                         queryParamVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020
                              , 2035
                              , 1
                              , 12
                              , true)
                         {
                             StartDate = currentQueryTime.StartDate,
                             EndDate = currentQueryTime.EndDate
                         };

                         await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParamVM);
                     }
                 });

                SuyonggaTotalInfoListVM.BookMarkStatusChanged += new EventHandler<BookMarkStatusChangedEventArgs>(
                   (sender, e) =>
                   {
                       var currentVM = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
                       var assignBookmarkGroup = e.AssignBookmarkGroup;
                       LogUtil.AddLog($"BookMarkStatusChanged:"
                           + $"  IsBookmarked={currentVM?.SuyonggaInfo.IsBookmarked}"
                           + $" / BookMarkStat={currentVM?.SuyonggaInfo.BookMarkStat}"
                           + $" / e.BookMarkStat={e.BookMarkStat}"
                           + $" / e.AssignBookmarkGroup={assignBookmarkGroup}"
                           + $" / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                       // The screen is dirty while any row has a pending bookmark add or remove.
                       // This flag controls whether the apply command can run.
                       this.IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i =>
                           i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                           || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                       if (this.IsDirty)
                       {
                           var modifiedItemCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD)
                           || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));


                           // These are deferred LINQ queries over RawItems. They are evaluated
                           // again each time they are enumerated, so they reflect later bookmark
                           // changes as well.
                           SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems
                                     .Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));

                           int SuyonggaInfoListToBookmarkAddCount = SuyonggaInfoListToBookmarkAdd.Count();

                           SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems
                                     .Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                           int SuyonggaInfoListToBookmarkRemoveCount = SuyonggaInfoListToBookmarkRemove.Count();



                           List<string> msgList = new List<string>();
                           string msg = "- " + Res.common_InterestGroup;
                           string modifiCountString = $"{Res.common_All}: {modifiedItemCount}";
                           string? addCountString = null;
                           string? removeCountString = null;
                           if (SuyonggaInfoListToBookmarkAddCount > 0)
                           {
                               addCountString = $" / {Res.common_Add}: {SuyonggaInfoListToBookmarkAddCount}";
                           }
                           if (SuyonggaInfoListToBookmarkRemoveCount > 0)
                           {
                               removeCountString = $" / {Res.common_Delete}: {SuyonggaInfoListToBookmarkRemoveCount}";
                           }

                           // The message looks like "- group(All: 3 / Add: 2 / Delete: 1)". A part
                           // is left out when its count is zero.
                           msg += $"({modifiCountString}{addCountString}{removeCountString})";
                           msgList.Add(msg);


                           this.IsDirtyMessageList = msgList;
                       }
                       else this.IsDirtyMessageList = Enumerable.Empty<string>();

                       // The apply command's CanExecute depends on IsDirty, so it is asked to
                       // refresh after every bookmark change.
                       _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
                   });



                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }
            //2. 공통컬럼 필터
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.구역사용량조회_일);

            //3. 컬럼 선택

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM
            };

            // The per-menu settings dictionary is created if it does not exist yet, so that later
            // access does not hit null.
            if(MainVM.SettingByMenuDict == null) MainVM.SettingByMenuDict = new Dictionary<MenuType, SettingByMenu>();
        }


        /// <summary>
        /// MainVM의 주요속성들 shortcut property definistions
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 로그인 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }



        /// <summary>
        /// 메뉴별 저장된 세팅내역
        /// </summary>
        public SettingByMenu? MenuSetting{ get; set; }

        /// <summary>
        /// 조회조건 VM
        /// </summary>
        public MeterHistoryByDayHourQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// Datagrid 컬럼설정 VM
        /// </summary>
        public ColumnSelectorViewModel? ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }

        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }

        public bool ShowBookMarkGroupPopup
        {
            get => _showBookMarkGroupPopup;
            set => SetProperty(ref _showBookMarkGroupPopup, value);
        }

        public bool HasOnlyRemoveItems
        {
            get => _hasOnlyRemoveItems;
            set => SetProperty(ref _hasOnlyRemoveItems, value);
        }

        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    // Having any items to add turns on the bookmark group popup path. Having none
                    // turns it off.
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                    }
                    else ShowBookMarkGroupPopup = true;
                }
            }
        }

        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;
            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    // HasOnlyRemoveItems is true only when there are removals and no popup for
                    // additions. This depends on the add list being assigned first, as the
                    // bookmark handler does.
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                }
            }
        }

        public bool IsExcelExportEnabled
        {
            get => _isExcelExportEnabled;
            set => SetProperty(ref _isExcelExportEnabled, value);
        }

        public bool IsShowMemoEnabled
        {
            get => _isShowMemoEnabled;
            set => SetProperty(ref _isShowMemoEnabled, value);
        }

        public bool IsRegisterMemoEnabled
        {
            get => _isRegisterMemoEnabled;
            set => SetProperty(ref _isRegisterMemoEnabled, value);
        }

        public bool IsMeterHistoryByDayEnabled
        {
            get => _isMeterHistoryByDayEnabled;
            set => SetProperty(ref _isMeterHistoryByDayEnabled, value);
        }

        public bool IsRegisterASEnabled
        {
            get => _isRegisterASEnabled;
            set => SetProperty(ref _isRegisterASEnabled, value);
        }

        public bool IsInstallDoneManagementEnabled
        {
            get => _isInstallDoneManagementEnabled;
            set => SetProperty(ref _isInstallDoneManagementEnabled, value);
        }

        public bool IsInstallChangeManagementEnabled
        {
            get => _isInstallChangeManagementEnabled;
            set => SetProperty(ref _isInstallChangeManagementEnabled, value);
        }

        public bool IsRemoteUnitDumpAsNotAvailableEnabled
        {
            get => _isRemoteUnitDumpAsNotAvailableEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsNotAvailableEnabled, value);
        }

        public bool IsRemoteUnitDumpAsLostEnabled
        {
            get => _isRemoteUnitDumpAsLostEnabled;
            set => SetProperty(ref _isRemoteUnitDumpAsLostEnabled, value);
        }

        public bool IsRemoteUnitInstallCancelRetrieveEnabled
        {
            get => _isRemoteUnitInstallCancelRetrieveEnabled;
            set => SetProperty(ref _isRemoteUnitInstallCancelRetrieveEnabled, value);
        }

        public ItemsControlViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            // With exactly one visible item, the getter always returns the first raw item and
            // overwrites the stored selection. Setting the property has no lasting effect in that
            // case.
            get
            {
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                // Only a real change updates the display name and pushes the customer to the main
                // window's side panel.
                if (SetProperty(ref _selectedSuyongga, value))
                {
                    SelectedSuyonggaDisplayName = _selectedSuyongga?.SuyonggaInfo.SuyonggaTitle;
                    var selectedIndex = SuyonggaTotalInfoListVM.SelectedItemIndex;
                    MainVM.MainWindowSubPanelVM.SuyonggaTotalInfo = _selectedSuyongga;
                }
            }
        }

        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count() == 1;
                return _hasSingleSuyongga;
            }
        }

        public bool HasNoSuyongga
        {
            get
            {
                return SuyonggaTotalInfoListVM.Items.Count() <= 0;
            }
        }

        public PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>? LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set
            {
                SetProperty(ref _lastPageQueryParam, value);
            }
        }

        /// <summary>
        /// 컬럼 필터리스트 VM
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> ? DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set
            {
                SetProperty(ref _dataGridColumnFilterListVM, value);
            }
        }

        public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set
            {
                SetProperty(ref _checkedDataGridColumnTypeList, value);
            }
        }

        public string? SelectedSuyonggaDisplayName
        {
            get => _selectedSuyonggaDisplayName;
            set => SetProperty(ref _selectedSuyonggaDisplayName, value);
        }

        /// <summary>
        /// Datagrid의 선택된 일자컬럼네임 (동적생성 컬럼의 중 선택된 것)
        /// </summary>
        public DateTime? SelectedDateColumnDisplayName
        {
            get => _selectedDateColumnDisplayName;
            set => SetProperty(ref _selectedDateColumnDisplayName, value);
        }

        /// <summary>
        /// datagrid의 일별 동적생성 컬럼 수 (전체 데이터 중 가장 많은 검침결과 수 기준)
        /// </summary>
        public int MeteringResultCountByDay
        {
            get => _meteringResultCountByDay;
            set
            {
                // Each change is copied to the list's DynamicColumnCount, so the grid's column
                // count follows the widest row.
                if (SetProperty(ref _meteringResultCountByDay, value))
                {
                    if (SuyonggaTotalInfoListVM != null)
                        SuyonggaTotalInfoListVM.DynamicColumnCount = _meteringResultCountByDay;
                }
            }
        }

        public SeriesChartViewModel? UsageTrendByDayChartVM
        {
            get => _usageTrendByDayChartVM;
            set => SetProperty(ref _usageTrendByDayChartVM, value);
        }

        public List<Dictionary<string, string>> dics
        {
            get => _dics;
            set => SetProperty(ref _dics, value);
        }

        public ICommand SelectColumnCommand
        {
            get => _selectColumnCommand
                ??= new RelayCommand<object>(param => OnSelectColumn(param), param => CanSelectColumn(param));
        }

        public ICommand ApplyInterestSuyonggaCommand
        {
            get => _applyInterestSuyonggaCommand
                ??= new RelayCommand<object>(param => OnApplyInterestSuyongga(param), param => CanApplyInterestSuyongga(param));
        }

        public ICommand ShowMemoCommand
        {
            get => _showMemoCommand
                ??= new RelayCommand<object>(param => OnShowMemo(param), param => CanShowMemo(param));
        }

        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand
                ??= new RelayCommand<object>(param => OnExcelExport(param), param => CanExcelExport(param));
        }

        public ICommand QueryCommand
        {
            get => _queryCommand
                ??= new RelayCommand<object>(param => OnQuery(param), param => CanQuery(param));
        }

        public ICommand MeterHistoryByDayPerSuyonggaCommand
        {
            get => _meterHistoryByDayPerSuyonggaCommand
                ??= new RelayCommand<object>(param => OnMeterHistoryByDayPerSuyongga(param), param => CanMeterHistoryByDayPerSuyongga(param));
        }

        public ICommand RegisterMemoCommand
        {
            get => _registerMemoCommand
                ??= new RelayCommand<object>(param => OnRegisterMemo(param), param => CanRegisterMemo(param));
        }

        #region private property 관련 부속변수 선언
        private RelayCommand<object>? _selectColumnCommand;
        private RelayCommand<object>? _applyInterestSuyonggaCommand;
        private RelayCommand<object>? _showMemoCommand;
        private RelayCommand<object>? _excelExportCommand;
        private RelayCommand<object>? _queryCommand;
        private RelayCommand<object>? _meterHistoryByDayPerSuyonggaCommand;
        private RelayCommand<object>? _registerMemoCommand;








        #endregion

        #region Command Methods

        private bool CanSelectColumn(object? obj)
        {
            return true;
        }

        private void OnSelectColumn(object? obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) return;
                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
#pragma warning disable CS8604
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");
                ColumnSelectorVisible = !ColumnSelectorVisible;
                var q = ColumnSelectorVM.DataGridColumnFilterListVM;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanApplyInterestSuyongga(object? obj)
        {
            if (IsDirty)
                return true;

            return false;
        }


        private async void OnApplyInterestSuyongga(object? obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj)) return;
                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string? errorLog = null;

                // Remove-only changes are saved directly, and the other menus are asked to reload.
                // When there are additions, the group popup menu is opened instead, with the union
                // of added and removed items.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.INFO);

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Delete}: {Res.common_Begin}");

                        //1. 저장
                        //관심그룹 해제는 여러 항목 가능
                        var queryResultContainer = await MainVM.FundamentalDataSaveInterestGroupItem(
                              this.SuyonggaInfoListToBookmarkRemove,
                          SetType.UPDATE
                            , showMessagePopup: true);

                        var queryResult = queryResultContainer.QueryResult;

                        if (queryResult.IsSuccess)
                        {
                            var successList = queryResultContainer.ResultData!.SuccessList;
                            var failList = queryResultContainer.ResultData!.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }


                            var paramReloadRequest = new DataReloadRequestMessageWithTarget<MenuType>(
                            new List<MenuType>() { MenuType.구역사용량조회_일, MenuType.수용가검색결과 }.Distinct().ToList()
                                , sender: MenuType.구역사용량조회_일);
                            MessagingService.SendMessage(paramReloadRequest);


                        }
                        else
                        {
                            errorLog = $"{queryResultContainer.ErrorLog}\r\n- {queryResult.ResultCode}" +
                                $"({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n" +
                             $"- {queryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }
                        progress?.Report($"{Res.common_Delete}: {Res.common_End}");

                    }, Res.common_BookmarkSuyongga, true, false, false, true);
                    return;
                }

                else if (ShowBookMarkGroupPopup)
                {
                    // Union removes duplicates. The count check guards against an empty target
                    // set, although ShowBookMarkGroupPopup already requires additions.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.INFO);
                    MainVM.RequestMenu(MenuType.관심그룹, fromMenu: MenuType.구역사용량조회_일, loadParam: bookmarkTargetItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanShowMemo(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> container
                        && !container.IsNullOrEmpty())
            {

                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel)
            {
                return true;
            }

            return false;
        }


        private async void OnShowMemo(object? obj)
        {
            try
            {
                if (!CanShowMemo(obj)) return;
                LogUtil.AddLog($"{Res.common_MemoShow}: obj={obj}");


                // A list argument means memo display for the checked rows, which must be exactly
                // one. A single customer argument means that customer's memo is shown directly.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> container && !container.IsNullOrEmpty())
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        MainVM.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var result = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    if (result.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: result);
                    }
                    else MainVM.ToastAsync("등록된 메모가 없습니다!");
                }

                else if (obj is SuyonggaTotalInfoDtoViewModel suyonggaTotalDto)
                {
                    if (suyonggaTotalDto.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: suyonggaTotalDto);
                    }
                    else MainVM.ToastAsync("등록된 메모가 없습니다!");
                }
                else MainVM.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanExcelExport(object? obj)
        {
            return true;
        }
        private async void OnExcelExport(object? obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;
                if (SuyonggaTotalInfoListVM.Items.Count() == 0)
                {
                    Overlay.ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
                IsBusy = true;

                // The list is rebuilt on each export so rows from an earlier export are not
                // written again.
                dics = new List<Dictionary<string, string>>(); // 초기화 필요

                var excelType = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null
                    , isDefault: false, altButtonTextList: new List<string>() { "현재", "전체", "취소" });


                // DialogReturnType.OK is the first button ("현재"), which exports only the rows
                // already loaded in the grid. APPLY, checked below, is the "전체" branch that
                // queries every page again. Any other answer, including "취소", falls through,
                // exports nothing and clears IsBusy.
                if (excelType.Value == DialogReturnType.OK)
                {
                    //현재페이지만 내보내기
                    await RunActionInProgressAsync(async progress =>
                    {
                        //파일저장위치
                        string filepath = UtilExcel.OpenExcelSaveDialog($"구역사용량조회_일_현재");
                        // An empty path means the save dialog was cancelled. Returning here ends
                        // the progress action before any row is converted.
                        if (string.IsNullOrEmpty(filepath))
                            return;
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                        var corrResult = SuyonggaTotalInfoListVM.Items
                            .Select(c => c.Payload).OrderBy(c => c.SuyonggaInfo.SuyonggaNumber);
                        //한 row에 대해 필요시 row를 추가해서 내보낸다.
                        Parallel.ForEach(corrResult.OrderBy(c => c.SuyonggaInfo.SuyonggaNumber), row =>
                        {
                            var colDict = new Dictionary<string, string>();

                            //dynamic column은 제외한다.
                            if (ColumnSelectorVM != null)
                                colDict.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                              ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()).ToList());

                            ExcelConvertManager.FixColumnAdd(MenuType.구역사용량조회_일, colDict, row);


                            // dics is a plain List shared by every parallel iteration, so each Add
                            // must stay inside this lock.
                            lock (dics)
                            {
                                dics.Add(colDict);
                            }
                        });

                        var dt = UtilExcel.ConvertToDataTable(dics);

                        //조회조건:pageState필요
                        Dictionary<string, string> pageState = new Dictionary<string, string>();
                        // The query period goes into the sheet header as "yyyy-MM-dd-yyyy-MM-dd".
                        // The dash between the two dates is the same character used inside each
                        // date.
                        pageState.Add("조회기간", QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.StartDate.ToString("yyyy-MM-dd") + "-" +
                            QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem.EndDate.ToString("yyyy-MM-dd"));

                        //불러온 페이지만 내보냄
                        UtilExcel.PagingExcelExport(filepath, $"구역사용량조회_일", pageState, dt);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");

                    }, "", true, false, false, true);
                    return;
                }
                else if (excelType.Value == DialogReturnType.APPLY)
                {
                    //전체 검침이력을 내보낸다.
                    await MainVM.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin ?? ""}");
                        //파일저장위치
                        string filepath = UtilExcel.OpenExcelSaveDialog($"구역사용량조회_일_전체");
                        if (string.IsNullOrEmpty(filepath))
                            return;

                        // Page count for the full export, in pages of 500 rows rounded up: 1,234
                        // rows gives Ceiling(2.468) = 3 pages, fetched as page indices 1, 2 and 3.
                        // Zero rows gives zero pages, so no page is queried.
                        int totalpage = (int)Math.Ceiling((SuyonggaTotalInfoListVM.TotalItemsCount) / 500.0);
                        var pageIndices = Enumerable.Range(1, totalpage);
                        foreach (var tp in pageIndices)
                        {
                            //500개씩 몇 페이지
                            var queryParam = new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(
                                        PageMoveType.InitPage, 0, tp, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {tp}/{totalpage}");

                            var allExportItems = await MainVM.DataQueryMeterHistoryByDay(queryParam);
                            var queryResult = allExportItems.QueryResult;
                            if (queryResult.IsSuccess)
                            {
                                var items = allExportItems.ResultData.Items;

                                LogUtil.AddLog("End Excel Export 서버조회종료 / 가공시작: "
                                    + $"{(DateTime.Now).ToString("HH:mm:ss")})", LogType.ERROR);

                                //3. 데이터 처리 -> Excel 스트링으로 데이터 만들어서 저장
                                if (!items.IsNullOrEmpty())
                                {
                                    // Rows are converted in parallel, so their order in dics
                                    // follows thread completion, not the server order. The lock on
                                    // dics is what makes the shared Add calls safe here.
                                    Parallel.ForEach(items, row =>
                                    {
                                        var colDict = new Dictionary<string, string>();
                                        //dynamic column은 제외한다.
                                        if (ColumnSelectorVM != null)
                                            colDict.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>
                                                          ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()).ToList());

                                        ExcelConvertManager.FixColumnAdd(MenuType.구역사용량조회_일, colDict, row);

                                        lock (dics)
                                        {
                                            dics.Add(colDict);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                var errLog = $"{allExportItems.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                LogUtil.AddLog(errLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {tp}/{totalpage}\r\n{errLog}"));
                                return;
                            }
                            // A short pause between page queries. A page whose query fails stops
                            // the export with an alert, and no file is written.
                            await Task.Delay(100);
                        }
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);
                        var dt = await UtilExcel.ConvertToDataTableAsync(dics);
                        await UtilExcel.AllRowExcelExport(dt, filepath, $"구역사용량조회_일");
                    }, "", true, false, false, true);
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }



        private bool CanQuery(object? obj)
        {
            return true;
        }
        private async void OnQuery(object? obj)
        {
            try
            {
                if (!CanQuery(obj)) return;
                LogUtil.AddLog($"조회: obj={obj}");

                // The query is started without awaiting it. QueryAsync has its own try/catch, so
                // errors are logged there and not here.
                _ = QueryAsync(null);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                    progress?.Report($"{Res.common_Begin ?? ""}");

                    //tp에 의해서 데이터 조회(항목을 sql에 포함, 정렬x)
                    if (SuyonggaTotalInfoListVM != null)
                    {
                        var currentPage = SuyonggaTotalInfoListVM.CurrentPageIndex;
                        var totalpage = SuyonggaTotalInfoListVM.TotalPagesCount;

                        if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                        {
                            var count = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }
                    }

                    // Every new query starts again at page 1 with 100 rows per page. The full
                    // Excel export uses its own page size of 500.
                    PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel> queryParam =
                     new PaginationQueryItemViewModel<MeterHistoryByDayHourQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100
                     , QueryParameterVM)
                    {
                        AsAsync = false
                    };

                    // The parameter is stored before the query runs, so LastPageQueryParam points
                    // to this query even if ItemsLoaded never fires. When ItemsLoaded does fire,
                    // it may replace the value with the list's own parameter.
                    LastPageQueryParam = queryParam;

                    // PageQueryCommand is executed on a thread-pool thread. That is why the list
                    // event handlers below can run off the UI thread and post their dialogs
                    // through BeginInvoke.
                    await Task.Run(() =>
                    {
                        SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                    });
                    progress?.Report($"{Res.common_End ?? ""}");
                });

                // LogStr is set outside this method. When it holds text, the busy state is cleared
                // and the text is shown as an alert. When it is blank, the finally block clears
                // IsBusy and resets LogStr to "".
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // This runs after both success and error. IsBusy is reset here only when no error
                // text is pending, because the error path above has already cleared it.
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = "";
                    IsBusy = false;
                }
            }
        }

        private bool CanMeterHistoryByDayPerSuyongga(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> container && !container.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnMeterHistoryByDayPerSuyongga(object? obj)
        {
            try
            {
                if (!CanMeterHistoryByDayPerSuyongga(obj)) return;
                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");

                // The command parameter only enables the command. The target is always the single
                // checked raw row.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    MainVM.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    MainVM.ToastAsync(Res.common_SelectSingleItemOnly);
                    return;
                }

                var result = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                OverallBySuyonggaQueryParameterDtoViewModel queryParamVM = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = result
                };
                var currentQueryTime = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                queryParamVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020
                     , 2035
                     , 1
                     , 12
                     , true)
                {
                    StartDate = currentQueryTime.StartDate,
                    EndDate = currentQueryTime.EndDate
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParamVM);

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRegisterMemo(object? obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> container && !container.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        private async void OnRegisterMemo(object? obj)
        {
            try
            {
                if (!CanRegisterMemo(obj)) return;
                LogUtil.AddLog($"메모등록: obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> container)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, loadParam: container);
                }
                else Overlay.ToastAsync(Res.common_NoSelectedItems);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        /// <summary>
        /// InitiaizeVM이 호출되는 시점
        ///   - 2.VM의 생성자 호출 이후 동작됨
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// LoadAsync의 호출 시점
        ///   - 4. 뷰가 LoadedEvent를 호출때하고,
        ///      <br/> RegionLoadRequested한다. - 이 메시지가 호출되는 시점이다.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }


        /// <summary>
        /// ReLoadAsync의 호출 시점
        ///   - Using ReloadRequestMessage 메시지에 의해 호출된다.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }


        /// <summary>
        /// 메세지 서비스 초기화
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            this.MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// VM객체 파괴시 동작되는 함수
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
        }


        /// <summary>
        /// 선택된 수용가의 일별 사용량 추이 차트 생성
        /// </summary>
        /// <returns></returns>
        public SeriesChartViewModel SeriesDayChartInit(SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> rowItem)
        {
            var scDayViewModel = new SeriesChartViewModel(this
                , SeriseChartDataType.USAGE_TREND_DAY
                , SeriseChartToolTipType.USAGE_TREND_DAY
                , false)
            {
                ChartTitle = "", //컨텐츠 타이틀
                ShowLegend = false, //상단 초록색 라인 Legend.
                ShowCustomLegend = true,
            };


            scDayViewModel.ClearAxesX("");
            scDayViewModel.ClearAxesY("");

            // 1. X축/Y축 추가
            {
                scDayViewModel.AddXAxis(ChartAxisDataType.DateTime, ChartAxisType.X, ChartAxisAlignment.Default
                    , Visibility.Visible, "XDataDateTime", "", "MM-dd", "HH시mm분");

                scDayViewModel.AddYAxis(ChartAxisDataType.NumericDouble, ChartAxisType.Y, ChartAxisAlignment.Left, "YDataRxMeterRate", ""
                    , "###0", "HH시mm분ss초", Visibility.Visible);
            }

            try
            {
                IEnumerable<DateTime?> meteringDateTimeValue =
                     rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c => c.MeteringDateTime);

                // A missing usage value becomes NaN, so the line breaks at that point instead of
                // dropping to zero.
                IEnumerable<double?> meteringUsageValues =
                    rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c =>
                    c.MeteringUsage == null ? double.NaN : c.MeteringUsage);

                IEnumerable<double?> meteringPatternValues =
                    rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c =>
                    c.MeteringPattern == null ? double.NaN : c.MeteringPattern);

                var markerValuesY =
                    rowItem.Payload.MeteringResultInfo.MeteringResultItemList.Select(c
                        => new ToolTipMetadata(string.IsNullOrEmpty(c.AbnormalUsageListString) ? null : c.AbnormalUsageListString));

                // Markers are placed on days flagged with abnormal-usage alarms or zero usage. A
                // missing pattern value places the marker at Y=0.
                IEnumerable<MarkerAnnotation> abnormalMarkers =
                    rowItem.Payload.MeteringResultInfo.MeteringResultItemList
                    .Where(c => c.DeviceAlarmList?.Contains(DeviceAlarmStatus.계량기_누수이상) == true
                    || c.AbnormalUsageList?.Contains(AbnormalUsedType.ZERO_USE) == true)
                    .Select(i => new MarkerAnnotation()
                    {
                        X1 = i.MeteringDateTime, // X 위치
                        Y1 = i.MeteringPattern == null ? 0 : i.MeteringPattern, // Y 위치
                        Note = i.AbnormalUsageListString // 툴팁으로 보여질 텍스트
                    });

                var usageColor = (SolidColorBrush)App.Current.FindResource("ReceiveRateItemNormalBackgroundBrush");
                var patternColor = (SolidColorBrush)App.Current.FindResource("MeterRateItemNormalBackgroundBrush");
                // (3). 범례 정보 추가
                scDayViewModel.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "검침값", usageColor));
                scDayViewModel.CustomLegends.Add(new CommonLegendInfo(ChartGraphType.Line, "사용량", (SolidColorBrush)App.Current.FindResource("SaturdayNormalBackgroundBrush")));

                scDayViewModel.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, meteringDateTimeValue
                     , meteringUsageValues, markerValuesY, ChartGraphType.Line, usageColor, usageColor.Color, "사용량");

                scDayViewModel.InsertXyDataSeries(SeriesChartDataType.DateTimeDouble, meteringDateTimeValue
                     , meteringPatternValues, markerValuesY, ChartGraphType.Line, patternColor, patternColor.Color, "사용량 패턴");


                scDayViewModel.InsertAnnotaionData(abnormalMarkers);

                // If building the series throws, the error is logged and the chart is still
                // returned, possibly with fewer series.
                return scDayViewModel;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }

            return scDayViewModel;
        }


        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                //1. mainmenu에서 이미 가져와있는 공통컬럼필터 목록
                ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                {
                    listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                    {
                        GetItemDisplayNameDelegate = item => item.ColumnName,
                        GetItemCategoryDelegate = item => item.ColumnGroup
                    };

                    // Filter로직 설정
                    listVM.Filter = (obj) =>
                    {
                        if (obj is DataColumnItem item)
                        {
                            string? keyword = listVM.SearchKeyword;
                            if (string.IsNullOrWhiteSpace(keyword))
                                return true;

                            keyword = keyword.ToLower();
                            // 컬럼명에서 검색
                            return item.ColumnName.ToLower().Contains(keyword);
                        }
                        return true;
                    };

                    // 초기화 및 이벤트 연결
                    listVM.InitiaizeVM();

                    // Checking or unchecking a column updates the shared column list for this
                    // screen. Fixed columns always stay selected.
                    listVM.ItemCheckedChanged += new EventHandler<ItemsControlViewModel<object, DataColumnItem>.ItemSelectionChangedEventArgs>(
                        (sender, e) =>
                        {
                            CheckedDataGridColumnTypeList = listVM?.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                            //2. 체크된 공통컬럼 -> 체크하도록 리스트 업데이트
                            //Presentor에 의한 checkColumn 업데이트
                            foreach (var colItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                            {
                                if (colItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(colItem.ColumnType))
                                    colItem.IsSelected = true;
                                else
                                    colItem.IsSelected = false;
                            }

                            var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                            var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();

                            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                            listVM.PaginationInfo = listVM.CheckedItems
                                .Select(i => i.DisplayName).AggregatedPrint();


                        }
                    );

                    var filterItemList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                    if (!filterItemList.IsNullOrEmpty())
                    {
                        listVM.LoadData(filterItemList);
                        //2. 호출화면별로 다른 Column Selector의 Default Checked Item 적용
                        foreach (var columnItem in listVM.Items)
                        {
                            foreach (var colItem in filterItemList)
                            {
                                if (colItem.ColumnType == columnItem.Payload.ColumnType)
                                {
                                    columnItem.Payload.IsSelected =
                                        columnItem.IsSelected = colItem.IsSelected;
                                }
                            }
                        }
                    }
                    else
                    {
                        LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                    }

                }
                return listVM;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                // On failure an empty list without a parent is returned, so the screen still has a
                // column filter to bind to.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
    }
}

#pragma warning restore CS8618,CS8622
