using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static FensaTia.ViewModelBase;


namespace NorveVio
{
    public class SiteInfoReRegistHistoryViewModel : DialogViewModel
    {
        private SubPanelViewModel? _subPanelVM;
        private QueryFilterViewModel? _queryFilterVM;

        private SiteInfoReRegistHistoryQueryParameterDtoViewModel? _queryParameterVM;
        private SiteInfoReRegistHistoryDtoViewModel? _siteInfoReRegistHistoryDtoVM;

        private ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel? _selectedSuyongga;

        private bool _hasSingleSuyongga = false;

        private PaginationQueryItemViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel>? _lastPageQueryParam;
        private SuyonggaSearchViewModel? _suyonggaSearchVM;
        private ReRegistSiteInfoQueryParameterDtoViewModel? _reRegistSiteInfoQueryParameterDtoVM;
        private MenuType _selectedMenuType = MenuType.계량기작업결과이력;
        public SiteInfoReRegistHistoryViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "현장정보 재등록이력 VM";

            this.TitleText = MenuType.현장정보_재등록_이력.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);

            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;

            this.QueryParameterVM = new SiteInfoReRegistHistoryQueryParameterDtoViewModel(this)
            {
                QueryCommand = this.QueryCommand,
                ExcelExportCommand = this.ExcelExportCommand
            };
            this.SubPanelVM = new SubPanelSuyonggaInfoViewModel(this.MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900, // 고정 높이값
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true
            };

            SiteInfoReRegistHistoryDtoVM = new SiteInfoReRegistHistoryDtoViewModel(this);

            if (this.SuyonggaTotalInfoListVM == null)
            {
                this.SuyonggaTotalInfoListVM = new ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => { return item.SuyonggaInfo?.SuyonggaTitle; },
                    GetItemCategoryDelegate = (item) => { return item.SuyonggaInfo?.SuyonggaNumber ?? ""; },
                    PageQueryDelegate = MainVM.DataQuerySiteInfoReRegistHistory
                };
                this.SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj is SuyonggaTotalInfoDtoViewModel row)
                    {
                        var searchKeyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                            return true;

                        searchKeyword = searchKeyword.ToLower();

                        return row.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(searchKeyword);
                    }

                    return true;
                };

                this.SuyonggaTotalInfoListVM.InitiaizeVM(); //장치이벤트에서  RefreshCollectionViewSource.Refresh(); 호출에 의해 항목 재로딩 방지를 위해 초기화는 아이템로딩 전에 호출

                this.SuyonggaTotalInfoListVM.LoadAsync();

                WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", this.RunCompleted);
                WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", this.ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", this.ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", this.ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", this.ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", this.SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", this.CellDoubleClick);

                WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", this.BookMarkStatusChanged);

                this.SelectedSuyongga = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;

                // The grid freezes one column less than the list's default.
                this.SuyonggaTotalInfoListVM.FrozenColumnCount = this.SuyonggaTotalInfoListVM.FrozenColumnCount - 1;


            }

            this.DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.계량기작업결과이력);

            this.ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = this.DataGridColumnFilterListVM,
                ColumnSelectorHeight = 400
            };
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo? UserInfo { get; set; }

        public SubPanelViewModel? SubPanelVM { get => _subPanelVM; set => SetProperty(ref _subPanelVM, value); }

        public QueryFilterViewModel? QueryFilterVM { get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value); }

        public SiteInfoReRegistHistoryQueryParameterDtoViewModel? QueryParameterVM { get => _queryParameterVM; set => SetProperty(ref _queryParameterVM, value); }

        public SiteInfoReRegistHistoryDtoViewModel? SiteInfoReRegistHistoryDtoVM { get => _siteInfoReRegistHistoryDtoVM; set => SetProperty(ref _siteInfoReRegistHistoryDtoVM, value); }

        public ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>? SuyonggaTotalInfoListVM
        {
            get => this._suyonggaTotalInfoListVM;
            set => SetProperty(ref this._suyonggaTotalInfoListVM, value);
        }

        public SuyonggaTotalInfoDtoViewModel? SelectedSuyongga
        {
            get
            {
                // When exactly one row is listed, the getter always returns the first raw item and
                // overwrites whatever selection was stored.
                if (this.HasSingleSuyongga)
                {
                    this._selectedSuyongga = this.SuyonggaTotalInfoListVM.RawItems.First();
                }

                return _selectedSuyongga;

            }
            set => SetProperty(ref this._selectedSuyongga, value);
        }

        public bool HasSingleSuyongga
        {
            get
            {
                // The count is recomputed on every read from Items. It is never a cached flag, so
                // it follows reloads and filtering.
                this._hasSingleSuyongga = this.SuyonggaTotalInfoListVM.Items.Count == 1;

                return _hasSingleSuyongga;
            }
        }
        public bool HasNoSuyongga
        {
            get
            {
                return this.SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }

        public PaginationQueryItemViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel>? LastPageQueryParam { get => this._lastPageQueryParam; set => SetProperty(ref this._lastPageQueryParam, value); }
        public MenuType SelectedMenuType { get => _selectedMenuType; set => SetProperty(ref _selectedMenuType, value); }

        public SuyonggaSearchViewModel? SuyonggaSearchVM { get => _suyonggaSearchVM; set => SetProperty(ref _suyonggaSearchVM, value); }

        public ReRegistSiteInfoQueryParameterDtoViewModel? ReRegistSiteInfoQueryParameterDtoVM { get => _reRegistSiteInfoQueryParameterDtoVM; set => SetProperty(ref _reRegistSiteInfoQueryParameterDtoVM, value); }



        #region 데이터 추출 설정
        // 기본 열 속성
        private ColumnSelectorViewModel? _columnSelectorVM;
        public ColumnSelectorViewModel? ColumnSelectorVM { get => _columnSelectorVM; set => SetProperty(ref _columnSelectorVM, value); }
        private bool _columnSelectorVisible = false;
        public bool ColumnSelectorVisible { get => _columnSelectorVisible; set => SetProperty(ref _columnSelectorVisible, value); }

        private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM { get => this._dataGridColumnFilterListVM; set => SetProperty(ref this._dataGridColumnFilterListVM, value); }

        private IEnumerable<DataColumnType>? _checkedDataGridColumnTypeList;
        public IEnumerable<DataColumnType>? CheckedDataGridColumnTypeList { get => this._checkedDataGridColumnTypeList; set => SetProperty(ref this._checkedDataGridColumnTypeList, value); }
        #endregion

        #region 관심수용가 관련 ===========================
        private bool _showBookMarkGroupPopup;
        public bool ShowBookMarkGroupPopup { get => _showBookMarkGroupPopup; set => SetProperty(ref _showBookMarkGroupPopup, value); }

        private bool _hasOnlyRemoveItems;
        public bool HasOnlyRemoveItems { get => _hasOnlyRemoveItems; set => SetProperty(ref _hasOnlyRemoveItems, value); }

        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkAdd;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkAdd
        {
            get => _suyonggaInfoListToBookmarkAdd;

            set
            {
                // The popup flag changes only when a different list instance is assigned. Because
                // SetProperty compares references, reassigning the same instance leaves it
                // unchanged.
                if (SetProperty(ref _suyonggaInfoListToBookmarkAdd, value))
                {
                    if (_suyonggaInfoListToBookmarkAdd.IsNullOrEmpty())
                    {
                        ShowBookMarkGroupPopup = false;
                    }
                    else
                    {
                        ShowBookMarkGroupPopup = true;
                    }
                }
            }
        }

        private IEnumerable<SuyonggaTotalInfoDtoViewModel>? _suyonggaInfoListToBookmarkRemove;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? SuyonggaInfoListToBookmarkRemove
        {
            get => _suyonggaInfoListToBookmarkRemove;

            set
            {
                if (SetProperty(ref _suyonggaInfoListToBookmarkRemove, value))
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // "Only remove" holds only while the group popup is off. This relies on
                        // SuyonggaInfoListToBookmarkAdd being assigned before this list, as
                        // BookMarkStatusChanged does.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }
        #endregion

        #region EXPORT AREA
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics { get => _dics; set => SetProperty(ref _dics, value); }
        #endregion

        #region RELAY COMMANDS
        private RelayCommand<object>? _queryCommand;
        private RelayCommand<object>? _excelExportCommand;
        private RelayCommand<object>? _selectColumnCommand;

        private RelayCommand<object>? _applyInterestSuyonggaCommand;
        private RelayCommand<object>? _maintenanceManagementDetailViewCommand;
        private RelayCommand<object>? _overallBySuyonggaCommand; // 수용가 별 내역(2022-05-17) - '수용가별이력 조회 팝업화면'과 동일 
        private RelayCommand<object>? _workResultReflectRequstDataByTaxExportCommand; // 요금정보/수용가시스템 반영요청 자료 출력
        private RelayCommand<object>? _siteMeterUnitWorkReRegistCommand;
        private RelayCommand<object>? _approveMeterUnitWorkCommand;
        private RelayCommand<object>? _historyDetailViewCommand;

        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(this.OnQuery, this.CanQuery));
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(this.OnExcelExport, this.CanExcelExport));
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(this.OnSelectColumn, this.CanSelectColumn));

        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(this.OnApplyInterestSuyongga, this.CanApplyInterestSuyongga));
        public ICommand MaintenanceManagementDetailViewCommand => _maintenanceManagementDetailViewCommand ?? (_maintenanceManagementDetailViewCommand = new RelayCommand<object>(this.OnMaintenanceManagementDetailView, this.CanMaintenanceManagementDetailView));
        public ICommand OverallBySuyonggaCommand => _overallBySuyonggaCommand ?? (_overallBySuyonggaCommand = new RelayCommand<object>(this.OnOverallBySuyongga, this.CanOverallBySuyongga));

        public ICommand WorkResultReflectRequstDataByTaxExportCommand => _workResultReflectRequstDataByTaxExportCommand ?? (_workResultReflectRequstDataByTaxExportCommand = new RelayCommand<object>(this.OnWorkResultReflectRequstDataByTaxExport, this.CanWorkResultReflectRequstDataByTaxExport));

        public ICommand SiteMeterUnitWorkReRegistCommand => _siteMeterUnitWorkReRegistCommand ?? (_siteMeterUnitWorkReRegistCommand = new RelayCommand<object>(this.OnSiteMeterUnitWorkReRegist, this.CanSiteMeterUnitWorkReRegist));
        public ICommand ApproveMeterUnitWorkCommand => _approveMeterUnitWorkCommand ?? (_approveMeterUnitWorkCommand = new RelayCommand<object>(this.OnApproveMeterUnitWork, this.CanApproveMeterUnitWork));

        public ICommand HistoryDetailViewCommand => _historyDetailViewCommand ?? (_historyDetailViewCommand = new RelayCommand<object>(this.OnHistoryDetailView, this.CanHistoryDetailView));
        #endregion
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!this.CanExcelExport(obj))
                    return;

                if ((this.SuyonggaTotalInfoListVM?.Items?.Count ?? 0) == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // dics is reset on every export, so rows from an earlier export never leak into
                // this one. The work below appends to it from a background task, while the UI
                // thread waits on the await.
                dics = new List<Dictionary<string, string>>();
                IsBusy = true;
                // OK maps to the "현재" button (rows already loaded) and Apply to "전체" (every page
                // from the server). Any other result, including cancel, ends the method without
                // exporting.
                var result = DialogManager.ConfirmAlt(Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, isDefault: false, altButtonTextList: new List<string>() { "현재", "전체", "취소" });
                if (result.Value == DialogReturnType.OK)
                {
                    //단건
                    string? filepath = UtilExcel.OpenExcelSaveDialog("현장정보재등록이력_현재");

                    if (string.IsNullOrEmpty(filepath))
                        return;
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        await Task.Run(() =>
                        {
                            // Only the rows loaded in the grid are exported, not the full result
                            // set on the server.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();

                                if (ColumnSelectorVM != null)
                                {
                                    // One dictionary entry is added per checked column, so the
                                    // Excel columns follow the column selector. The FixColumnAdd
                                    // call below then adds the columns that are always present.
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row, MenuType.현장정보_재등록_이력).FirstOrDefault()));
                                }
                                ExcelConvertManager.FixColumnAdd(MenuType.현장정보_재등록_이력, dic, row);
                                dics.Add(dic);
                            }
                        });

                        DataTable? dt = UtilExcel.ConvertToDataTable(dics);

                        UtilExcel.PagingExcelExport(filepath, "현장정보재등록이력", null, dt);

                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    });

                    return;
                }

                if (result.Value == DialogReturnType.APPLY)
                {
                    //버튼이 '전체'임에도 서버에서 데이터를 가져오는 과정은 내부 처리 결과에 따라 '현재 페이지'만 출력될수도 있음
                    string? filepath = UtilExcel.OpenExcelSaveDialog("현장정보재등록이력_전체");

                    if (string.IsNullOrEmpty(filepath))
                        return;
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                        progress?.Report(Res.common_Begin);
                        // The page count is the total row count divided by the page size of 500,
                        // rounded up. For example, 1,234 rows give 3 pages and 500 rows give 1
                        // page. A total of 0 gives an empty range, so no page is queried and an
                        // empty table is exported.
                        int totalpage = (int)Math.Ceiling(this.SuyonggaTotalInfoListVM.TotalItemsCount / 500d);

                        var pages = Enumerable.Range(1, totalpage);
                        foreach (var page in pages)
                        {
                            // The page size here must stay equal to the 500 used to compute
                            // totalpage, or rows are skipped or fetched twice. Each page is
                            // requested by number from a fresh query built on the current
                            // QueryParameterVM.
                            var param = new PaginationQueryItemViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel>(
                                PageMoveType.FirstPage, 0, page, itemsPerPageCount: 500,
                                this.QueryParameterVM)
                                { AsAsync = true };
                            progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                            var queryResult = await this.MainVM.DataQuerySiteInfoReRegistHistory(param);
                            // A page whose query fails stops the export with an alert, so no
                            // partial file is written.
                            if (queryResult.QueryResult.IsSuccess)
                            {
                                var pageItems = queryResult.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", logType: LanvoRix.LogType.ERROR);

                                if (!pageItems.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in pageItems)
                                        {

                                            Dictionary<string, string> dic = new Dictionary<string, string>();

                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i => ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()));
                                            }
                                            ExcelConvertManager.FixColumnAdd(MenuType.현장정보_재등록_이력, dic, row);
                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, logType: LanvoRix.LogType.ERROR);
                                this.BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                                return;
                            }
                            // There is a 100 ms pause between page requests. It spaces out the
                            // server calls for large exports.
                            await Task.Delay((100));
                        }

                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay((10));

                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(dics), filepath, "현장정보재등록이력");

                    });
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private bool CanQuery(object obj)
        {
            return true;
        }
        private async void OnQuery(object obj)
        {
            try
            {
                if (!this.CanQuery(obj))
                    return;

                LogUtil.AddLog($"조회: obj={obj}");

                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
        }
        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!this.CanSelectColumn(obj))
                    return;

                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
        }

        private bool CanApplyInterestSuyongga(object obj)
        {
            // The command is enabled only while bookmark changes are pending. IsDirty is refreshed
            // in BookMarkStatusChanged and reset in LoadAsync, and both places call
            // NotifyCanExecuteChanged.
            if (IsDirty)
                return true;

            return false;
        }
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!this.CanApplyInterestSuyongga(obj))
                    return;

                LogUtil.AddLog($"{Res.common_ApplyFavoriteSuyongga}: obj={obj}");
                string? errorLog = null;
                // When there are removals only, they are deleted directly on the server and no
                // group popup is shown. Additions always go through the interest group screen
                // below.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", logType: LanvoRix.LogType.DEBUG);

                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report(Res.common_Delete + ": " + Res.common_Begin);

                        var queryResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true, true);
                        var runResult = queryResult.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            var successList = queryResult.ResultData.SuccessList;
                            var failList = queryResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // 즐겨찾기 메뉴시트 새로고침
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.현장정보_재등록_이력, MenuType.관심그룹 }));

                        }
                        else
                        {
                            errorLog = $"{queryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, logType: LanvoRix.LogType.ERROR);
                            this.BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }

                        progress?.Report(Res.common_Delete + ": " + Res.common_End);
                    }, Res.common_BookmarkSuyongga);
                    return;
                }

                if (ShowBookMarkGroupPopup)
                {
                    // Additions and removals are sent together so the interest group screen can
                    // apply both. An empty union throws, and the catch below only logs it.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);
                    if (bookmarkTargetItems.Count() <= 0)
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");


                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", logType: LanvoRix.LogType.DEBUG);

                    MenuType menuType = MenuType.관심그룹;
                    MainVM.RequestMenu(menuType, null, false, null, MenuType.계량기작업결과이력, bookmarkTargetItems);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
        }

        private bool CanMaintenanceManagementDetailView(object obj)
        {
            // 체크된 항목(정보)가 없을때
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
                return true;

            return false;
        }

        private async void OnMaintenanceManagementDetailView(object obj)
        {
            try
            {
                // The checked rows of the list are used here, not the command parameter. The
                // action needs exactly one checked row.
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

                var selected = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                if (selected.HistoryBySuyonggaMaintenance is not null)
                {
                    var maintenanceKey = selected.HistoryBySuyonggaMaintenance.MaintenanceKey;
                    var kind = selected.HistoryBySuyonggaMaintenance.MngType;

                    // Items from these maintenance kinds (reinstall, meter type or carrier change)
                    // open the A/S history screen. Every other kind opens the general maintenance
                    // detail view.
                    if (kind == MngType.AS요청 || kind == MngType.AS승인 || kind == MngType.AS거절 || kind == MngType.AS처리 || kind == MngType.AS이력)
                    {
                        var sudList = new List<SuyonggaTotalInfoDtoViewModel>() { selected };
                        var queryParameter = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null)
                        {
                            TargetSuyonggaInfoList = sudList,
                            TargetSuyonggaInfo = selected,
                            MaintenanceKey = maintenanceKey
                        };
                        await Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: queryParameter);
                        return;
                    }
                    else
                    {
                        var queryParameter = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null)
                        {
                            SuyonggaTotalInfo = selected,
                            MaintenanceKey = maintenanceKey,
                            MngType = kind
                        };
                        await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, loadParam: queryParameter);
                        return;
                    }
                }
                MainVM.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
                return;

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
        }

        private bool CanOverallBySuyongga(object obj)
        {
            // 체크된 항목(정보)가 없을때
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
                return true;

            return false;
        }
        private async void OnOverallBySuyongga(object obj)
        {
            try
            {
                if (!this.CanOverallBySuyongga(obj))
                    return;

                LogUtil.AddLog($"수용가별이력: obj={obj}");
                

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (list.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var selected = list.FirstOrDefault();

                    var queryParameter = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                    {
                        SuyonggaTotalInfoList = list,
                        SelectedSuyonggaInfo = selected
                    };

                    // 반영요청상태 조회시 정보 처리일자 범위를 현장정보재등록조회화면에서 선택된 정보처리일자로 조회되도록 우선반영 한다. (2022-07-28)
                    var queryFilterVm = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    // The history popup starts from the same processing date range as the current
                    // query filter here. Only StartDate and EndDate are copied.
                    queryParameter.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
                    {
                        StartDate = queryFilterVm.StartDate,
                        EndDate = queryFilterVm.EndDate
                    };                    

                    await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: queryParameter);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
        }
        private bool CanSiteMeterUnitWorkReRegist(object obj)
        {
            return true;
        }
        private async void OnSiteMeterUnitWorkReRegist(object obj)
        {
            try
            {
                if (!this.CanSiteMeterUnitWorkReRegist(obj))
                    return;

                LogUtil.AddLog($"현장정보 재등록: obj={obj}");

                SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, true)
                {
                    IsSearchResultViewEmbedded = true,
                    OkContents = FensaTia.Localization.Res.common_Ok,
                    CancelContents = FensaTia.Localization.Res.common_Exit
                };
                SuyonggaSearchVM.IsSearchResultViewEmbedded = true;

                await Overlay.RequestMenu(MenuType.수용가검색, SuyonggaSearchVM, true);


                // IsOk is false when the user closes the search popup. In that case nothing
                // further happens.
                if (SuyonggaSearchVM != null && SuyonggaSearchVM.IsOk)
                {
                    var suyName = SuyonggaSearchVM.SuyName;
                    var suyPkMain = SuyonggaSearchVM.SuyPkMain;
                    var reRegistKey = SuyonggaSearchVM.ReRegistKey;
                    if (string.IsNullOrWhiteSpace(suyPkMain))
                    {
                        Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {suyPkMain}/{suyName}");
                        return;
                    }

                    //상세조회 필요
                    var param = new ReRegistSiteInfoQueryParameterDtoViewModel(null)
                    {                        
                        SuyPkMain = suyPkMain,
                        ReRegistKey = reRegistKey
                    };
                    // A null result means the query failed or the parameter type did not match.
                    // QueryDetaiInfoAsync has already shown an alert in both cases.
                    var hasInfo = await QueryDetaiInfoAsync(param);

                    if (hasInfo != null)
                    {
                        if (hasInfo.ReRegistSiteInfoItem is not ReRegistSiteInfoItemDtoViewModel reRegistSiteInfoItem)
                        {
                            Overlay.ToastAsync($"재등록 이력 상세조회 정보가 없습니다!");
                            return;
                        }

                        var oriSuyName = reRegistSiteInfoItem.OriSuyName;
                        var infoSuyPkMain = reRegistSiteInfoItem.SuyPkMain;
                        var infoReRegistKey = reRegistSiteInfoItem.ReRegistKey;
                        var applyDt = reRegistSiteInfoItem.ApplyDt;
                        var approvalStatus = reRegistSiteInfoItem.ApprovalStatus;

                        if (string.IsNullOrWhiteSpace(infoSuyPkMain))
                        {
                            Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {infoSuyPkMain}/{oriSuyName}");
                            return;
                        }
                        // A key mismatch only warns and does not stop. The values returned by the
                        // server replace the selected ones below.
                        if (suyPkMain != infoSuyPkMain)
                        {
                            Overlay.ToastAsync($"수용가 키가 일치하지 않습니다! 기존={suyPkMain} / 조회={infoSuyPkMain}");
                        }
                        // The re-registration key is compared only when the search returned one.
                        // An empty key is treated as "unknown", not as a mismatch.
                        if (!string.IsNullOrWhiteSpace(reRegistKey) && reRegistKey != infoReRegistKey)
                        {
                            Overlay.ToastAsync($"재등록 키가 일치하지 않습니다! 기존={reRegistKey} / 조회={infoReRegistKey}");
                        }

                        // isNew decides between create and edit. With no re-registration key on
                        // the server, the entry is new. With a key whose ApplyDt is at or before
                        // the Unix epoch (not yet applied), the existing entry must be edited.
                        // With a key that already has an apply date, a new registration is
                        // started.
                        bool isNew = false;
                        if (string.IsNullOrWhiteSpace(infoReRegistKey))
                        {
                            isNew = true;//신규
                        }
                        else if (applyDt <= DateTime.UnixEpoch)
                        {
                            isNew = false;
                        }
                        else
                        {
                            isNew = true;
                        }

                        // From here on, the server's keys are used for the popup, not the ones
                        // from the search dialog.
                        suyPkMain = infoSuyPkMain;
                        reRegistKey = infoReRegistKey;

                        var showParam = new ReRegistSiteInfoQueryParameterDtoViewModel(null)
                        {
                            EditMode = EditModeType.VIEW,
                            SuyPkMain = suyPkMain,
                            ReRegistKey = reRegistKey,
                            GrantStatus = approvalStatus,
                            IsForRegist = true,
                        };
                        

                        // An existing, unapplied entry is never opened in create mode. The user
                        // can only jump to the edit screen or cancel.
                        if (!isNew) //재등록 이력정보가 이미 있을때
                        {
                            var confirmResult = DialogManager.Confirm(Overlay, $"선택 된 수용가에 대한 재등록 정보 이력이 있습니다. 변경을 원하시면 수정화면에서 변경해주세요.",
                                altButtonTextList: ["수정 바로가기", "취소"]);
                            if(confirmResult == DialogReturnType.OK)
                            {
                                showParam.EditMode = EditModeType.MODIFY;
                                await Overlay.RequestMenu(MenuType.현장정보_재등록, loadParam: showParam);
                            }
                           
                            return;
                        }
                        showParam.EditMode = EditModeType.NEW;
                        await Overlay.RequestMenu(MenuType.현장정보_재등록, loadParam: showParam);
                    }
                    else
                    {
                        Overlay.ToastAsync("재등록 이력 상세조회 실패! 잠시 후 재시도 해주세요");
                    }
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
            finally
            {
                // The search view model is disposed on every path, including early returns and
                // exceptions, so each run starts with a new one.
                SuyonggaSearchVM?.Dispose();
                SuyonggaSearchVM = null;
            }
        }
        public bool CanApproveMeterUnitWork(object obj)
        {
            // 체크된 항목 없을때
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> itemsToUnitUpdate && !itemsToUnitUpdate.IsNullOrEmpty())
                return true;

            return false;
        }
        public async void OnApproveMeterUnitWork(object obj)
        {
            try
            {
                if (!this.CanApproveMeterUnitWork(obj))
                    return;

                LogUtil.AddLog($"승인: obj={obj}");

                // Company-role users can approve only if they also hold AsHighCouncil. Users
                // without the company role are not checked here.
                if (UserInfo.AsCompanyRole && !UserInfo.AsHighCouncil)
                {
                    Overlay.ToastAsync("관리자만 승인 가능합니다.");
                    return;
                }

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);

                        return;
                    }

                    // This is a lazy query. It is evaluated again on every enumeration, including
                    // inside the grant call, and entries without a re-registration key stay in it
                    // as null.
                    var reRegistKeyList = list.Select(i => i.ReRegistSiteInfo?.ReRegistKey);
                    // The approval stops only when no selected row has a key. If some have keys,
                    // the user gets a warning and the approval continues.
                    if (reRegistKeyList.IsNullOrEmpty() || reRegistKeyList.All(i => i == null))
                    {
                        Overlay.ToastAsync("재등록 키 정보가 없습니다!!");

                        return;
                    }
                    
                    if (reRegistKeyList.Any(i => i == null))
                    {
                        Overlay.ToastAsync("재등록 키 정보가 없는 항목이  있습니다!", level: NotiLevel.IMPORTANT);
                    }

                    // The count in the confirmation includes the rows without a key.
                    var target = reRegistKeyList.Count();
                    // Rows whose site info no longer matches the existing information are counted
                    // so the confirmation can warn about them. Approval is still allowed.
                    var targetChanged = list.Where(c => c.ReRegistSiteInfo.IsChanged);
                    int targetChangedCount = targetChanged.Count();
                    var targetChangedAlert = targetChanged.Any() ? $"총 {target:N0}건중 기존정보 불일치 항목이 {targetChangedCount:N0}건 있습니다. \n그래도 승인 하시겠습니까?" : $"총 {target:N0}건에 대한 승인을 진행하시겠습니까?";

                    var result = DialogManager.ConfirmSave(Overlay, targetChangedAlert);
                    // Only an explicit Yes proceeds. A null or any other result cancels.
                    if (result.HasValue && result == DialogReturnType.YES)
                    {
                        string? errorLog = null;
                        await this.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                            progress?.Report(Res.common_Begin);

                            var queryResult = await MainVM.DataQueryMeterUnitReRegisterGrant(reRegistKeyList, SetType.UPDATE, true, true);
                            var runResult = queryResult.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                var successList = queryResult.ResultData.SuccessList;
                                var failList = queryResult.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                                if (failList.Any())
                                    DialogManager.Alert(Overlay, $"승인 일부 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                else
                                    DialogManager.DisplayMessage(Overlay, $"승인 성공");//성공확인

                                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.현장정보_재등록_이력 }.Distinct().ToList(), MenuType.현장정보_재등록_이력));
                            }
                            else
                            {
                                errorLog = queryResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }

                            progress?.Report(Res.common_End);
                        }, "승인");
                        // The error is shown only after the progress action has returned, so the
                        // alert does not open while the busy overlay is up.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, logType: LanvoRix.LogType.ERROR);
                            DialogManager.Alert(Overlay, errorLog);
                            return;
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);

                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
        }

        public bool CanHistoryDetailView(object obj)
        {
            // 체크된 항목(정보)가 없을때
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetList && !targetList.IsNullOrEmpty())
                return true;

            return false;
        }

        public async void OnHistoryDetailView(object obj)
        {
            try
            {
                if (!this.CanHistoryDetailView(obj))
                    return;

                LogUtil.AddLog($"계량기 작업결과 등록 - 상세보기: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    else if (list.Count() > 1)
                    {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var sudInfo = list.FirstOrDefault();
                    var suyPkMain = sudInfo?.ReRegistSiteInfo?.SuyPkMain;
                    var reRegistKey = sudInfo?.ReRegistSiteInfo?.ReRegistKey;
                    if (string.IsNullOrWhiteSpace(suyPkMain))
                    {
                        Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {suyPkMain}");
                        return;
                    }

                    var param = new ReRegistSiteInfoQueryParameterDtoViewModel(null)
                    {
                        EditMode = EditModeType.NEW,
                        TargetSuyonggaInfo = sudInfo,
                        SuyPkMain = suyPkMain,
                        ReRegistKey = reRegistKey,
                        IsForRegist = false
                    };
                    await Overlay.RequestMenu(MenuType.현장정보_재등록_상세보기, loadParam: param);
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
        }


        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: this.ManualLinkUrl);
        }
        private bool CanWorkResultReflectRequstDataByTaxExport(object obj)
        {
            return true;
        }
        private async void OnWorkResultReflectRequstDataByTaxExport(object obj)
        {
            try
            {
                if (!this.CanWorkResultReflectRequstDataByTaxExport(obj))
                    return;

                var rowindex = 1;
                var result = false;

                var dics = new List<Dictionary<string, string>>();

                var filename = $"재등록반영요청자료.xlsx";
                // The form template is looked up per customer site, under the folder keyed by the
                // site's DataTypeKey. If the file is missing, the export stops before any dialog
                // is shown.
                var dataFormPath = System.IO.Path.Combine("Data\\서식\\계량기현장정보재등록출력\\", MainVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME), filename);
                if (string.IsNullOrWhiteSpace(dataFormPath) || File.Exists(dataFormPath) == false)
                {
                    DialogManager.Alert(Overlay, "서식정보가 없거나 준비중입니다.");
                    return;
                }

                var warnmsg = "<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' \r\n" +
                                                 "xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' \r\n" +
                                                 "HorizontalAlignment='Center' VerticalAlignment='Center'>\r\n" +
                                        "<TextBlock FontWeight=\"Bold\" Style=\"{StaticResource Header1LeftAlignTextBlockStyle}\">\r\n" +
                                        "<Run Text='계량기 정보의 일관된 이력관리를 위해, ' /><LineBreak/>\r\n" +
                                        "<Run Text='\"계량기 교체결과 이력\" 선 반영 후 진행 바랍니다. ' />\r\n" +
                                        "</TextBlock>\r\n" +
                                        "<TextBlock FontWeight=\"Bold\" Margin='0,10,0,0' Style=\"{StaticResource Header3LeftAlignTextBlockStyle}\">\r\n" +
                                        "<Run Text='(\"메뉴:계량기 자산관리 > 계량기 교체결과 이력\" - \"반영서식\")' /><LineBreak/>\r\n" +
                                        "</TextBlock>\r\n" +
                                        "</StackPanel>";

                var moveResult = DialogManager.ConfirmAlt(Overlay, warnmsg, null, true, isDefault: false, altButtonTextList: new List<string>() { "예", "아니오", "취소" });
                // OK opens the meter replacement history screen and ends the export, Apply
                // continues to the form export, and any other answer cancels.
                if (moveResult.Value == DialogReturnType.OK) // 예: 메뉴이동 - > 계량기 교체결과 이력
                {
                    await Overlay.RequestMenu(MenuType.계량기작업결과이력);
                    return;
                }
                else if (moveResult.Value == DialogReturnType.APPLY)
                {
                    var s = "<StackPanel xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' \r\n" +
                                                 "xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Orientation='Vertical' Margin='8' \r\n" +
                                                 "HorizontalAlignment='Center' VerticalAlignment='Center'>\r\n" +
                                        "<TextBlock Margin = '0,0,0,10'\r\n\t\t\t\t\t\t\t\t\t\t\t\tStyle = '{StaticResource Header1LeftAlignTextBlockStyle}'\r\n\t\t\t\t\t\t\t\t\t\t\t\tTextTrimming = 'None'\r\n\t\t\t\t\t\t\t\t\t\t\t\tTextWrapping = 'Wrap' >\r\n" +
                                            "<Run Text = \'요금정보/수용가시스템 반영요청 자료 출력\' />\r\n" +
                                        "</TextBlock>\r\n" +
                                        "<TextBlock FontWeight=\"Bold\" Style=\"{StaticResource Header2LeftAlignTextBlockStyle}\">\r\n" +
                                        "<Run Text=' “승인완료”된 항목만 서식 다운로드 가능 합니다' /><LineBreak/>\r\n" +
                                        "<Run Text='   출력하시겠습니까?' />\r\n" +
                                        "</TextBlock>\r\n" +
                                        "<TextBlock FontWeight=\"Bold\" Style=\"{StaticResource Header3LeftAlignTextBlockStyle}\">\r\n" +
                                        "<Run Text='  - “선택”: 선택 다건 수용가 출력' /><LineBreak/>\r\n" +
                                        "<Run Text='  - “전체”: 조회결과 전체 수용가 출력' />\r\n" +
                                        "</TextBlock>\r\n" +
                                        "</StackPanel>";

                    var dcre = DialogManager.ConfirmAlt(Overlay, s, null, true, isDefault: false, altButtonTextList: new List<string>() { "선택", "전체", "취소" });
                    // OK exports the checked rows and Apply exports every page of the current
                    // query. Any other answer does nothing.
                    if (dcre.Value == DialogReturnType.OK) // 선택: 선택된 수용가 Export
                    {
                        if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync(Res.common_NoSelectedItems);
                            return;
                        }

                        string? filepath = UtilExcel.OpenExcelSaveDialog($"재등록반영요청자료(요금)_선택");

                        if (string.IsNullOrEmpty(filepath))
                            return;

                        // Only rows with ApprovalStatus 승인완료 are written. Checked rows in any
                        // other status are dropped without a message.
                        var ExportSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.Where(c => c.ReRegistSiteInfo.ApprovalStatus == ApprovalStatus.승인);

                        if (!ExportSuyonggaList.Any())
                        {
                            Overlay.ToastAsync("선택한 이력중 '승인완료'된 이력이 없습니다.");
                            return;
                        }


                        await Task.Run(() =>
                        {
                            foreach (var row in ExportSuyonggaList)
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();

                                ExcelConvertManager.MeterUnitReRegistExportResultTempByTax(MainVM.CustomerSite, dic, row);
                                dics.Add(dic);
                            }
                        });
                        int targetChangedCount = ExportSuyonggaList.Where(c => c.ReRegistSiteInfo.IsChanged).Count();
                        if (targetChangedCount > 0)
                        {
                            DialogManager.Alert(Overlay, $"기존정보 불일치 항목이 {targetChangedCount}건 있습니다. \n저장완료 후 서식을 확인해주세요");
                        }
                        DataTable dt = UtilExcel.ConvertToDataTable(dics);
                        using (FileStream fsformat = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            // rowindex 1 is passed to the template writer as the starting row. The
                            // bool result decides whether the export date is recorded.
                            result = UtilExcel.MeterDeviceExportResultDown(filepath, fsformat, rowindex, dt, true);
                        }

                        // The export date is recorded only after the file was written, so a failed
                        // save leaves the entries eligible for the next export.
                        if (result && ExportSuyonggaList.Any())
                        {
                            // 다운로드 성공 시 업데이트 치기
                            var runResult = (await MainVM.DataQueryMeterUnitReRegistResultExportData(ExportSuyonggaList, MeterModNotiType.요금, UserInfo.UserSeqId)).QueryResult;
                            if (runResult.IsSuccess)
                            {
                                Overlay.ToastAsync("반영일자 업데이트 성공");
                                // This call is not awaited. The toast is shown before the list
                                // finishes reloading.
                                QueryAsync(QueryParameterVM);
                            }
                            else
                            {
                                Overlay.ToastAsync("반영일자 업데이트 실패 -- " + runResult.ResultErrorCode.ToString());
                            }
                        }

                    }
                    else if (dcre.Value == DialogReturnType.APPLY) // 전체: 조회결과 전체 Export
                    {
                        filename = $"재등록반영요청자료(요금)_전체";
                        string? filepath = UtilExcel.OpenExcelSaveDialog(filename);

                        if (string.IsNullOrEmpty(filepath))
                            return;

                        await this.RunActionInProgressAsync(async (progress) =>
                        {
                            var ExportSuyonggaList = new List<SuyonggaTotalInfoDtoViewModel>();

                            int totalpage = (int)Math.Ceiling(this.SuyonggaTotalInfoListVM.TotalItemsCount / 500d);

                            var pages = Enumerable.Range(1, totalpage);
                            foreach (var page in pages)
                            {
                                var param = new PaginationQueryItemViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel>(
                                    PageMoveType.FirstPage, 0, page, itemsPerPageCount: 500,
                                    this.QueryParameterVM)
                                { AsAsync = true };
                                progress?.Report($"엑셀 출력자료 조회중 {page}/{totalpage}");
                                var queryResult = await this.MainVM.DataQuerySiteInfoReRegistHistory(param);
                                if (queryResult.QueryResult.IsSuccess)
                                {
                                    var pageItems = queryResult.ResultData.Items;
                                    // The approval filter is applied page by page. Only approved
                                    // rows are gathered, so the files can be fewer rows than the
                                    // query total.
                                    var approvedItems = pageItems.Where(c => c.ReRegistSiteInfo.ApprovalStatus == ApprovalStatus.승인);
                                    LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", logType: LanvoRix.LogType.ERROR);

                                    if (!pageItems.IsNullOrEmpty())
                                    {
                                        ExportSuyonggaList.AddRange(approvedItems);
                                    }
                                }
                                else
                                {
                                    string errorLog = $"{queryResult.ErrorLog}\r\n- {queryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {queryResult.QueryResult.Reason}";
                                    LogUtil.AddLog(errorLog, logType: LanvoRix.LogType.ERROR);
                                    this.BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {page}/{totalpage}\r\n{errorLog}"));
                                    return;
                                }
                                await Task.Delay((100));
                            }

                            progress?.Report("엑셀파일로 저장중...");
                            await Task.Delay((10));
                            int targetChangedCount = ExportSuyonggaList.Where(c => c.ReRegistSiteInfo.IsChanged).Count();
                            if (targetChangedCount > 0)
                            {
                                DialogManager.Alert(Overlay, $"기존정보 불일치 항목이 {targetChangedCount}건 있습니다. \n저장완료 후 서식을 확인해주세요");
                            }

                            #region 엑셀 분할 저장
                            // At most 20,000 rows go into each file. For example, 45,000 rows make
                            // 3 files, with suffixes _0, _1 and _2.
                            int splitMaxCount = 20000;
                            int cnt = 0;
                            Dictionary<string, bool> pari = new Dictionary<string, bool>();
                            var buf = ExportSuyonggaList.Chunk(splitMaxCount);
                            foreach (var let in buf)
                            {
                                dics = new List<Dictionary<string, string>>();
                                foreach (var row in let)
                                {
                                    Dictionary<string, string> dic = new Dictionary<string, string>();

                                    ExcelConvertManager.MeterUnitReRegistExportResultTempByTax(MainVM.CustomerSite, dic, row);
                                    dics.Add(dic);



                                }
                                DataTable dt = UtilExcel.ConvertToDataTable(dics);
                                // The suffix is appended to the file name chosen in the save dialog.
                                string ps = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filepath), $"{System.IO.Path.GetFileNameWithoutExtension(filepath)}_{cnt}{System.IO.Path.GetExtension(filepath)}");
                                using (FileStream fsformat = new FileStream(dataFormPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                                {
                                    bool p = UtilExcel.MeterDeviceExportResultDown(ps, fsformat, rowindex, dt, false);
                                    pari.Add(ps, p);
                                }
                                cnt++;
                            }

                            var totcnt = pari.Count();
                            var successCt = pari.Where(c => c.Value).Count();
                            var repMsg = $"전체 {totcnt}개 파일중 {successCt}개 저장성공";
                            Overlay.ToastAsync(repMsg);
                            await Task.Delay(100);
                            #endregion

                            // The export date is recorded for all gathered rows as soon as at
                            // least one file was saved, even if other files failed.
                            if (successCt > 0 && ExportSuyonggaList.Any())
                            {
                                // 다운로드 성공 시 업데이트 치기
                                var runResult = (await MainVM.DataQueryMeterUnitReRegistResultExportData(ExportSuyonggaList, MeterModNotiType.요금, UserInfo.UserSeqId)).QueryResult;
                                if (runResult.IsSuccess)
                                {
                                    Overlay.ToastAsync("반영일자 업데이트 성공");
                                    QueryAsync(QueryParameterVM);
                                }
                                else
                                {
                                    Overlay.ToastAsync("반영일자 업데이트 실패 -- " + runResult.ResultErrorCode.ToString());
                                }
                            }
                        });
                    }
                }


            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // A load discards pending bookmark changes, so the apply command is disabled until the
            // user changes a bookmark again.
            IsDirtyMessageList = Enumerable.Empty<string>();  // 조회시 저장할 메시지 그룹 초기화
            IsDirty = false;

            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

            // A typed load parameter replaces the current query conditions. Any other parameter
            // reruns the query with QueryParameterVM.
            if (loadParam is SiteInfoReRegistHistoryQueryParameterDtoViewModel param)
            {
                await QueryAsync(param);
            }
            else
            {
                await QueryAsync(QueryParameterVM);
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);// 재조회요청시 기존 조회 조건으로 조회요청
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message is not null)
                {
                    // Reload messages that do not list this screen are ignored.
                    if (message.TargetList.Contains(MenuType.현장정보_재등록_이력))
                    {

                        await QueryAsync(QueryParameterVM);
                    }
                }
            });
        }

        public override void Destroyed()
        {
            // Disposing first removes the list event handlers and the message registration before
            // the base teardown.
            this.Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Each handler added in the constructor is removed here with the same event
                    // name and type arguments. A missed pair keeps the handler subscribed.
                    WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "RunCompleted", this.RunCompleted);
                    WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemsLoaded", this.ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCollectionChanged", this.ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemSelectionChanged", this.ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "ItemCheckedChanged", this.ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", this.SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "CellDoubleClick", this.CellDoubleClick);

                    WeakEventManager<ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(this.SuyonggaTotalInfoListVM, "BookMarkStatusChanged", this.BookMarkStatusChanged);

                    this.QueryParameterVM?.Dispose();
                    this.QueryParameterVM = null;

                    this.SuyonggaSearchVM?.Dispose();
                    this.SuyonggaSearchVM = null;


                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }

        public async Task QueryAsync(object loadParam)
        {
            try
            {
                if (loadParam is SiteInfoReRegistHistoryQueryParameterDtoViewModel param)
                {
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                        progress?.Report(Res.common_Begin);

                        // 전체페이지가 갱신되지 않은 상태에서 마지막 페이지를 요청해서 추가 요청이 발생하지 않도록 print count 조회가 필요함 
                        LastPageQueryParam = new PaginationQueryItemViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel>(
                                PageMoveType.FirstPage, 0, 1, itemsPerPageCount: 100,
                                param)
                        { AsAsync = false };
                        // The page command runs on a worker thread. AsAsync is false, so the call
                        // returns once the first page of 100 rows is loaded.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });


                        progress?.Report(Res.common_End);
                    }, Res.common_OnQuery);
                }
                else
                {
                    string typeMismatchErrorMessage = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = typeMismatchErrorMessage;
                    else
                        LogStr += $"\r\n---------------\r\n{typeMismatchErrorMessage}";
                }
                // LogStr is the channel for errors gathered during the query. It is cleared in
                // finally, so the next query starts without old errors.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // The busy state is cleared before the alert so the alert is not hidden behind
                    // the progress overlay.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, logType: LanvoRix.LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns null when the query fails, when the server returns no data, or when the
        /// parameter is not a ReRegistSiteInfoQueryParameterDtoViewModel. The alert is already
        /// shown in those cases, so callers only need to check for null.
        /// </summary>
        public async Task<DetailViewReRegistSiteInfoDtoViewModel> QueryDetaiInfoAsync(object loadParam)
        {
            DetailViewReRegistSiteInfoDtoViewModel detailViewReRegistSiteInfo = null;
            try
            {
                if (loadParam is ReRegistSiteInfoQueryParameterDtoViewModel queryParam)
                {
                    string? errorLog = null;
                    LogStr = null;

                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                        progress?.Report(Res.common_Begin);

                        var queryResult = await MainVM.DataQuerySiteInfoReRegistDetail(queryParam);
                        var runResult = queryResult.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            detailViewReRegistSiteInfo = queryResult.ResultData;

                            if (detailViewReRegistSiteInfo == null)
                            {
                                errorLog = "조회성공/결과 NULL";
                                LogStr = errorLog;
                            }
                        }
                        else
                        {
                            errorLog = $"{queryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, logType: LanvoRix.LogType.ERROR);
                            LogStr = errorLog;
                        }

                        progress?.Report(Res.common_End);
                    }, Res.common_OnQuery);
                }
                else
                {
                    string typeMismatchErrorMessage = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = typeMismatchErrorMessage;
                    else
                        LogStr += $"\r\n---------------\r\n{typeMismatchErrorMessage}";
                }
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, logType: LanvoRix.LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                return detailViewReRegistSiteInfo;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
                IsBusy = false;
                return detailViewReRegistSiteInfo;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }


        /// <summary>
        /// Builds the column selector list for the given target from the shared app configuration.
        /// Checking a column writes the selection back into that configuration.
        /// </summary>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                ItemsControlViewModel<object, DataColumnItem>? listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (item) => { return item.ColumnGroup; }
                };

                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem row)
                    {
                        var searchKeyword = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchKeyword))
                            return true;

                        searchKeyword = searchKeyword.ToLower();

                        var bestName = row.ColumnName.ToLower().Contains(searchKeyword);
                        var bestGroup = row.ColumnGroup.ToLower();

                        return bestName;
                    }

                    return true;
                };
                listVM.InitiaizeVM();
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                    var checkedDataGridColumnList = listVM?.CheckedItems?.Select(i => i.Payload);
                    this.CheckedDataGridColumnTypeList = checkedDataGridColumnList.Select(i => i.ColumnType).ToList();
                    // Fixed columns are always kept selected, whatever is checked. All other
                    // columns follow the checked set.
                    foreach (var item in this.MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (item.IsFixedSelected || this.CheckedDataGridColumnTypeList.Contains(item.ColumnType))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            item.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM!.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM!.Items.Where(i => !i.IsSelected).Count();

                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");

                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 0);
                };

                var dataGridColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!dataGridColumnFilterList.IsNullOrEmpty())
                {
                    listVM.LoadData(dataGridColumnFilterList);

                    // The selection state is copied from the configuration after loading, so the
                    // list opens with the columns chosen earlier.
                    foreach (var lvmItem in listVM.Items)
                    {
                        foreach (var dataColumnItem in dataGridColumnFilterList)
                        {
                            if (dataColumnItem.ColumnType == lvmItem.Payload.ColumnType)
                                lvmItem.Payload.IsSelected = lvmItem.IsSelected = dataColumnItem.IsSelected;
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", logType: LanvoRix.LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType().ToString()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LanvoRix.LogType.ERROR);
                // On failure, an empty list without a parent is returned so the constructor can
                // still build the column selector.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
        #region 리스트 이벤트
        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var runResult = e.RunResult;
            if (runResult.IsSuccess == false)
            {
                string? errorLog = null;
                errorLog = runResult.Reason;

                // The alert is posted with BeginInvoke because this event can be raised off the UI
                // thread.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errorLog);
                });
            }
        }

        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM!.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            //항목로딩 완료
            if (SuyonggaTotalInfoListVM != null)
            {
                var dataLoadedCount = SuyonggaTotalInfoListVM.Items.Count();

                SuyonggaTotalInfoListVM.PaginationInfo = "신규 데이터 로드: " + dataLoadedCount + "항목 / " + (SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null) + " ";
            }
        }
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //항목컬렉션 변경 이벤트 추적용

            var listView = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (listView != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {listView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM!.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            //항목 선택


            // 첫번째 선택 항목 확인--------------------------
            var firstItem = e.Items.FirstOrDefault();
            if (firstItem != null)
            {
                if (firstItem.Payload.SuyonggaInfo is not null)
                {
                    SuyonggaTotalInfoListVM.PaginationInfo = $"{firstItem.Payload.SuyonggaInfo.SuyonggaTitle}/{firstItem.Payload.SuyonggaInfo.MeterManId}";

                    // The side panel always shows the first item of the selection. If that item
                    // has no customer info, both the selection and the side panel are cleared.
                    SelectedSuyongga = firstItem.Payload;
                    SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
                }
                else
                {
                    SelectedSuyongga = null;
                    SubPanelVM.SuyonggaTotalInfo = null;
                }

                
            }
        }

        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            //항목  또는 셀 선택

            LogUtil.AddLog($"SelectedCellCollectionChanged / {this.SuyonggaTotalInfoListVM!.SelectionMode} / {this.SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        private async void CellDoubleClick(object sender, ItemsControlViewModel<SiteInfoReRegistHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            //항목  또는 셀 더블클릭

            LogUtil.AddLog($"CellDoubleClick / {this.SuyonggaTotalInfoListVM!.SelectionMode} / {this.SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.RowItem;

            // Rows missing customer info or re-registration info cannot open the detail screen.
            if (item.SuyonggaInfo != null && item.ReRegistSiteInfo != null)
            {
                // A double-click goes through the detail command with a one-item list, so its
                // CanExecute and single-item checks apply unchanged.
                IEnumerable<SuyonggaTotalInfoDtoViewModel> list = [item];
                HistoryDetailViewCommand?.Execute(list);
           
            }
            else
            {
                Overlay.ToastAsync("수용가정보 및 재등록 정복가 없습니다! SuyonggaInfo/ReRegistSiteInfo is NULL!");
            }

        }
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            var item = this.SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            BookMarkStatus status = e.BookMarkStat;
            bool assignGroup = e.AssignBookmarkGroup;
            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item?.SuyonggaInfo.IsBookmarked} / BookMarkStat={item?.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={status} / e.AssignBookmarkGroup={assignGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // Pending changes are rows marked ADD or CANCEL. The flag is recomputed over all raw
            // items, not only the row that changed.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                var checkedCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // The add list is assigned before the remove list, because the remove setter reads
                // ShowBookMarkGroupPopup, which is set by the add setter.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var newAdd = SuyonggaInfoListToBookmarkAdd.Count();

                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var newDel = SuyonggaInfoListToBookmarkRemove.Count();

                var changeCount = new List<string>();
                var msg = $"- {Res.common_InterestGroup}";
                var allCount = $"{Res.common_All}: {checkedCount}";
                string? addCount = null;
                string? delCount = null;
                if (newAdd > 0)
                {
                    addCount = $" / {Res.common_Add}: {newAdd}";
                }
                if (newDel > 0)
                {
                    delCount = $" / {Res.common_Delete}: {newDel}";
                }
                // The message takes the form "- group(All: 3 / Add: 2 / Delete: 1)". An Add or
                // Delete part with a count of 0 is left out.
                msg += $"({allCount}{addCount}{delCount})";

                changeCount.Add(msg);

                IsDirtyMessageList = changeCount;
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();

        }// end of BookMarkStatusChanged

        /// <summary>
        /// Copies the customer key and re-registration key of the row selected in the search dialog
        /// into the query parameters. The parameter object is created on first use.
        /// </summary>
        private void DataItemSelected(object? sender, DataItemSelectedEventArgs e)
        {
            if (ReRegistSiteInfoQueryParameterDtoVM == null)
            {
                ReRegistSiteInfoQueryParameterDtoVM = new ReRegistSiteInfoQueryParameterDtoViewModel(this);
            }
            ReRegistSiteInfoQueryParameterDtoVM.SuyPkMain = SuyonggaSearchVM.SelectedSuyongga?.SuyonggaInfo?.SuyPkMain;
            ReRegistSiteInfoQueryParameterDtoVM.ReRegistKey = SuyonggaSearchVM.SelectedSuyongga?.ReRegistSiteInfo?.ReRegistKey;

        }
        #endregion
    }
}
