using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using DorleZo;
using FenteTro;
using BelraRia;
using ObvoTo;
using EldaVio;
using System;
using System.Collections.Generic;
using System.ComponentModel;                // ICollectionView, Filter...등 
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;      //for CallerMemberName
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace NorveVio
{
    public class CommunicationStatusAnalysisOverallByDayViewModel : DialogViewModel
    {
        #region Constructors
        public CommunicationStatusAnalysisOverallByDayViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신현황분석 일단위 VM";
            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            QueryParameterVM = new CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };

            CommStatusSharpDeclineVM = MainVM.CommStatusSharpDeclineVM;


            #region SuyonggaTotalInfoListVM 지정 : VM에서 하나의 리스트(ComponentLocVMList)를 관리하도록 수정
            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new(parentViewModel)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = item => item.SuyonggaInfo?.SuyonggaTitle,
                    GetItemCategoryDelegate = item => item.SuyonggaInfo?.SuyonggaNumber ?? "",
                    PageQueryDelegate = MainVM.DataQueryCommunicationStatusAnalysisOverallByDay,
                };

                // The search matches only the customer title, ignoring case. An empty or blank
                // keyword keeps every row.
                SuyonggaTotalInfoListVM.Filter = obj =>
                {
                    if (obj != null)
                    {
                        var keyword = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }
                        else
                        {
                            keyword = keyword.ToLower();

                            // This assumes every row has SuyonggaInfo and a title. A null title
                            // throws here, whereas the display and category delegates above allow
                            // a missing SuyonggaInfo.
                            return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(keyword);
                        }
                    }
                    return true;
                };

                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // The handlers are attached through WeakEventManager, so this view model does not
                // keep the list's events alive on its own. Dispose removes the same set by name.
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // The constructor starts loading without waiting for it, so this selection
                // reflects whatever items exist at this point.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload;

                SuyonggaTotalInfoListVM.FrozenColumnCount = 0;
            }
            #endregion

            #region DataGridColumnFilterListVM 지정 : 개별설정을 위해 MainVM 것은 사용하지 않고 새로운 리스트로 등록, Command 는 MainVM 것 사용
            // This screen builds its own column list from the shared configuration entry, so
            // checking columns here does not change the column state held by MainVM.
            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.통신현황분석_일);

            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = DataGridColumnFilterListVM,
                ColumnSelectorHeight = 450,
            };
            #endregion
        }
        #endregion


        #region Common


        #region Property : MainVM , UserInfo


        public ViewModelMain MainVM
        {
            get;
            init;
        }

        public UserItemInfo UserInfo
        {
            get;
            set;
        }
        #endregion

        #region Property : SubPanelVM
        private SubPanelViewModel _subPanelVM;
        public SubPanelViewModel SubPanelVM
        {
            get
            {
                return _subPanelVM;
            }
            set
            {
                SetProperty(ref _subPanelVM, value);
            }
        }
        #endregion

        #region Property : DataGridColumnFilterListVM
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get
            {
                return _dataGridColumnFilterListVM;
            }

            set
            {
                SetProperty(ref _dataGridColumnFilterListVM, value);
            }
        }
        #endregion


        #region Property : CheckedDataGridColumnTypeList
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get
            {
                return _checkedDataGridColumnTypeList;
            }

            set
            {
                SetProperty(ref _checkedDataGridColumnTypeList, value);
            }
        }
        #endregion



        #region  Property QueryParameterVM 
        private CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel _queryParameterVM;
        public CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel QueryParameterVM
        {
            get
            {
                return _queryParameterVM;
            }

            set
            {
                SetProperty(ref _queryParameterVM, value);
            }
        }
        #endregion

        #region Property : CommStatusSharpDeclineVM
        private CommunicationStatusSharpDeclineViewModel _commStatusSharpDeclineVM;
        public CommunicationStatusSharpDeclineViewModel CommStatusSharpDeclineVM
        {
            get
            {
                return _commStatusSharpDeclineVM;
            }
            set
            {
                SetProperty(ref _commStatusSharpDeclineVM, value);
            }
        }
        #endregion

        #region Property : ColumnSelectorVM
        private ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get
            {
                return _columnSelectorVM;
            }
            set
            {
                SetProperty(ref _columnSelectorVM, value);
            }
        }
        #endregion


        #region Property : ColumnSelectorVisible
        private bool _columnSelectorVisible;
        public bool ColumnSelectorVisible
        {
            get
            {
                return _columnSelectorVisible;
            }
            set
            {
                SetProperty(ref _columnSelectorVisible, value);
            }
        }
        #endregion


        #region Property : ShowBookMarkGroupPopup
        private bool _showBookMarkGroupPopup;
        public bool ShowBookMarkGroupPopup
        {
            get
            {
                return _showBookMarkGroupPopup;
            }
            set
            {
                SetProperty(ref _showBookMarkGroupPopup, value);
            }
        }
        #endregion

        #region Property : HasOnlyRemoveItems
        private bool _hasOnlyRemoveItems;
        public bool HasOnlyRemoveItems
        {
            get
            {
                return _hasOnlyRemoveItems;
            }
            set
            {
                SetProperty(ref _hasOnlyRemoveItems, value);
            }
        }
        #endregion

        #region Property : SuyonggaInfoListToBookmarkAdd
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkAdd;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkAdd
        {
            get
            {
                return _suyonggaInfoListToBookmarkAdd;
            }
            set
            {
                var changed = SetProperty(ref _suyonggaInfoListToBookmarkAdd, value);
                if (changed)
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
        #endregion

        #region Property : SuyonggaInfoListToBookmarkRemove
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaInfoListToBookmarkRemove;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaInfoListToBookmarkRemove
        {
            get
            {
                return _suyonggaInfoListToBookmarkRemove;
            }
            set
            {
                var changed = SetProperty(ref _suyonggaInfoListToBookmarkRemove, value);
                if (changed)
                {
                    if (_suyonggaInfoListToBookmarkRemove.IsNullOrEmpty())
                    {
                        HasOnlyRemoveItems = false;
                    }
                    else
                    {
                        // Only the removal list decides the popup state here: if an add list
                        // already opened the bookmark-group popup, removals go through that popup
                        // instead of the direct delete path. This reads ShowBookMarkGroupPopup, so
                        // SuyonggaInfoListToBookmarkAdd must be assigned before this property.
                        HasOnlyRemoveItems = !ShowBookMarkGroupPopup;
                    }
                }
            }
        }
        #endregion


        #region Property : SuyonggaTotalInfoListVM
        private ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        public ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get
            {
                return _suyonggaTotalInfoListVM;
            }
            set
            {
                SetProperty(ref _suyonggaTotalInfoListVM, value);
            }
        }
        #endregion

        #region Property : SelectedSuyongga
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get
            {
                // When the current page has exactly one row, that row is always returned as the
                // selection, whatever was assigned to the property.
                if (HasSingleSuyongga)
                {
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set
            {
                SetProperty(ref _selectedSuyongga, value);
            }
        }
        #endregion

        #region Property : HasSingleSuyongga
        private bool _hasSingleSuyongga;
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        #endregion

        #region Property : HasNoSuyongga
        public bool HasNoSuyongga
        {
            get
            {
                return 0 >= SuyonggaTotalInfoListVM.Items.Count;
            }
        }
        #endregion

        #region Property : LastPageQueryParam
        private PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel> LastPageQueryParam
        {
            get
            {
                return _lastPageQueryParam;
            }
            set
            {
                SetProperty(ref _lastPageQueryParam, value);
            }
        }
        #endregion

        #region Property : SelectedTargetSuyonggaList
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedTargetSuyonggaList;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SelectedTargetSuyonggaList
        {
            get
            {
                return _selectedTargetSuyonggaList;
            }
            set
            {
                var changed = SetProperty(ref _selectedTargetSuyonggaList, value);
                if (changed)
                {
                    if (_selectedTargetSuyonggaList.IsNullOrEmpty())
                    {
                        SelectedSuyonggaCountByList = 0;
                    }
                    else
                    {
                        SelectedSuyonggaCountByList = _selectedTargetSuyonggaList.Count();
                    }
                }
            }
        }
        #endregion


        #region Property : SelectedSuyonggaCountByList --> 수용가 선택 리스트의 카운트
        private int _selectedSuyonggaCountByList;
        public int SelectedSuyonggaCountByList
        {
            get
            {
                return _selectedSuyonggaCountByList;
            }
            set
            {
                SetProperty(ref _selectedSuyonggaCountByList, value);
            }
        }
        #endregion

        #region Property : dics
        private List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics
        {
            get
            {
                return _dics;
            }

            set
            {
                SetProperty(ref _dics, value);
            }
        }
        #endregion

        #region Command : ExcelExportCommand
        private RelayCommand<object> _excelExportCommand;
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        private bool CanExcelExport(object obj)
        {
            return true;
        }
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                #region Parameter 체크
                // An empty grid stops the export with a toast, for both the current-page and
                // all-pages choices.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                #endregion
                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");


                // dics is reset at the start of each export so rows from an earlier export are not
                // carried into the new file.
                dics = new List<Dictionary<string, string>>();

                IsBusy = true;
                var rst = DialogManager.ConfirmAlt
                (
                    Overlay,
                    NorveVio.Localization.Res.app_ExcelExportTypeQuestion,
                    null,
                    false, false, false,
                    new List<string>() { "현재", "전체", "취소" }
                );


                // The three buttons map to dialog results as follows: "현재" returns OK and
                // exports only the rows on the current page; "전체" returns Apply and re-queries
                // every page; "취소" falls through with no export. Changing the button order changes
                // which result comes back.
                if ((int)rst == (int)DialogReturnType.OK)
                {
                    // Closing the save dialog without a path ends the export before any work is
                    // done.
                    var filepath = UtilExcel.OpenExcelSaveDialog("통신현황분석(일)_현재");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_Begin}");
                        await Task.Run(() =>
                        {
                            // This reads the rows already loaded for the current page; no server
                            // query is made on this path.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                var dic = new Dictionary<string, string>();

                                // The fixed columns are written first, then one entry for each
                                // column checked in the column selector, so the sheet's column
                                // order follows the checked order.
                                ExcelConvertManager.FixColumnAdd(MenuType.통신현황분석_일, dic, row);

                                if (ColumnSelectorVM != null)
                                {
                                    dic.AddRange
                                    (
                                        from i in ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                        select ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()
                                    );
                                }

                                dics.Add(dic);
                            }
                        });

                        DataTable SheetTable = UtilExcel.ConvertToDataTable(dics);
                        UtilExcel.PagingExcelExport(filepath, "통신현황분석(일)", null, SheetTable);
                        
                        progress?.Report($"{FensaTia.Localization.Res.common_Excel}: {FensaTia.Localization.Res.common_End}");
                    });
                }
                else if ((int)rst == (int)DialogReturnType.APPLY)
                {
                    var filepath = UtilExcel.OpenExcelSaveDialog("통신현황분석(일)_전체");
                    if (string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }

                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
                        #region Paging 조회   
                        // The export requests the whole result set in pages of 500, independent of
                        // the 100-row page shown on screen. For example, 1,234 total items give
                        // ceil(1234 / 500.0) = 3 requests.
                        var totalpage = (int)Math.Ceiling(SuyonggaTotalInfoListVM.TotalItemsCount / 500.0); //500개씩 나눠 호출

                        //페이지별 로딩
                        foreach (var index in Enumerable.Range(1, totalpage))
                        {
                            // Page numbers start at 1, matching Enumerable.Range(1, totalpage).
                            // The page size here has to stay equal to the 500 used in the page
                            // count above, or rows are skipped or fetched twice.
                            var p = new PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, index, 500, QueryParameterVM)
                            {
                                AsAsync = true
                            };

                            progress?.Report($"엑셀 출력자료 조회중 {index}/{totalpage}");
                            var pageRst = await MainVM.DataQueryCommunicationStatusAnalysisOverallByDay(p);

                            // A page whose query fails stops the export with an alert, and no
                            // file is written.
                            if (pageRst.QueryResult.IsSuccess)
                            {
                                var result = pageRst.ResultData.Items;

                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", LogType.ERROR);

                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in result)
                                        {
                                            var dic = new Dictionary<string, string>();

                                            ExcelConvertManager.FixColumnAdd(MenuType.통신현황분석_일, dic, row);

                                            if (ColumnSelectorVM != null)
                                            {
                                                dic.AddRange
                                                (
                                                    from i in ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems
                                                    select ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault()
                                                );
                                            }

                                            dics.Add(dic);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                string errorLog = $"{pageRst.ErrorLog}\r\n- {pageRst.QueryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {pageRst.QueryResult.ResultErrorCodeDisplay})\r\n- {pageRst.QueryResult.Reason}";
                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"엑셀 출력자료 조회 실패 {index}/{totalpage}\r\n{errorLog}"));
                                return;
                            }
                            // There is a short pause between page requests. It is paid once per
                            // page, so 3 pages add about 300 ms.
                            await Task.Delay(100);
                        }
                        #endregion

                        progress?.Report("엑셀파일로 저장중...");

                        //개별 리스트 최종 병합하여 저장
                        await Task.Delay(10);

                        // Rows from every page are gathered in dics and written in one step after
                        // the last page, so memory grows with the total row count.
                        var st = await UtilExcel.ConvertToDataTableAsync(dics);
                        await UtilExcel.AllRowExcelExport(st, filepath, "통신현황분석(일)");
                    });
                }
            }
            catch(Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        #region Command : QueryCommand
        private RelayCommand<object> _queryCommand;
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));

        private bool CanQuery(object obj)
        {
            return true;
        }
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}");



                await QueryAsync(QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : SelectColumnCommand
        private RelayCommand<object> _selectColumnCommand;
        public ICommand SelectColumnCommand => _selectColumnCommand ?? (_selectColumnCommand = new RelayCommand<object>(OnSelectColumn, CanSelectColumn));

        private bool CanSelectColumn(object obj)
        {
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj)) return;

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_SelectColumn}: obj={obj}");

                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");

                ColumnSelectorVisible = !ColumnSelectorVisible;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : ApplyInterestSuyonggaCommand
        private RelayCommand<object> _applyInterestSuyonggaCommand;
        public ICommand ApplyInterestSuyonggaCommand => _applyInterestSuyonggaCommand ?? (_applyInterestSuyonggaCommand = new RelayCommand<object>(OnApplyInterestSuyongga, CanApplyInterestSuyongga));

        /// <summary>
        /// Enabled only while bookmark edits are pending. BookMarkStatusChanged keeps IsDirty
        /// current and re-raises CanExecuteChanged.
        /// </summary>
        private bool CanApplyInterestSuyongga(object obj)
        {
            if (IsDirty)
            {
                return true;
            }
            return false;
        }
        private async void OnApplyInterestSuyongga(object obj)
        {
            try
            {
                if (!CanApplyInterestSuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_ApplyFavoriteSuyongga}: obj={obj}");

                string errorLog = null;


                #region Remove
                // There are two paths. If only removals are pending, they are cancelled directly
                // on the server. If any additions are pending, additions and removals are both
                // handed to the bookmark-group popup.
                if (HasOnlyRemoveItems)
                {
                    LogUtil.AddLog($"BookMark Remove Process...: Target Items = {SuyonggaInfoListToBookmarkRemove.Count()}", LogType.DEBUG);

                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_Begin}");

                        // SetType.DELETE sends the removal request for the listed items; success and
                        // failure counts per item are logged, and failures are alerted.
                        var taskResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.DELETE, true);

                        var queryResult = taskResult.QueryResult;

                        if (queryResult.IsSuccess)
                        {
                            var resultData = taskResult.ResultData;

                            var successList = resultData.SuccessList;

                            var failList = resultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                BeginInvoke(() => DialogManager.Alert(Overlay, $"일부 수용가 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}"));
                            }

                            // After a successful removal, this screen and the bookmark-group
                            // screen are asked to reload. This screen receives the message through
                            // the handler registered in InitMessaging.
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>((new List<MenuType>()
                            {
                                MenuType.통신현황분석_일,
                                MenuType.관심그룹
                            })));
                        }
                        else
                        {
                            errorLog = $"{taskResult.ErrorLog}\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            // The alert is posted through BeginInvoke because this delegate may
                            // run off the UI thread.
                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, errorLog);
                            });
                        }
                        progress?.Report($"{FensaTia.Localization.Res.common_Delete}: {FensaTia.Localization.Res.common_End}");

                    }, FensaTia.Localization.Res.common_BookmarkSuyongga);
                }
                #endregion
                #region Add / Remove
                else if (ShowBookMarkGroupPopup)
                {
                    // Union removes duplicates, so a row that somehow sits in both lists is sent
                    // to the popup once.
                    var bookmarkTargetItems = SuyonggaInfoListToBookmarkAdd.Union(SuyonggaInfoListToBookmarkRemove);

                    if (bookmarkTargetItems.Count() <= 0)
                    {
                        // An empty target set is treated as an error and ends up only in the log
                        // through the catch below, with no message to the user.
                        throw new TargetParameterCountException("bookmarkTargetItems count is 0");
                    }
                    LogUtil.AddLog($"BookMark Add/Remove Process...: Target Items = {bookmarkTargetItems.Count()}", LogType.DEBUG);

                    //popup 열기
                    MainVM.RequestMenu(MenuType.관심그룹, null, false, null, MenuType.통신현황분석_일, bookmarkTargetItems);
                }
                #endregion
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : ShowMemoCommand

        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand => _showMemoCommand ?? (_showMemoCommand = new RelayCommand<object>(OnShowMemo, CanShowMemo));

        private bool CanShowMemo(object obj)
        {
            if ((obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list) && !list.IsNullOrEmpty())
            {
                return true;
            }
            else if (obj is SuyonggaTotalInfoDtoViewModel single)
            {
                return true;
            }

            return false;
        }
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_MemoShow}: obj={obj}");

                if ((obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list) && !list.IsNullOrEmpty())
                {
                    // For a list argument, the checked rows of the grid are used rather than the
                    // list passed in by the command.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    // Memo, history, test and analysis actions work on a single checked row. No
                    // rows checked, or more than one, shows a toast instead.
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var suyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();
                    // A row without a valid memo shows a toast instead of opening the memo viewer.
                    if (suyongga.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, loadParam: suyongga);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay).ToastAsync("등록된 메모가 없습니다!");
                    }
                }
                else if (obj is SuyonggaTotalInfoDtoViewModel single)
                {
                    #region 메모 조회
                    if (single.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, null, loadParam: single);
                    }
                    else
                    {
                        (ParentViewModel as IOverlay).ToastAsync("등록된 메모가 없습니다!");
                    }
                    #endregion
                }
                else
                {
                    ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region Command : RegisterMemoCommand

        private RelayCommand<object> _registerMemoCommand;
        public ICommand RegisterMemoCommand => _registerMemoCommand ?? (_registerMemoCommand = new RelayCommand<object>(OnRegisterMemo, CanRegisterMemo));

        private bool CanRegisterMemo(object obj)
        {
            if ((obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list) && !list.IsNullOrEmpty())
                return true;
            return false;
        }
        private async void OnRegisterMemo(object obj)
        {
            try
            {
                if (!CanRegisterMemo(obj))
                {
                    return;
                }

                LogUtil.AddLog($"메모등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    await Overlay.RequestMenu(MenuType.수용가메모게시판_등록, null, loadParam: list);
                }
                else
                {
                    ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : RegisterASCommand     

        private RelayCommand<object> _registerASCommand;
        public ICommand RegisterASCommand => _registerASCommand ?? (_registerASCommand = new RelayCommand<object>(OnRegisterAS, CanRegisterAS));

        private bool CanRegisterAS(object obj)
        {
            if ((obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list) && !list.IsNullOrEmpty())
                return true;
            return false;
        }
        private async void OnRegisterAS(object obj)
        {
            try
            {
                if (!CanRegisterAS(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS접수등록: obj={obj}");

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                {
                    if (list.IsNullOrEmpty())
                    {
                        (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    await Overlay.RequestMenu(MenuType.AS요청게시판_접수, null, loadParam: (list, EditModeType.NEW));
                }
                else
                {
                    ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : CommunicationHistoryBySuyonggaCommand
        private RelayCommand<object> _communicationHistoryBySuyonggaCommand;
        public ICommand CommunicationHistoryBySuyonggaCommand => _communicationHistoryBySuyonggaCommand ?? (_communicationHistoryBySuyonggaCommand = new RelayCommand<object>(OnCommunicationHistoryBySuyongga, CanCommunicationHistoryBySuyongga));

        private bool CanCommunicationHistoryBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnCommunicationHistoryBySuyongga(object obj)
        {
            try
            {
                if (!CanCommunicationHistoryBySuyongga(obj))
                {
                    return;
                }
                LogUtil.AddLog($"수용가별 통신이력: obj={obj}");
                #region Parameter 체크
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                #endregion

                // Opens the customer overview for the checked customer on its 통신현황 tab.
                await OpenOverallBySuyonggaAsync(MenuType.수용가별종합정보_통신현황);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        /// <summary>
        /// Opens the customer overview (수용가별종합정보) for the first checked customer on the tab given, handing it this
        /// result's rows and this query's start and end dates.
        /// </summary>
        private async Task OpenOverallBySuyonggaAsync(MenuType tab)
        {
            var payLoad = new OverallBySuyonggaQueryParameterDtoViewModel()
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault(),
                SelectedMenuType = tab
            };
            var baseQueryParamVM = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
            payLoad.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12)
            {
                StartDate = baseQueryParamVM.StartDate,
                EndDate = baseQueryParamVM.EndDate
            };
            await Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: payLoad);
        }

        #region Command : GumchimHistoryBySuyonggaCommand
        private RelayCommand<object> _gumchimHistoryBySuyonggaCommand;
        public ICommand GumchimHistoryBySuyonggaCommand => _gumchimHistoryBySuyonggaCommand ?? (_gumchimHistoryBySuyonggaCommand = new RelayCommand<object>(OnGumchimHistoryBySuyongga, CanGumchimHistoryBySuyongga));

        private bool CanGumchimHistoryBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnGumchimHistoryBySuyongga(object obj)
        {
            try
            {
                if (!CanGumchimHistoryBySuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수용가별 검침이력: obj={obj}");

                #region Parameter 체크
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                #endregion

                // Opens the customer overview for the checked customer on its 검침이력(일) tab.
                await OpenOverallBySuyonggaAsync(MenuType.수용가별종합정보_검침이력_일);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : RemoteNotOperactionFastFilterCommand

        private RelayCommand<object> _remoteNotOperactionFastFilter;
        public ICommand RemoteNotOperactionFastFilterCommand => _remoteNotOperactionFastFilter ?? (_remoteNotOperactionFastFilter = new RelayCommand<object>(OnRemoteNotOperactionFastFilter));

        private async void OnRemoteNotOperactionFastFilter(object obj)
        {
            await Task.Run(() =>
            {
                try
                {
                    LogUtil.AddLog($"빠른필터: obj={obj}");

                    #region 빠른 필터 설정(RTU미동작 토글_2021.12.06 추가)
                    // Toggle filter lists exist only after a page load has set ToggleFilterVM in
                    // ItemsLoaded. Before that, the quick filter does nothing.
                    if (QueryParameterVM.ToggleFilterVM != null && !QueryParameterVM.ToggleFilterVM.JoJungCodeList.IsNullOrEmpty())
                    {
                        // When the filter is turned on, every JoJungCode entry is checked exactly
                        // when it is marked. When it is turned off, only the marked entries are
                        // unchecked and the others keep their state.
                        if (obj is bool isSelected && isSelected)
                        {
                            foreach (var t in QueryParameterVM.ToggleFilterVM.JoJungCodeList)
                            {
                                if (t.Payload.IsMarking)
                                {
                                    t.Payload.IsChecked = t.Payload.IsMarking;
                                }
                                else
                                {
                                    t.Payload.IsChecked = false;
                                }
                            }
                        }
                        else
                        {
                            foreach (var t in QueryParameterVM.ToggleFilterVM.JoJungCodeList)
                            {
                                if (t.Payload.IsMarking)
                                {
                                    t.Payload.IsChecked = !t.Payload.IsMarking;
                                }
                            }
                        }
                        // Assigning a new list instance makes the property raise a change, so
                        // bound views refresh after the items were edited in place.
                        QueryParameterVM.ToggleFilterVM.JoJungCodeList = QueryParameterVM.ToggleFilterVM.JoJungCodeList.ToList();
                    }
                    #endregion                   


                    if (QueryParameterVM.ToggleFilterVM != null && !QueryParameterVM.ToggleFilterVM.MeterTypeList.IsNullOrEmpty())
                    {
                        // For meter types, turning the filter on checks the marked entries but
                        // leaves unmarked entries as they were, unlike the JoJungCode list above.
                        if (obj is bool isSelected && isSelected)
                        {
                            foreach (var t in QueryParameterVM.ToggleFilterVM.MeterTypeList)
                            {
                                if (t.Payload.IsMarking)
                                {
                                    t.Payload.IsChecked = t.Payload.IsMarking;
                                }
                            }
                        }
                        else
                        {
                            foreach (var t in QueryParameterVM.ToggleFilterVM.MeterTypeList)
                            {
                                if (t.Payload.IsMarking)
                                {
                                    t.Payload.IsChecked = !t.Payload.IsMarking;
                                }
                            }
                        }
                        QueryParameterVM.ToggleFilterVM.MeterTypeList = QueryParameterVM.ToggleFilterVM.MeterTypeList.ToList();
                    }
                }
                catch (Exception e)
                {
                    LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                }
            });
        }

        #endregion

        #region Command : CommunicationStatusTrend
        private RelayCommand<object> _communicationStatusTrendCommand;
        public ICommand CommunicationStatusTrendCommand => _communicationStatusTrendCommand ?? (_communicationStatusTrendCommand = new RelayCommand<object>(OnCommunicationStatusTrend));

        public async void OnCommunicationStatusTrend(object obj)
        {
            try
            {
                LogUtil.AddLog($"통신현황 트랜드: obj={obj}");

                await Overlay.RequestMenu(MenuType.통신현황분석_일_표보기, null, loadParam: QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : MeterHistoryByDayPerSuyongga
        private RelayCommand<object> _meterHistoryByDayPerSuyonggaCommand;
        public ICommand MeterHistoryByDayPerSuyonggaCommand => _meterHistoryByDayPerSuyonggaCommand ?? (_meterHistoryByDayPerSuyonggaCommand = new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga));

        private bool CanMeterHistoryByDayPerSuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
            {
                return true;
            }

            return false;
        }
        private async void OnMeterHistoryByDayPerSuyongga(object obj)
        {
            try
            {
                if (!CanMeterHistoryByDayPerSuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");

                #region Parameter 체크
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if(SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                #endregion

                var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                // The whole list for the current page is passed along with the chosen row, so the
                // monthly-series screen can move between these customers.
                var param = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = item
                };

                var filter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel
                (
                    2020, 2035, 1, 12, true, null
                )
                {
                    StartDate = filter.StartDate,
                    EndDate = filter.EndDate,
                };

                await Overlay.RequestMenu(MenuType.수용가별종합정보, null, loadParam: param);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : OriginalCommunicationAnalysisCommand
        private RelayCommand<object> _originalCommunicationAnalysisCommand;
        public ICommand OriginalCommunicationAnalysisCommand => _originalCommunicationAnalysisCommand ?? (_originalCommunicationAnalysisCommand = new RelayCommand<object>(OnOriginalCommunicationAnalysis, CanOriginalCommunicationAnalysis));

        private bool CanOriginalCommunicationAnalysis(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        private async void OnOriginalCommunicationAnalysis(object obj)
        {
            try
            {
                if (!CanOriginalCommunicationAnalysis(obj))
                {
                    return;
                }

                LogUtil.AddLog($"통신원본 분석: obj={obj}");
                #region Parameter 체크
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                #endregion

                var suyongga = SuyonggaTotalInfoListVM.CheckedRawItems.First();

                // A checked row with no customer info is refused before the analysis screen is
                // opened.
                if (suyongga.SuyonggaInfo == null)
                {
                    (ParentViewModel as IOverlay).ToastAsync("수용가 정보가 없습니다.");
                    return;
                }

                await Overlay.RequestMenu(MenuType.통신원본분석, null, loadParam: suyongga);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Command : CommunicationTestCommand
        private RelayCommand<object> _communicationTestCommand;
        public ICommand CommunicationTestCommand => _communicationTestCommand ?? (_communicationTestCommand = new RelayCommand<object>(OnCommunicationTest, CanCommunicationTest));

        private bool CanCommunicationTest(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list && !list.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        private async void OnCommunicationTest(object obj)
        {
            try
            {
                if (!CanCommunicationTest(obj))
                {
                    return;
                }

                LogUtil.AddLog($"통신시험: obj={obj}");
                #region Parameter 체크
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    (ParentViewModel as IOverlay).ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                {
                    ((IOverlay)ParentViewModel).ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                    return;
                }
                #endregion

                var item = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();


                await Overlay.RequestMenu(MenuType.통신시험, null, loadParam: item);

            }
            catch (Exception e)
            {

                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #endregion


        #region Methods
        #region public
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Setting IsRecovery on the current filter happens before any query, whichever branch
            // below runs.
            QueryFilterByCommunicationStatusAnalyzeDtoViewModel filter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByCommunicationStatusAnalyzeDtoViewModel;
            if (filter != null)
            {
                filter.IsRecovery = true;
            }

            #region 조회 조건 연동
            // A parameter object from another screen carries its target and abnormal-type
            // selection into this screen. Any other load parameter, or none, runs a query with
            // this screen's own parameters.
            if (loadParam is CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel dto)
            {
                QueryFilterByCommunicationStatusAnalyzeDtoViewModel filter2 = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByCommunicationStatusAnalyzeDtoViewModel;
                if (filter2 != null)
                {
                    QueryParameterVM.TargetIdList = dto.TargetIdList;
                    QueryParameterVM.TargetFilter = dto.TargetFilter;
                    QueryParameterVM.TargetDisplayText = dto.TargetDisplayText;

                    if (dto.IsUseAbnormalType)
                    {
                        // The "전체" abnormal type is mapped to "일별사용량전체", so the listing includes
                        // every customer that has daily usage.
                        if (dto.SelectedAbnormalType == CommunicationAbnormalType.ALL) // 전체 선택 시, 일별사용량이 있는 전체 표출
                        {
                            filter2.SelectedCommunicationAbnormalType = CommunicationAbnormalType.ALL;
                        }
                        else
                        {
                            filter2.SelectedCommunicationAbnormalType = dto.SelectedAbnormalType;
                        }

                        // Here the query is run with the incoming dto, not with QueryParameterVM.
                        await QueryAsync(dto);

                        // After the "전체" query, the quick filter is run with a null argument. The
                        // filter treats anything other than true as "not selected", so marked
                        // entries in the toggle lists are unchecked.
                        if(dto.SelectedAbnormalType == CommunicationAbnormalType.ALL)
                        {
                            RemoteNotOperactionFastFilterCommand.Execute(null);
                        }
                    }
                    else
                    {
                        await QueryAsync(QueryParameterVM);
                    }
                }
            }
            else
            {
                await QueryAsync(QueryParameterVM);
            }
            #endregion
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // This passes the stored LoadParam, not the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            #region Message Regist : DataReloadRequestMessageWithTarget
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                #region 다른 View Model 에서 특정 ViewModel 에 메시지를 보내서 리프래쉬를 유도할 수 있다.            
                // A reload message refreshes this screen only when its target list includes this
                // menu type.
                if (message != null && message.TargetList.Contains(MenuType.통신현황분석_일))
                {
                    await ReLoadAsync();
                }
                #endregion
            });
            #endregion


            #region Message Regist : DataListMessage
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
            #endregion
        }

        public override void Destroyed()
        {
            // Dispose runs before the base teardown, so event handlers and message registrations
            // are removed while the list and messaging service are still available.
            Dispose();

            base.Destroyed();
        }

        #region override  - Dispose

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                    // Both message registrations made in InitMessaging are removed here; a new
                    // registration needs a matching line.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                    MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        #endregion


        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only this screen's parameter type starts a query. Any other argument adds a
                // "type mismatch" line to LogStr, which is then alerted.
                if (loadParam is CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel)
                {
                    #region 조회작업 수행        
                    await (ParentViewModel as IOverlay).RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                        if (SuyonggaTotalInfoListVM != null)
                        {
                            var currentPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var totalPagesCount = SuyonggaTotalInfoListVM.TotalPagesCount;
                            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                            {
                                var pageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                            }
                        }

                        var dto = QueryParameterVM;

                        // Every query restarts at page 1 with 100 rows per page.
                        // LastPageQueryParam keeps these values so later page moves and reloads
                        // reuse the same parameters.
                        var p = new PaginationQueryItemViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, 1, 100, dto)
                        {
                            AsAsync = false
                        };
                        LastPageQueryParam = p;

                        // The page query runs on a worker thread. The results arrive through the
                        // list's ItemsLoaded and RunCompleted events, not through a return value.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });
                        progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                    }

                    , FensaTia.Localization.Res.common_OnQuery); 
                    #endregion
                }
                else
                {
                    string errMessage = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                        LogStr = errMessage;
                    else
                        LogStr += ($"\r\n---------------\r\n" + errMessage);
                }

                // LogStr builds up errors for this call only. The finally block clears it, so
                // messages never carry over to the next query.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                return;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
                return;
            }
            finally
            {
                LogStr = string.Empty;
                // IsBusy is cleared on every exit path, including after an exception that was
                // caught.
                IsBusy = false;
            }
        }


        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                #region Local Variable
                ItemsControlViewModel<object, DataColumnItem> listVM = new();
                #endregion
                listVM = new(this)
                {
                    GetItemDisplayNameDelegate = item => item.ColumnName,
                    GetItemCategoryDelegate = item => item.ColumnGroup,
                    Filter = obj =>
                    {
                        if (obj != null)
                        {
                            var keyword = listVM.SearchKeyword;
                            if (string.IsNullOrWhiteSpace(keyword))
                            {
                                return true;
                            }
                            else
                            {
                                keyword = keyword.ToLower();
                                var ColumnName = obj.ColumnName.ToLower().Contains(keyword);
                                var ColumnGroup = obj.ColumnGroup.ToLower().Contains(keyword);
                                // Only the column name is matched against the search keyword; the
                                // group is computed but not used in the result.
                                return ColumnName;
                            }
                        }
                        return true;
                    },
                };
                listVM.InitiaizeVM();

                listVM.ItemCheckedChanged += (_, e) =>
                {
                    CheckedDataGridColumnTypeList = listVM.CheckedItems.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    // Checking a column also writes IsSelected back into the shared configuration
                    // list for this target. Fixed columns stay selected no matter what is checked.
                    foreach (var t in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        if (t.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(t.ColumnType))
                        {
                            t.IsSelected = true;
                        }
                        else
                        {
                            t.IsSelected = false;
                        }
                    }


                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",", 1, "항목");
                };

                var columnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (columnFilterList.IsNullOrEmpty() == false)
                {
                    // After loading, each row's checked state is copied from the stored
                    // configuration, matched by column type.
                    listVM.LoadData(columnFilterList);

                    #region UI Control
                    foreach (var t in listVM.Items)
                    {
                        foreach (var m in columnFilterList)
                        {
                            if (m.ColumnType == t.Payload.ColumnType)
                            {
                                t.Payload.IsSelected = t.IsSelected = m.IsSelected;
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
                }

                return listVM;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                // On failure an empty list is returned instead of null, so callers can bind to the
                // result without a null check.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }
        #endregion

        #region private


        private void RunCompleted(object sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var queryResult = e.RunResult;

            if (!queryResult.IsSuccess)
            {
                string errLog = null;
                errLog = queryResult.Reason;

                // Query failures reported by the list are shown through BeginInvoke, because this
                // event can be raised off the UI thread.
                BeginInvoke(() =>
                {
                    DialogManager.Alert(Overlay, errLog);
                });
            }
        }

        private void ItemsLoaded(object sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            if (SuyonggaTotalInfoListVM != null)
            {
                var itemsCount = SuyonggaTotalInfoListVM.Items.Count();
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    var pageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }
                // The toggle filter lists come from data attached to each page result, so they are
                // refreshed on every load. The cast throws if the attached data is of another
                // type.
                QueryParameterVM.ToggleFilterVM = (CommunicationStatusAnalysisOverallDtoViewModel)SuyonggaTotalInfoListVM.AttachedData;
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        private void ItemCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var cv = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (cv != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {cv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    var isLoaded = SuyonggaTotalInfoListVM.IsLoaded;
                }
            }
        }
        private void ItemSelectionChanged(object sender, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                if (item.Payload.SuyonggaInfo != null)
                {
                    SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";
                    SelectedSuyongga = item.Payload;
                    SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
                }
                else
                {
                    SelectedSuyongga = null;
                }
            }
        }
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();
            if (item != null)
            {
                // The checked list is rebuilt from the grid's own checked rows. It is not built
                // from the event items, which only decide whether an update happens.
                SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();
            }
            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo?.SuyonggaTitle).AggregatedPrint(false, ",", 1, "항목");
        }

        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }
        private async void CellDoubleClick(object sender, ItemsControlViewModel<CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;
            var cellInfo = e.Cells.FirstOrDefault();
            var isValidRow = cellInfo.IsValid;                                                      //Current selected the row is valid
            var gridColumn = cellInfo.Column;                                                       //Current selected column            
            var cellInformationBindingContext = cellInfo.Item;                                      //Current selected item related to row

            // Double-clicking a template column, such as a button or checkbox cell, does not open
            // the monthly series. Any other cell on a real row opens it for that row.
            if (!(gridColumn is DataGridBindingTemplateColumn) && rowItem != null)
            {
                #region 통신관리 - 월간시계열 Call
                var chlidFilterParam = new OverallBySuyonggaQueryParameterDtoViewModel(null)
                {
                    SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                    SelectedSuyonggaInfo = rowItem
                };

                var filter = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;

                // The monthly-series filter is built with these fixed construction values and
                // copies only the start and end dates from the current query filter.
                chlidFilterParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true, null)
                {
                    StartDate = filter.StartDate,
                    EndDate = filter.EndDate,
                };
                #endregion

                await Overlay.RequestMenu(MenuType.수용가별종합정보, null, loadParam: chlidFilterParam);
            }
        }
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e)
        {
            // This uses the grid's SelectedItem rather than an item from the event arguments, only
            // for the log line; it may be null when no row is selected.
            var suyonggaInfo = SuyonggaTotalInfoListVM.SelectedItem?.Payload;           //즐겨찾기 체크된 아이템
            var suyonggaInfoBookMarkStat = suyonggaInfo?.SuyonggaInfo.BookMarkStat;     //즐겨찾기 체크된 아이템의 BookMarkStat
            var eventArgsBookMarkStat = e.BookMarkStat;                                 //이벤트 호출시 BookMarkStat
            var assignBookmarkGroup = e.AssignBookmarkGroup;                            //이벤트 호출시 AssignBookmarkGroup Flag

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={suyonggaInfo?.SuyonggaInfo.IsBookmarked} / BookMarkStat={suyonggaInfoBookMarkStat} / e.BookMarkStat={eventArgsBookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // The screen is dirty while any loaded row sits in Bookmarked or NonBookmarked. Rows
            // that never changed are expected to carry some other BookMarkStat, so only pending
            // bookmark edits count here.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
            if (IsDirty)
            {
                // The total counts only pending rows, not all loaded rows. For example, 3 rows
                // marked Bookmarked and 2 marked NonBookmarked give "All: 5 / Add: 3 / Delete: 2".
                var totalCount = SuyonggaTotalInfoListVM.RawItems.Count(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) || i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // The add list is assigned before the remove list on purpose: its setter raises
                // ShowBookMarkGroupPopup, which the remove setter then reads to decide
                // HasOnlyRemoveItems. Swapping these two statements would let the removal step see
                // a stale popup flag.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));
                var addCount = SuyonggaInfoListToBookmarkAdd.Count();

                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i => i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));
                var removeCount = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> dirtyMessageList = new List<string>();
                var dirtyMessage = $"- {FensaTia.Localization.Res.common_InterestGroup}";
                string whole = $"{FensaTia.Localization.Res.common_All}: {totalCount}";
                string add = null;
                string remove = null;
                // The add and delete parts appear only when their count is above zero, so a change
                // with removals only reads "(All: 2 / Delete: 2)".
                if (addCount > 0) { add = $" / {FensaTia.Localization.Res.common_Add}: {addCount}"; };
                if (removeCount > 0) { remove = $" / {FensaTia.Localization.Res.common_Delete}: {removeCount}"; };

                dirtyMessage += $"({whole}{add}{remove})";


                dirtyMessageList.Add(dirtyMessage);
                IsDirtyMessageList = dirtyMessageList;
            }
            else
            {
                IsDirtyMessageList = Enumerable.Empty<string>();
            }

            #region Command 버튼 CanExecute 재점검 : command.NotifyCanExecuteChanged();
            // The apply command's CanExecute depends on IsDirty, so it has to be re-evaluated
            // after every bookmark change or the button keeps its old enabled state.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
            #endregion
        }
        #endregion
        #endregion
    }
}
