using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using NorveVio.Localization;
using ObvoTo;
using LanvoRix;
using FensaTia;
using DorleZo;
using AlraVio;
using PellaRen;
using MelvaNex;
using SciChart.Charting;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// Screen model for remote meter terminal assets. It pages customer-and-terminal rows from the
    /// server, drives the quick filters and Excel export, and opens the asset and communication
    /// screens for the rows the user has checked.
    /// </summary>
    public class RemoteUnitAssetManagementViewModel : DialogViewModel
    {
        private SubPanelViewModel _subPanelVM;
        private RemoteUnitAssetManagementQueryParameterDtoViewModel _queryParameterVM;
        private ItemsControlViewModel<object, DataColumnItem> _dataGridColumnFilterListVM;
        private ColumnSelectorViewModel _columnSelectorVM;
        private bool _columnSelectorVisible;
        private ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        private bool _hasSingleSuyongga;
        private PaginationQueryItemViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _selectedTargetSuyonggaList;
        private int _selectedSuyonggaCountByList;
        private IEnumerable<DataColumnType> _checkedDataGridColumnTypeList;
        private bool _showCommManagementPopUp;
        private bool _showAssetManagementPopUp;
        private DateTime _defectExpirationDate;
        private int _defectExpirationYear;

        public RemoteUnitAssetManagementViewModel(ViewModelBase parentViewModel=null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 자산관리 VM";
            TitleText = MenuType.원격단말기자산관리.GetDisplayAttributeInfo(DisplayAttrType.NAME);
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // This must run before DefectExpirationYear is set below. The year setter adds years
            // onto whatever date is current, so a setting of 5 gives today plus 5 years.
            DefectExpirationDate = DateTime.Now;
            // The year comes from the global common-code setting. If the code is absent, blank or
            // not an integer, the year stays 0 and the date stays today.
            if(!MainVM.CommonCodeByGlobalSettingList.IsNullOrEmpty())
            {
                string? tmpDefectExpirationYear = MainVM.CommonCodeByGlobalSettingList.FirstOrDefault(i => i.MstCode == "RM_DEFECT_EXPIRATION_YEAR")?.MstName;
                if(!string.IsNullOrWhiteSpace(tmpDefectExpirationYear))
                {
                    if(int.TryParse(tmpDefectExpirationYear, out int intValue) == true)
                    {
                        DefectExpirationYear = intValue;
                    }
                }
            }

            QueryParameterVM = new RemoteUnitAssetManagementQueryParameterDtoViewModel()
            {
                ExcelExportCommand = this.ExcelExportCommand,
                QueryCommand = this.QueryCommand,
            };

            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = false,
                IsSubPanelToggleVisible = true,                
            };

            // The list model and every handler hookup below happen only once. Dispose removes
            // exactly these handlers, so keep the two lists in step.
            if (SuyonggaTotalInfoListVM == null)
            {
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (SuyonggaTotalInfoDtoViewModel item) => { return item.SuyonggaInfo?.SuyonggaTitle; },
                    GetItemCategoryDelegate = (SuyonggaTotalInfoDtoViewModel item) => { return item.SuyonggaInfo?.SuyonggaNumber ?? ""; },
                    PageQueryDelegate = MainVM.DataQueryRemoteUnitAssetManagement 
                };
                // The grid's local search compares the typed keyword with the customer title,
                // ignoring case. A blank keyword shows every row.
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if(obj is SuyonggaTotalInfoDtoViewModel item)
                    {
                        string? filter = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(filter))
                            return true;
                        else
                        {
                            filter = filter.ToLower();
                            // This assumes every loaded row has SuyonggaInfo. A row without it
                            // throws here when a keyword is present.
                            return item.SuyonggaInfo!.SuyonggaTitle.ToLower().Contains(filter);
                        }
                    }
                    else
                        return true;
                };

                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync();

                // Weak subscriptions let the list model outlive this screen without keeping it
                // alive.
                WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);

                // This is normally null at construction, because LoadAsync above has only just
                // been started and is not awaited.
                SelectedSuyongga = SuyonggaTotalInfoListVM.SelectedItem?.Payload; 
                SuyonggaTotalInfoListVM.FrozenColumnCount = 0;
            }

            DataGridColumnFilterListVM = CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget.원격단말기자산관리);
            ColumnSelectorVM = new ColumnSelectorViewModel(this)
            {
                DataGridColumnFilterListVM = this.DataGridColumnFilterListVM,
                ColumnSelectorHeight = 400d
            };
        }

        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// The target buttons are hidden only for the 기준검침원 authority. Every other authority sees
        /// them.
        /// </summary>
        public bool IsUseAuthorityTargetButton
        {
            get
            {
                if (MainVM.AppConfig.AuthorityTarget == AuthorityTarget.고객사)
                {
                    return false;
                }
                else
                    return true;
            }
        }
        #region Public Properties
        public SubPanelViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }
        public RemoteUnitAssetManagementQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        public ItemsControlViewModel<object, DataColumnItem> DataGridColumnFilterListVM
        {
            get => _dataGridColumnFilterListVM;
            set => SetProperty(ref _dataGridColumnFilterListVM, value);
        }
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }
        public bool ColumnSelectorVisible
        {
            get => _columnSelectorVisible;
            set => SetProperty(ref _columnSelectorVisible, value);
        }
        public ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            // When the list holds exactly one row, that row is always reported as the selection,
            // whatever was stored before.
            get
            {
                if (HasSingleSuyongga)
                {
                    // This uses RawItems while HasSingleSuyongga counts Items, so the two must
                    // hold the same row when Items has one entry.
                    _selectedSuyongga = SuyonggaTotalInfoListVM.RawItems.First();
                }
                return _selectedSuyongga;
            }
            set => SetProperty(ref _selectedSuyongga, value);
        }
        public bool HasSingleSuyongga
        {
            get
            {
                _hasSingleSuyongga = SuyonggaTotalInfoListVM.Items.Count == 1;
                return _hasSingleSuyongga;
            }
        }
        public bool HasNoSuyongga
        {
            get
            {
                return SuyonggaTotalInfoListVM.Items.Count <= 0;
            }
        }
        public PaginationQueryItemViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel> LastPageQueryParam
        {
            get { return _lastPageQueryParam; }
            set { SetProperty(ref _lastPageQueryParam, value); }
        }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SelectedTargetSuyonggaList
        { 
            get { return _selectedTargetSuyonggaList; }
            // The count is recomputed only when a different reference is assigned. Changing the
            // same list in place leaves the count stale.
            set
            {
                if(SetProperty(ref _selectedTargetSuyonggaList, value ))
                {
                    if(_selectedTargetSuyonggaList.IsNullOrEmpty())
                    {
                        SelectedSuyonggaCountByList = 0;
                    }
                    else
                    {
                        SelectedSuyonggaCountByList = _selectedTargetSuyonggaList!.Count();
                    }                    
                }
            }
        }
        public int SelectedSuyonggaCountByList
        {
            get { return _selectedSuyonggaCountByList; }
            set { SetProperty(ref _selectedSuyonggaCountByList, value); }
        }
        public IEnumerable<DataColumnType> CheckedDataGridColumnTypeList
        {
            get => _checkedDataGridColumnTypeList;
            set => SetProperty(ref _checkedDataGridColumnTypeList, value);
        }
        public bool ShowCommManagementPopUp
        {
            get => _showCommManagementPopUp;
            set => SetProperty(ref _showCommManagementPopUp, value);
        }
        public bool ShowAssetManagementPopUp
        {
            get => _showAssetManagementPopUp;
            set => SetProperty(ref _showAssetManagementPopUp, value);
        }
        public DateTime DefectExpirationDate
        {
            get { return _defectExpirationDate; }
            set { SetProperty(ref _defectExpirationDate, value); }
        }
        public int DefectExpirationYear
        {
            get => _defectExpirationYear;
            // SetProperty returns false for an equal value, so assigning the current year again
            // adds nothing.
            set
            {
                if(SetProperty(ref _defectExpirationYear, value))
                {
                    // This adds onto the current date, not onto today. Each different year
                    // assigned adds again: 2 then 3 gives today plus 5 years.
                    this.DefectExpirationDate = this.DefectExpirationDate.AddYears(_defectExpirationYear);
                }
            }
        }

        /// <summary>
        /// This holds the rows built for the most recent Excel export, one dictionary per row. Each
        /// export replaces it with a new list.
        /// </summary>
        List<Dictionary<string, string>> _dics = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> dics{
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

        #region Commands
        private ICommand _excelExportCommand;
        private ICommand _queryCommand;
        private ICommand _selectColumnCommand;       
        private ICommand _remoteUnitRegistManagementCommand;
        private ICommand _unableCheckRmunitSendStatus;
        private ICommand _fastFilterDeviceTypeErrorCommand;
        private ICommand _fastFilterJojungCodeErrorCommand;
        private ICommand _fastFilterUnnecessaryTaxRmUnitCommand;
        private ICommand _fastFilterClosureCommand;
        private ICommand _fastFilterNotSmartCommand;
        private ICommand _defectExpirationDateChangeCommand;
        private ICommand _meterHistoryByDayPerSuyonggaCommand;
        private ICommand _commManagementCommand;
        private ICommand _originalCommunicationVerificationUtilCommand;//통신원본 검증유틸                
        private ICommand _originalCommunicationAnalysisCommand;//통신원본 분석
        private ICommand _communicationTestCommand;//통신시험
        private ICommand _remoteUnitInfoChangeHistoryCommand;
        private ICommand _assetManagementCommand;
        private ICommand _remoteUnitAssetRegisterCancelCommand;
        private ICommand _remoteUnitDumpAsNotAvailableCommand;//폐기처리(불용)
        private ICommand _remoteUnitDumpAsLostCommand;//폐기처리(분실)
        private ICommand _remoteUnitInstallCancelRetrieveCommand;//설치취소(회수)
        #endregion

        #region Commands const
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        }
        public ICommand QueryCommand
        {
            get => _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
        }
        public ICommand SelectColumnCommand
        {
            get => _selectColumnCommand ??= new RelayCommand<object>(OnSelectColumn, CanSelectColumn);
        }       
        public ICommand RemoteUnitRegistManagementCommand
        {
            get => _remoteUnitRegistManagementCommand ??= new RelayCommand<object>(OnRemoteUnitRegistManagement, CanRemoteUnitRegistManagement);
        }
        public ICommand UnableCheckRmunitSendStatusCommand
        {
            get => _unableCheckRmunitSendStatus ??= new RelayCommand<object>(OnUnableCheckRmunitSendStatusCommand, CanUnableCheckRmunitSendStatusCommand);
        }
        public ICommand FastFilterDeviceTypeErrorCommand
        {
            get => _fastFilterDeviceTypeErrorCommand ??= new RelayCommand<object>(OnFastFilterDeviceTypeError, CanFastFilterDeviceTypeError);
        }
        public ICommand FastFilterJojungCodeErrorCommand
        {
            get => _fastFilterJojungCodeErrorCommand ??= new RelayCommand<object>(OnFastFilterJojungCodeError, CanFastFilterJojungCodeError);
        }
        public ICommand FastFilterUnnecessaryTaxRmUnitCommand
        {
            get => _fastFilterUnnecessaryTaxRmUnitCommand ??= new RelayCommand<object>(OnFastFilterUnnecessaryTaxRmUnit, CanFastFilterUnnecessaryTaxRmUnit);
        }
        public ICommand FastFilterClosureCommand
        {
            get => _fastFilterClosureCommand ??= new RelayCommand<object>(OnFastFilterClosure, CanFastFilterClosure);
        }
        public ICommand FastFilterNotSmartCommand
        {
            get => _fastFilterNotSmartCommand ??= new RelayCommand<object>(OnFastFilterNotSmart, CanFastFilterNotSmart);
        }
        public ICommand DefectExpirationDateChangeCommand
        {
            get => _defectExpirationDateChangeCommand ??= new RelayCommand<object>(OnDefectExpirationDateChange, CanDefectExpirationDateChange);
        }
        public ICommand MeterHistoryByDayPerSuyonggaCommand
        {
            get => _meterHistoryByDayPerSuyonggaCommand ??= new RelayCommand<object>(OnMeterHistoryByDayPerSuyongga, CanMeterHistoryByDayPerSuyongga);
        }
        public ICommand CommManagementCommand
        {
            get => _commManagementCommand ??= new RelayCommand<object>(OnCommManagement, CanCommManagement);
        }
        public ICommand OriginalCommunicationVerificationUtilCommand
        {
            get => _originalCommunicationVerificationUtilCommand ??= new RelayCommand<object>(OnOriginalCommunicationVerificationUtil, CanOriginalCommunicationVerificationUtil);
        }
        public ICommand OriginalCommunicationAnalysisCommand
        {
            get => _originalCommunicationAnalysisCommand ??= new RelayCommand<object>(OnOriginalCommunicationAnalysis, CanOriginalCommunicationAnalysis);
        }
        public ICommand CommunicationTestCommand
        {
            get => _communicationTestCommand ??= new RelayCommand<object>(OnCommunicationTest, CanCommunicationTest);
        }
        public ICommand RemoteUnitInfoChangeHistoryCommand
        {
            get => _remoteUnitInfoChangeHistoryCommand ??= new RelayCommand<object>(OnRemoteUnitInfoChangeHistory, CanRemoteUnitInfoChangeHistory);
        }
        public ICommand AssetManagementCommand
        {
            get => _assetManagementCommand ??= new RelayCommand<object>(OnAssetManagement, CanAssetManagement);
        }
        public ICommand RemoteUnitAssetRegisterCancelCommand
        {
            get => _remoteUnitAssetRegisterCancelCommand ??= new RelayCommand<object>(OnRemoteUnitAssetRegisterCancel, CanRemoteUnitAssetRegisterCancel);
        }
        public ICommand RemoteUnitDumpAsNotAvailableCommand
        {
            get => _remoteUnitDumpAsNotAvailableCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsNotAvailable, CanRemoteUnitDumpAsNotAvailable);
        }
        public ICommand RemoteUnitDumpAsLostCommand
        {
            get => _remoteUnitDumpAsLostCommand ??= new RelayCommand<object>(OnRemoteUnitDumpAsLost, CanRemoteUnitDumpAsLost);
        }
        public ICommand RemoteUnitInstallCancelRetrieveCommand
        {
            get => _remoteUnitInstallCancelRetrieveCommand ??= new RelayCommand<object>(OnRemoteUnitInstallCancelRetrieve, CanRemoteUnitInstallCancelRetrieve);
        }
        #endregion

        #region Command Functions
        #region ExcelExportCommand
        private bool CanExcelExport(object? obj)
        {
            return true;
        }
        /// <summary>
        /// Exports either the rows on screen ("현재") or every row of the last query ("전체"), fetched
        /// again page by page.
        /// </summary>
        private async void OnExcelExport(object? obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                    return;
                // An empty grid stops both modes, including the full export, which would otherwise
                // fetch by the last query.
                if (SuyonggaTotalInfoListVM.Items.Count == 0)
                {
                    ToastAsync("조회된 이력정보가 없습니다.");
                    return;
                }
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");                
                // This is reset before the dialog, so a cancelled export still clears the previous
                // rows.
                this.dics = new List<Dictionary<string, string>>();
                // In this dialog, OK means the current rows, Apply means all rows, and any other
                // result, including the third button, exports nothing.
                var result = DialogManager.ConfirmAlt(this.Overlay, NorveVio.Localization.Res.app_ExcelExportTypeQuestion, null, false, false, false, new List<string> { "현재", "전체", "취소" });
                if (result == DialogReturnType.OK) //현재.
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("원격단말기자산관리_현재", false);
                    if(string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        #region 어댑터 변환
                        await Task.Run(() =>
                        {
                            // Only the rows the grid currently holds are exported here: the loaded
                            // page after the local filter.
                            foreach (var row in SuyonggaTotalInfoListVM.Items.Select(c => c.Payload))
                            {
                                Dictionary<string, string> dic = new();
                                // The fixed columns come first, then one entry for each column
                                // checked in the column selector, in selector order.
                                ExcelConvertManager.FixColumnAdd(MenuType.원격단말기자산관리, dic, row, null, false);
                                if (ColumnSelectorVM != null)
                                    dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>{ return ExcelConvertManager.CheckColumnByDic(i.Payload, row, MenuType.원격단말기자산관리).FirstOrDefault(); }));
                                dics.Add(dic);
                            }
                        });
                        #endregion
                        var dt = UtilExcel.ConvertToDataTable(this.dics!);
                        UtilExcel.PagingExcelExport(filepath, "원격단말기자산관리", null, dt, true, false);//MaxRow = 1,048,576
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }, string.Empty, true);
                }
                else if (result == DialogReturnType.APPLY) //전체.
                {
                    string filepath = UtilExcel.OpenExcelSaveDialog("원격단말기자산관리_전체", false);
                    if(string.IsNullOrEmpty(filepath))
                    {
                        return;
                    }                    
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin + "");
                        // The page count is the total rounded up to whole 500-row pages. 1,234
                        // rows give 3 pages, and a total of 0 gives no pages, which yields an
                        // empty file.
                        var totalpage = (int)Math.Ceiling((double)SuyonggaTotalInfoListVM.TotalItemsCount / 500);
                        foreach (var p in Enumerable.Range(1, totalpage))
                        {
                            var pqry = new PaginationQueryItemViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel>(PageMoveType.DesignatedPage, 0, p, 500, this.LastPageQueryParam.Payload)
                            {
                                AsAsync = true
                            };                            
                            progress?.Report($"엑셀 출력자료 조회중 {p}/{totalpage}");
                            var qryresult = await MainVM.DataQueryRemoteUnitAssetManagement(pqry, false);
                            // A page whose query fails stops the export with an alert, and no file
                            // is written.
                            if (qryresult.QueryResult.IsSuccess)
                            {
                                var result = qryresult.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})");
                                #region 어댑터 변환
                                if (!result.IsNullOrEmpty())
                                {
                                    await Task.Run(() =>
                                    {
                                        foreach (var row in result)
                                        {
                                            Dictionary<string, string> dic = new();
                                            ExcelConvertManager.FixColumnAdd(MenuType.원격단말기자산관리, dic, row);
                                            if (ColumnSelectorVM != null)
                                                dic.AddRange(ColumnSelectorVM.DataGridColumnFilterListVM.CheckedItems.Select(i =>{ return ExcelConvertManager.CheckColumnByDic(i.Payload, row).FirstOrDefault(); }));
                                            dics.Add(dic);
                                        }
                                    });
                                }
                                #endregion
                            }
                            else
                            {
                                var errLog = $"{qryresult.ErrorLog}\r\n- {qryresult.QueryResult.ResultCode}({Res.common_ErrorCode}: {qryresult.QueryResult.ResultErrorCodeDisplay})\r\n- {qryresult.QueryResult.Reason}";
                                LogUtil.AddLog(errLog);
                                BeginInvoke(() => { DialogManager.Alert(this.Overlay, $"엑셀 출력자료 조회 실패 {p}/{totalpage}\r\n{errLog}"); });
                                return;
                            }
                            // A short pause between page requests keeps the pages spaced out on
                            // the server.
                            await Task.Delay(100);
                        }
                        progress?.Report("엑셀파일로 저장중...");
                        await Task.Delay(10);                        
                        // Unlike the current-page path, this path writes every row to one sheet,
                        // using AllRowExcelExport.
                        await UtilExcel.AllRowExcelExport(await UtilExcel.ConvertToDataTableAsync(this.dics!), filepath, "원격단말기자산관리");
                    }, string.Empty, true);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region QueryCommand
        public bool CanQuery(object? obj)
        {
            return true;
        }
        /// <summary>
        /// This clears LogStr first, so only messages from this run are alerted.
        /// </summary>
        public async void OnQuery(object? obj)
        {
            try
            {
                if (!CanQuery(obj))
                    return;                
                LogUtil.AddLog($"조회:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");                
                this.LogStr = null;                
                IsBusy = true;
                if (QueryParameterVM == null)
                {
                    LogStr = "QueryFilterVM is NULL";                    
                }
                else
                {
                    await QueryAsync(QueryParameterVM);
                }
                // QueryAsync alerts and clears LogStr itself, so this branch only sees the message
                // set when QueryParameterVM is null.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(this.Overlay, LogStr);
                }
                IsBusy = false;                
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
        }
        #endregion

        #region SelectColumnCommand
        private bool CanSelectColumn(object? obj)
        {
            return true;
        }
        private void OnSelectColumn(object obj)
        {
            try
            {
                if (!CanSelectColumn(obj))
                    return;
                LogUtil.AddLog($"{Res.common_SelectColumn}: obj={obj}");                
                LogUtil.AddLog($"ColumnSelectorVisible={ColumnSelectorVisible}");                
                // This only toggles the selector's visibility. The selected columns are applied
                // through the column list's checked event.
                ColumnSelectorVisible = !ColumnSelectorVisible;                
                var currSelColumns = ColumnSelectorVM.DataGridColumnFilterListVM;                
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion               
        #region RemoteUnitRegistManagementCommand
        private bool CanRemoteUnitRegistManagement(object? obj)
        {
            return true;
        }
        private async void OnRemoteUnitRegistManagement(object? obj)
        {
            try
            {
                if (!CanRemoteUnitRegistManagement(obj))
                    return;                
                LogUtil.AddLog($"원격단말기 등록관리: obj={obj}");                                
                await this.Overlay.RequestMenu(MenuType.원격단말기등록관리, null, true);                
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion
        #region UnableCheckRmunitSendStatusCommand
        private bool CanUnableCheckRmunitSendStatusCommand(object? obj)
        {
            return true;
        }
        private async void OnUnableCheckRmunitSendStatusCommand(object? obj)
        {
            try
            {
                if (!CanUnableCheckRmunitSendStatusCommand(obj))
                    return;                
                LogUtil.AddLog($"확인불가 원격단말기 수신현황: obj={obj}");                                
                await this.Overlay.RequestMenu(MenuType.관리필요단말기현황, null, true);               
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region FastFilterCommand
        private bool CanFastFilterDeviceTypeError(object? obj)
        {
            return true;
        }
        /// <summary>
        /// The quick filter takes a bool parameter. True keeps only the 운영기기 status and checks
        /// every unmarked meter type. False or a non-bool parameter unchecks all statuses and all
        /// unmarked meter types.
        /// </summary>
        private void OnFastFilterDeviceTypeError(object? obj)
        {
            try
            {
                if (!CanFastFilterDeviceTypeError(obj))
                    return;                
                LogUtil.AddLog($"원격검침 운영불가(계량기형식이상): obj={obj}");
                // Neither flag computed below is read afterwards.
                if (QueryParameterVM.ToggleFilterVM is not null)
                {
                    var statusCheckedflg = QueryParameterVM.ToggleFilterVM.AssetStatusList.Any(c => (c.Payload as ItemStatusInfo)!.ItemId == (int)AssetStatus.운영기기);
                    var meterTypeCheckedflg = QueryParameterVM.ToggleFilterVM.MeterTypeList.Any(c => c.Payload.IsMarking == false);
                    if (!QueryParameterVM.ToggleFilterVM.AssetStatusList.IsNullOrEmpty())
                    {
                        if (obj is bool && (bool)obj)
                        {
                            foreach (var item in QueryParameterVM.ToggleFilterVM.AssetStatusList)
                            {
                                if ((item.Payload as ItemStatusInfo)!.ItemId == (int)AssetStatus.운영기기)
                                {
                                    item.Payload.IsChecked = true;
                                }
                                else
                                {
                                    item.Payload.IsChecked = false;
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in QueryParameterVM.ToggleFilterVM.AssetStatusList)
                            {
                                item.Payload.IsChecked = false;                                
                            }
                        }
                        // The same items are assigned back in a new list instance, so the property
                        // receives a different reference after the in-place check changes.
                        QueryParameterVM.ToggleFilterVM.AssetStatusList = QueryParameterVM.ToggleFilterVM.AssetStatusList.ToList();
                    }
                    if (QueryParameterVM.ToggleFilterVM.MeterTypeList != null && !QueryParameterVM.ToggleFilterVM.MeterTypeList.IsNullOrEmpty())
                    {
                        if (obj is bool && (bool)obj)
                        {
                            foreach (var item in QueryParameterVM.ToggleFilterVM.MeterTypeList)
                            {
                                // Meter types with IsMarking set are never touched by this filter.
                                // Their check state is kept as it was.
                                if (item.Payload.IsMarking == false)
                                {
                                    item.Payload.IsChecked = !item.Payload.IsMarking;
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in QueryParameterVM.ToggleFilterVM.MeterTypeList)
                            {
                                if (item.Payload.IsMarking == false)
                                {
                                    item.Payload.IsChecked = item.Payload.IsMarking;
                                }
                            }
                        }
                        QueryParameterVM.ToggleFilterVM.MeterTypeList = QueryParameterVM.ToggleFilterVM.MeterTypeList.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private bool CanFastFilterJojungCodeError(object? obj)
        {
            return true;
        }
        /// <summary>
        /// True keeps only 운영기기 and checks exactly the marked adjustment codes. False unchecks all
        /// statuses but only the marked adjustment codes, leaving unmarked ones as they were.
        /// </summary>
        private void OnFastFilterJojungCodeError(object? obj)
        {
            try
            {
                if (!CanFastFilterJojungCodeError(obj))
                    return;                
                LogUtil.AddLog($"빠른필터 용도없음 설치취소(조정코드이상): obj={obj}");
                if (QueryParameterVM.ToggleFilterVM is not null)
                {
                    if (QueryParameterVM.ToggleFilterVM.AssetStatusList != null)
                    {
                        foreach (var item in QueryParameterVM.ToggleFilterVM.AssetStatusList)
                        {
                            if (obj is bool && (bool)obj)
                            {
                                if ((item.Payload as ItemStatusInfo)!.ItemId == (int)AssetStatus.운영기기)
                                {
                                    item.Payload.IsChecked = true;
                                }
                                else
                                {
                                    item.Payload.IsChecked = false;
                                }
                            }
                            else
                            {
                                item.Payload.IsChecked = false;
                            }
                        }
                        QueryParameterVM.ToggleFilterVM.AssetStatusList = QueryParameterVM.ToggleFilterVM.AssetStatusList.ToList();
                    }
                    if (!QueryParameterVM.ToggleFilterVM.JoJungCodeList.IsNullOrEmpty())
                    {
                        if (obj is bool && (bool)obj)
                        {
                            foreach (var item in QueryParameterVM.ToggleFilterVM.JoJungCodeList)
                            {
                                if (item.Payload.IsMarking == true)
                                {
                                    item.Payload.IsChecked = item.Payload.IsMarking;
                                }
                                else
                                {
                                    item.Payload.IsChecked = false;
                                }
                            }
                        }
                        else
                        {
                            foreach (var item in QueryParameterVM.ToggleFilterVM.JoJungCodeList)
                            {
                                if (item.Payload.IsMarking == true)
                                {
                                    item.Payload.IsChecked = !item.Payload.IsMarking;
                                }
                            }
                        }
                        QueryParameterVM.ToggleFilterVM.JoJungCodeList = QueryParameterVM.ToggleFilterVM.JoJungCodeList.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private bool CanFastFilterUnnecessaryTaxRmUnit(object? obj)
        {
            return true;
        }
        /// <summary>
        /// True keeps only the 설치취소, 자산등록취소 and 폐기처리 statuses. False unchecks every status.
        /// </summary>
        private void OnFastFilterUnnecessaryTaxRmUnit(object? obj)
        {
            try
            {
                if (!CanFastFilterUnnecessaryTaxRmUnit(obj))
                    return;                
                LogUtil.AddLog($"빠른필터 용도없음 설치취소(회수): obj={obj}");
                if (QueryParameterVM.ToggleFilterVM is not null && QueryParameterVM.ToggleFilterVM.AssetStatusList != null)
                {
                    foreach (var item in QueryParameterVM.ToggleFilterVM.AssetStatusList)
                    {
                        // This cast assumes a bool parameter. Null or any other type throws, and
                        // the catch below only logs, so the filter stays unchanged.
                        if ((bool)obj!)
                        {
                            if ((item.Payload as ItemStatusInfo)!.ItemId == (int)AssetStatus.취소기기 ||
                                (item.Payload as ItemStatusInfo)!.ItemId == (int)AssetStatus.해지기기 ||
                                (item.Payload as ItemStatusInfo)!.ItemId == (int)AssetStatus.폐기기기_불용)
                            {
                                item.Payload.IsChecked = true;
                            }
                            else
                            {
                                item.Payload.IsChecked = false;
                            }
                        }
                        else
                        {
                            item.Payload.IsChecked = false;
                        }
                    }
                    QueryParameterVM.ToggleFilterVM.AssetStatusList = QueryParameterVM.ToggleFilterVM.AssetStatusList.ToList();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private bool CanFastFilterClosure(object? obj)
        {
            return true;
        }
        /// <summary>
        /// This touches only the adjustment-code list, with the same marked-code rule as
        /// OnFastFilterJojungCodeError. The asset statuses are left as they are.
        /// </summary>
        private void OnFastFilterClosure(object? obj)
        {
            try
            {
                if (!CanFastFilterClosure(obj))
                    return;                
                LogUtil.AddLog($"빠른필터 폐전류: obj={obj}");
                if (QueryParameterVM.ToggleFilterVM is not null && !QueryParameterVM.ToggleFilterVM.JoJungCodeList.IsNullOrEmpty())
                {
                    if (obj is bool && (bool)obj)
                    {
                        foreach (var item in QueryParameterVM.ToggleFilterVM.JoJungCodeList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = item.Payload.IsMarking;
                            }
                            else
                            {
                                item.Payload.IsChecked = false;
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in QueryParameterVM.ToggleFilterVM.JoJungCodeList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = !item.Payload.IsMarking;
                            }
                        }
                    }
                    QueryParameterVM.ToggleFilterVM.JoJungCodeList = QueryParameterVM.ToggleFilterVM.JoJungCodeList.ToList();
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private bool CanFastFilterNotSmart(object? obj)
        {
            return true;
        }
        /// <summary>
        /// This touches only the meter-type list, with the same unmarked-type rule as
        /// OnFastFilterDeviceTypeError. The asset statuses are left as they are.
        /// </summary>
        private void OnFastFilterNotSmart(object? obj)
        {
            try
            {
                if (!CanFastFilterNotSmart(obj))
                    return;                
                LogUtil.AddLog($"빠른필터 스마트류 외: obj={obj}");
                if (QueryParameterVM.ToggleFilterVM is not null && !QueryParameterVM.ToggleFilterVM.MeterTypeList.IsNullOrEmpty())
                {
                    if (obj is bool && (bool)obj)
                    {
                        foreach (var item in QueryParameterVM.ToggleFilterVM.MeterTypeList)
                        {
                            if (item.Payload.IsMarking == false)
                            {
                                item.Payload.IsChecked = !item.Payload.IsMarking;
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in QueryParameterVM.ToggleFilterVM.MeterTypeList)
                        {
                            if (item.Payload.IsMarking == false)
                            {
                                item.Payload.IsChecked = item.Payload.IsMarking;
                            }
                        }
                    }
                    QueryParameterVM.ToggleFilterVM.MeterTypeList = QueryParameterVM.ToggleFilterVM.MeterTypeList.ToList();
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region DefectExpirationDateChangeCommand
        /// <summary>
        /// This and the matching Can* methods below enable their command only for a non-empty list
        /// of rows passed as the parameter.
        /// </summary>
        private bool CanDefectExpirationDateChange(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        private async void OnDefectExpirationDateChange(object? obj)
        {
            try
            {
                if (!CanDefectExpirationDateChange(obj))
                    return;                
                LogUtil.AddLog($"하자만료일변경: obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    int totalCount = suyonggaList.Count();
                    // Rows without a terminal key cannot be changed and are dropped before any
                    // date check.
                    var validRmuInfoItems = suyonggaList.Where(i => i.RemoteUnitInfo != null && !string.IsNullOrWhiteSpace(i.RemoteUnitInfo!.RemoteUnitKey));
                    if (!validRmuInfoItems.Any())
                    {
                        Overlay.ToastAsync("유효한 대상 단말기 정보가 없습니다!");
                        return;
                    }
                    // A date at or before the Unix epoch counts as having no applied expiry date,
                    // and that row is excluded. Each remaining row is paired with the single
                    // target date from DefectExpirationDate.
                    var validitems = validRmuInfoItems.Where(i => i.RemoteUnitInfo!.DefectExpirationDateByApply > DateTime.UnixEpoch).
                                       Select(i=> new DefectExpirationDateChangeItem(i.RemoteUnitInfo!.RemoteUnitKey, i.RemoteUnitInfo!.DefectExpirationDateByApply, DefectExpirationDate, 0));
                    if (!validitems.Any())
                    {
                        Overlay.ToastAsync("유효한 단말기 하자만료일(적용) 정보가 없습니다! \r\n단말기 하자만료일이 유효한 항목만 선택하세요!");
                        return;
                    }
                    var validItemCount = validitems.Count();
                    var tmpMsg = $"선택하신 항목 {totalCount:N0}건 중, 유효 항목 {validItemCount:N0}건에 대한 하자 만료일 변경 작업을 수행합니다";
                    // A warning-level toast signals that some selected rows were dropped. For
                    // example, 10 selected with 7 valid gives "10건 중 7건" at warning level.
                    var msgType = (totalCount == validItemCount) ? NotiLevel.NORMAL : NotiLevel.IMPORTANT;
                    Overlay.ToastAsync(tmpMsg, msgType);                    
                    await this.Overlay.RequestMenu(MenuType.하자만료일변경_단말기, null, false, null, MenuType.NONE, validitems.ToList());                    
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }            
            catch (Exception ex)
            {
                string tmpStr = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(tmpStr);
                Overlay.ToastAsync(tmpStr, NotiLevel.IMPORTANT);
            }
        }
        #endregion

        #region MeterHistoryByDayPerSuyongga
        private bool CanMeterHistoryByDayPerSuyongga(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// This opens daily reading history for exactly one checked row. The row must be an
        /// operating unit with a registered customer key.
        /// </summary>
        private async void OnMeterHistoryByDayPerSuyongga(object? obj)
        {
            try
            {
                if (!CanMeterHistoryByDayPerSuyongga(obj))
                    return;                
                LogUtil.AddLog($" 일단위 수용가 검침이력: obj={obj}");
                // The checked rows of the grid are used here, not the command parameter that
                // enabled the command.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty()) 
                {
                    ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                else
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1 )
                    {
                        ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var suyonggaTotalInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();

                    // This assumes RemoteUnitInfo is present on the checked row. Without it the
                    // check throws, and the exception is only logged.
                    if (suyonggaTotalInfo.RemoteUnitInfo.AssetStatus != AssetStatus.운영기기)
                    {
                        ToastAsync("운영기기가 아닙니다.");
                        return;
                    }

                    if (suyonggaTotalInfo.SuyonggaInfo == null ||
                        string.IsNullOrWhiteSpace(suyonggaTotalInfo.SuyonggaInfo!.SuyPkMain))
                    {
                        ToastAsync("등록된 수용가정보가 없습니다.");
                    }
                    else
                    {
                        var vm = new OverallBySuyonggaQueryParameterDtoViewModel()
                        {
                            SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems.Where(c => c.SuyonggaInfo is not null),
                            SelectedSuyonggaInfo = suyonggaTotalInfo
                        };
                        var orgQryParam = this.QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                        // The history window opens on the last 7 days, up to the end of today. The
                        // constructor arguments bound the year and month pickers.
                        vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
                        {
                            StartDate = DateTime.Today.AddDays(-7),
                            EndDate = DateTime.Today.EndOfDay()
                        };
                        await this.Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, vm);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region CommManagementCommand
        private bool CanCommManagement(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// The communication and asset popups are mutually exclusive. Opening one closes the other,
        /// and a second press toggles this one shut.
        /// </summary>
        private async void OnCommManagement(object? obj)
        {
            try
            {
                if (!CanCommManagement(obj))
                    return;
                LogUtil.AddLog($"통신관리 - 팝업: obj={obj}");
                ShowAssetManagementPopUp = false;                
                if(obj is IEnumerable<SuyonggaTotalInfoDtoViewModel>)
                {                    
                    if(SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        ShowCommManagementPopUp = false;
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    ShowCommManagementPopUp = !ShowCommManagementPopUp;                    
                }
                else
                {
                    ShowCommManagementPopUp = false;
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion

        #region OriginalCommunicationVerificationUtilCommand
        private bool CanOriginalCommunicationVerificationUtil(object? obj)
        {
            return true;
        }
        private async void OnOriginalCommunicationVerificationUtil(object? obj)
        {
            try
            {
                if (!CanOriginalCommunicationVerificationUtil(obj))
                    return;                
                LogUtil.AddLog($"통신원본 검증유틸: obj={obj}");                                
                await this.Overlay.RequestMenu(MenuType.통신원본검증유틸, null, false);                
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                // The popup closes whether or not the menu request succeeded.
                ShowCommManagementPopUp = false;
            }
        }
        #endregion
        #region OriginalCommunicationAnalysisCommand
        private bool CanOriginalCommunicationAnalysis(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// This needs exactly one checked row that has customer info. The popup is closed on every
        /// exit except the two selection-count toasts.
        /// </summary>
        private async void OnOriginalCommunicationAnalysis(object? obj)
        {
            try
            {
                if (!CanOriginalCommunicationAnalysis(obj))
                    return;                
                LogUtil.AddLog($"통신원본 분석: obj={obj}");
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                    return;
                }
                else
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var suyonggaTotalInfo = SuyonggaTotalInfoListVM.CheckedRawItems.First();
                    if (suyonggaTotalInfo.SuyonggaInfo == null)
                    {
                        Overlay.ToastAsync("수용가 정보가 없습니다.");
                        ShowCommManagementPopUp = false;
                        return;
                    }
                    await this.Overlay.RequestMenu(MenuType.통신원본분석, null, false, null, MenuType.NONE, suyonggaTotalInfo);
                    ShowCommManagementPopUp = false;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                ShowCommManagementPopUp = false;
            }            
        }
        #endregion

        #region CommunicationTestCommand
        private bool CanCommunicationTest(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// This needs exactly one checked row. No customer or terminal check is made here before
        /// the test screen opens.
        /// </summary>
        private async void OnCommunicationTest(object? obj)
        {
            try
            {
                if (!CanCommunicationTest(obj))
                    return;                
                LogUtil.AddLog($"통신시험: obj={obj}");
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                else
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var suyonggaTotalInfo = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();                    
                    await this.Overlay.RequestMenu(MenuType.통신시험, null, false, null, MenuType.NONE, suyonggaTotalInfo);
                    ShowCommManagementPopUp = false;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                ShowCommManagementPopUp = false;
            }
        }
        #endregion

        #region RemoteUnitInfoChangeHistoryCommand
        private bool CanRemoteUnitInfoChangeHistory(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        private async void OnRemoteUnitInfoChangeHistory(object? obj)
        {
            try
            {
                if (!CanRemoteUnitInfoChangeHistory(obj))
                    return;                
                LogUtil.AddLog($"단말기 변동이력: obj={obj}");
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                {
                    ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                    return;
                }
                else
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1)
                    {
                        ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }
                    var targetSuyongga = SuyonggaTotalInfoListVM.CheckedRawItems.FirstOrDefault();                    
                    // The change history is keyed by the terminal, so a row without a terminal key
                    // is refused.
                    if (targetSuyongga.RemoteUnitInfo == null || string.IsNullOrWhiteSpace(targetSuyongga.RemoteUnitInfo!.RemoteUnitKey))
                    {
                        Overlay.ToastAsync("설치된 단말기 정보가 없습니다");
                    }
                    else
                    {
                        var vm = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel() { SuyonggaTotalInfo = targetSuyongga! };
                        await this.Overlay.RequestMenu(MenuType.원격단말기_변동이력, null, false, null, MenuType.NONE, vm);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion       

        #region AssetManagementCommand
        private bool CanAssetManagement(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// This follows the same toggle and mutual-exclusion rule as OnCommManagement, with the two
        /// popups swapped.
        /// </summary>
        private async void OnAssetManagement(object? obj)
        {
            try
            {
                if (!CanAssetManagement(obj))
                    return;
                LogUtil.AddLog($"자산관리 - 팝업: obj={obj}");
                ShowCommManagementPopUp = false;
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel>)
                {
                    if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty())
                    {
                        ShowAssetManagementPopUp = false;
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    ShowAssetManagementPopUp = !ShowAssetManagementPopUp;
                }
                else
                {
                    ShowAssetManagementPopUp = false;
                    Overlay?.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion       

        #region RemoteUnitAssetRegisterCancelCommand
        private bool CanRemoteUnitAssetRegisterCancel(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// The parameter list, not the grid's checked rows, is handed to the confirm screen. The
        /// result is only logged here.
        /// </summary>
        private async void OnRemoteUnitAssetRegisterCancel(object? obj)
        {
            try
            {
                if (!CanRemoteUnitAssetRegisterCancel(obj))
                    return;                
                LogUtil.AddLog($"자산취소: obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {                    
                    ShowAssetManagementPopUp = false;
                    var vmDropReason = new RemoteUnitAssetRegisterCancelTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };                    
                    // The confirm model is passed in and read back after the await, so its IsOk
                    // reflects the user's choice on that screen.
                    await this.Overlay.RequestMenu(MenuType.자산취소_등록취소_대상재확인, vmDropReason, true, null, MenuType.NONE, suyonggaList);                                       
                    if (vmDropReason != null)
                    {
                        if (vmDropReason.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vmDropReason.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vmDropReason.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }                
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                ShowAssetManagementPopUp = false;
            }
        }
        #endregion       

        #region RemoteUnitDumpAsNotAvailableCommand
        private bool CanRemoteUnitDumpAsNotAvailable(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        private async void OnRemoteUnitDumpAsNotAvailable(object? obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsNotAvailable(obj))
                    return;                
                LogUtil.AddLog($"폐기처리(불용): obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {                    
                    ShowAssetManagementPopUp = false;
                    // This uses the same button text as registration cancel.
                    var vmDropReason = new RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };
                    await this.Overlay.RequestMenu(MenuType.폐기처리_불용_대상재확인, vmDropReason, true, null, MenuType.NONE, suyonggaList);
                    if (vmDropReason != null)
                    {
                        if (vmDropReason.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vmDropReason.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vmDropReason.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                ShowAssetManagementPopUp = false;
            }
        }
        #endregion

        #region RemoteUnitDumpAsLostCommand
        private bool CanRemoteUnitDumpAsLost(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        private async void OnRemoteUnitDumpAsLost(object? obj)
        {
            try
            {
                if (!CanRemoteUnitDumpAsLost(obj))
                    return;                
                LogUtil.AddLog($"폐기처리(분실): obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {                    
                    ShowAssetManagementPopUp = false;
                    var vmDropReason = new RemoteUnitDumpAsLostTargetConfirmViewModel(this) { OkContents = Res.common_CancelRegistered + "(" + Res.common_Delete + ")" };
                    await this.Overlay.RequestMenu(MenuType.폐기처리_분실_대상재확인, vmDropReason, true, null, MenuType.NONE, suyonggaList);
                    if (vmDropReason != null)
                    {
                        if (vmDropReason.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vmDropReason.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vmDropReason.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                ShowAssetManagementPopUp = false;
            }
        }
        #endregion

        #region RemoteUnitInstallCancelRetrieveCommand
        private bool CanRemoteUnitInstallCancelRetrieve(object? obj)
        {
            IEnumerable<SuyonggaTotalInfoDtoViewModel>? suyonggaTotalInfoList = obj as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
            if (suyonggaTotalInfoList is not null && !suyonggaTotalInfoList.IsNullOrEmpty())
            {
                return true;
            }
            else
                return false;
        }
        private async void OnRemoteUnitInstallCancelRetrieve(object? obj)
        {
            try
            {
                if (!CanRemoteUnitInstallCancelRetrieve(obj))
                    return;                
                LogUtil.AddLog($"설치취소(회수): obj={obj}");
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {                    
                    ShowAssetManagementPopUp = false;
                    // Install cancel uses its own confirm model, with button text for cancel plus
                    // retrieve.
                    var vmDropReason = new RemoteUnitInstallCancelTargetConfirmViewModel(this) { OkContents = Res.common_CancelInstall + "(" + Res.common_Retrieve + ")" };
                    await this.Overlay.RequestMenu(MenuType.설치취소_회수_대상재확인, vmDropReason, true, null, MenuType.NONE, suyonggaList);
                    if (vmDropReason != null)
                    {
                        if (vmDropReason.IsOk)
                        {
                            LogUtil.AddLog($"ExportTargetSuyonggaList={vmDropReason.ExportTargetSuyonggaList.Count()}");
                        }
                        else
                        {
                            LogUtil.AddLog($"SelectedRestult={vmDropReason.SelectedRestult}");
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                ShowAssetManagementPopUp = false;
            }
        }
        #endregion
        #endregion

        #region IOverlaid\Life Cycle
        public override bool CanManualView(object? obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);
            // This is not awaited, so a failure in the menu request is not observed here.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        /// <summary>
        /// Runs a fresh query from page 1 with 100 rows per page. It records the page parameter
        /// that later paging and the full export reuse.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                if (loadParam is RemoteUnitAssetManagementQueryParameterDtoViewModel queryParameterVM)
                {
                    await this.Overlay.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}");
                        // These locals are read but never used.
                        if (SuyonggaTotalInfoListVM != null)
                        {                            
                            var currPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
                            var toatalPages = SuyonggaTotalInfoListVM.TotalPagesCount;
                            var queryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                        }
                        var tmpPqry = new PaginationQueryItemViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel>(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false
                        };
                        LastPageQueryParam = tmpPqry;


                        // The page query runs on a pool thread. Its results come back through the
                        // list model's events, such as ItemsLoaded and RunCompleted.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{FensaTia.Localization.Res.common_End}");
                    }, FensaTia.Localization.Res.common_OnQuery, true);
                }
                else
                {
                    var tmpMsg = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = tmpMsg;
                    }
                    else
                    {
                        // Messages pile up in LogStr, separated by a dashed line, until they are
                        // shown. The finally block clears them after each call.
                        LogStr += "\r\n---------------\r\n" + tmpMsg;
                    }
                }
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(this.Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);           
        }
        /// <summary>
        /// A preset parameter from another screen decides how the filters are seeded before the
        /// query. Without one, the current filters are queried.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            if (loadParam is RemoteUnitAssetManagementQueryParameterDtoViewModel vm)
            {
                if(vm.FilterStatusInfo is not null)
                {
                   // A single pre-checked entry replaces the whole list chosen by the category:
                   // manufacturer, communication type or protocol. Any other category changes no
                   // list but still queries.
                   var statusList = new List<SelectableItemViewModel<FilterStatusInfo>>();
                   statusList.Add(new SelectableItemViewModel<FilterStatusInfo>(vm.FilterStatusInfo!.ItemName, true, vm.FilterStatusInfo,true));
                    if (vm.ManagementCategoryFillterType == ManagementCategoryFillter.ByCompany)
                    {
                        this.QueryParameterVM.ToggleFilterVM.CompanyList = statusList;
                    }
                    else if (vm.ManagementCategoryFillterType == ManagementCategoryFillter.ByCommunicationType)
                    {
                        this.QueryParameterVM.ToggleFilterVM.CommTypeList = statusList;
                    }
                    else if (vm.ManagementCategoryFillterType == ManagementCategoryFillter.ByProtocol)
                    {
                        this.QueryParameterVM.ToggleFilterVM.ProtocolList = statusList;
                    }
                    await QueryAsync(QueryParameterVM);
                    
                }
                else if(vm.FilterSidePanel is not null)
                {
                    #region 통신형태(ISP코드이용)
                    if(vm.FilterSidePanel.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.업체_통신타입)
                    {
                        var ispList = new List<SelectableItemViewModel<FilterStatusInfo>>();
                        // Every checked ISP node under every company becomes one
                        // communication-type filter entry.
                        foreach (var ispNode in from company in vm.FilterSidePanel.TargetFilterVM.CustomerByCommTypeNode.ChildrenNodeItems.OfType<TreeViewItemByCompanyInfoViewModel>()
                                                from isp in company.ChildrenNodeItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>().Where(i => i.IsChecked)
                                                select isp)
                        {
                            var matchinfo = new FilterStatusInfo
                            {
                                ItemName = $"{ispNode.Payload.IspCommType}",
                                ItemId = (int)ispNode.Payload.IspCommType,
                                IsChecked = true,
                            };
                            // ISP types are deduplicated by id, because the same type can be
                            // checked under several companies.
                            if (!ispList.Where(c => c.Payload.ItemId == matchinfo.ItemId).Any())
                            {
                                ispList.Add(new SelectableItemViewModel<FilterStatusInfo>(matchinfo.ItemName, true, matchinfo, true));
                            }
                        }
                        QueryParameterVM.ToggleFilterVM.CommTypeList = ispList;
                    }
                    #endregion
                    #region 담당사
                    if (vm.FilterSidePanel.TargetFilterVM.SelectedTargetFilterType == TargetFilterType.사업_단말기업체)
                    {                      
                        foreach (var row in vm.FilterSidePanel.TargetFilterVM.CustomerByCompanyNode.ChildrenNodeItems)
                        {
                            if (row.ChildrenNodeItems.Any(c => c.IsChecked))
                            {
                                // A project with checked children is marked selected. It becomes
                                // the current target only while the current target is the dummy
                                // entry, so the first matching project wins.
                                if (QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem is QueryFilterByRemoteUnitAssetManagementDtoViewModel prjRmUnit)
                                {
                                    //트리에서 선택(IsChecked)되어진 내역을 QureyParam에 할당한다.
                                    var prj = prjRmUnit.TargetProjectList.Where(c => !c.IsDummy).FirstOrDefault(
                                        c => c.Payload.ProjectId == (row as TreeViewItemByProjectInfoViewModel)?.Payload.ProjectId);
                                    if (prj != null)
                                    {
                                        prj.IsSelected = true;
                                        if(prjRmUnit.SelectedTargetProject.IsDummy==true)
                                        {
                                            prjRmUnit.SelectedTargetProject = prj;
                                        }
                                    }                                    
                                }
                            }
                        }                        
                    }
                    #endregion
                    await QueryAsync(QueryParameterVM);                    
                }
                else
                {
                    // The preset parameter itself is queried, not QueryParameterVM.
                    // LastPageQueryParam still points at QueryParameterVM.
                    await QueryAsync(vm);
                }
            }
            else
            {
                await QueryAsync(QueryParameterVM);
            }
        }
        public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The argument is ignored. The reload always uses the stored LoadParam.
            await base.ReLoadAsync(this.LoadParam, caller);          
        }
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
            // Any non-null reload message of this type triggers a requery. The target menu carried
            // by the message is not checked here.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (_, message) =>
            {
                LogUtil.AddLog($"recipient={_} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");               
                if (message != null)
                {                    
                    await QueryAsync(QueryParameterVM);
                }
            });
        }
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }
        /// <summary>
        /// The removals must match the AddHandler calls in the constructor one for one, including
        /// each event name string.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "SelectedCellCollectionChanged", SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "CellDoubleClick", CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "BookMarkStatusChanged", BookMarkStatusChanged);
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ViewModel for Filtering Datagird
        /// </summary>
        /// <returns></returns>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            // This builds the column selector list from the app-wide column settings for the
            // target. Checking columns writes the choice back into those shared settings.
            try
            {
                // This instance is replaced on the next statement. Only the second one is
                // returned.
                ItemsControlViewModel<object, DataColumnItem> listVM =  new ItemsControlViewModel<object, DataColumnItem>(null);

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (DataColumnItem item) => { return item.ColumnName; },
                    GetItemCategoryDelegate = (DataColumnItem item) => { return item.ColumnGroup; },
                };

                listVM.Filter = (obj) =>
                {
                    if (obj is DataColumnItem item)
                    {
                        string? tmpsrchKwd = listVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(tmpsrchKwd))
                            return true;
                        else
                        {
                            tmpsrchKwd = tmpsrchKwd.ToLower();
                            var tmpColumnName = item.ColumnName.ToLower();
                            var tmpColumnCategory = item.ColumnGroup.ToLower();
                            // The search matches column names only. The group is lowercased but
                            // not compared.
                            return tmpColumnName.Contains(tmpsrchKwd);
                        }
                    }
                    else
                        return true;
                };
                listVM.InitiaizeVM();
                listVM.ItemCheckedChanged += (object? sender, ItemsControlViewModel<object, DataColumnItem>.ItemSelectionChangedEventArgs e) =>
                {
                    CheckedDataGridColumnTypeList = listVM?.CheckedItems?.Select(i => i.Payload).Select(i => i.ColumnType).ToList();

                    // Fixed columns always stay selected in the shared settings, whatever is
                    // checked. Every other column follows its check state.
                    foreach(var filteritem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget])
                    {
                        // This throws if CheckedItems was null, because the Contains call has no
                        // null guard.
                        if(filteritem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(filteritem.ColumnType))
                        {
                            filteritem.IsSelected = true;
                        }
                        else
                        {
                            filteritem.IsSelected = false;
                        }
                    }

                    var selItemsCount = listVM.Items.Where(i => i.IsSelected).Count();
                    var notSelItemsCount = listVM.Items.Where(i => !i.IsSelected).Count();
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}");
                    listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint(false, ",");
                };
                // The indexer throws if the target has no entry. The catch then returns an empty
                // list model.
                var headerInfo = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];
                if (!headerInfo.IsNullOrEmpty())
                {
                    listVM.LoadData(headerInfo);
                    foreach (var item in listVM.Items)
                    {
                        foreach (var headerItem in headerInfo)
                        {
                            if (headerItem.ColumnType == item.Payload.ColumnType)
                            {
                                // The saved selection is copied to both the item and its payload,
                                // so the checkboxes start in the saved state.
                                item.Payload.IsSelected = item.IsSelected = headerItem.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY");
                }
                return listVM;
            }
            catch(Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }            
        }
        #endregion

        #region Event Handler
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
            RunResult model = e.RunResult;
            if (model.IsSuccess == false)
            {
                string? errLog = null;
                errLog = model.Reason;
                // This event can be raised off the UI thread, so the alert is marshalled through
                // BeginInvoke.
                BeginInvoke(() => { DialogManager.Alert(this.Overlay, errLog); });
            }
        }
        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
            if (SuyonggaTotalInfoListVM != null)
            {
                var loadedItemsCount = SuyonggaTotalInfoListVM.Items.Count();
                var asDataType = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                // Each page result carries the filter option lists as AttachedData. Those lists
                // replace the toggle filters, so the options follow the latest query.
                QueryParameterVM.ToggleFilterVM = (RemoteUnitAssetManagementDtoViewModel)SuyonggaTotalInfoListVM.AttachedData!;
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {loadedItemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var coll = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (coll != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {coll.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
            }
        }
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
            var selItem = e.Items.FirstOrDefault();
            if (selItem != null)
            {
                // Selecting a row with no customer info clears the selection and the side panel.
                if (selItem.Payload.SuyonggaInfo != null)
                {
                    SuyonggaTotalInfoListVM.PaginationInfo = $"{selItem.Payload.SuyonggaInfo.SuyonggaTitle}/{selItem.Payload.SuyonggaInfo.MeterManId}";
                    SelectedSuyongga = selItem.Payload;
                    SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
                }
                else
                {
                    SelectedSuyongga = null;
                }
                SubPanelVM.SuyonggaTotalInfo = SelectedSuyongga;
            }
        }
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}  / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");            
                // An event with no items clears the target list and closes both popups.
                if (e.Items.FirstOrDefault() != null)
                {                
                    // The full set of checked rows is taken each time, not just the rows in this
                    // event. ToList gives a new reference, so the count is refreshed.
                    SelectedTargetSuyonggaList = SuyonggaTotalInfoListVM.CheckedRawItems.ToList();                
                }
                else
                {
                    SelectedTargetSuyonggaList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                    ShowAssetManagementPopUp = false;
                    ShowCommManagementPopUp = false;
                }                       

            SuyonggaTotalInfoListVM.PaginationInfo = SuyonggaTotalInfoListVM.CheckedItems.Select(i => { return i.Payload.SuyonggaInfo?.SuyonggaTitle; }).AggregatedPrint(); 
        }
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");
        }
        /// <summary>
        /// Double-clicking a data cell opens daily reading history for that row, with the same
        /// checks as the history command. The date range is taken from the current query filter,
        /// not the last 7 days.
        /// </summary>
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<RemoteUnitAssetManagementQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}");

            var rowItem = e.RowItem;
            var cellItem = e.Cells!.FirstOrDefault();
            // This assumes at least one cell. An empty Cells collection throws here, and async
            // void lets the exception escape.
            var cellItemIsValid = cellItem.IsValid;
            var cellItemColumn = cellItem.Column;
            var cellItemRow = cellItem.Item;

            // Template columns are skipped, so cells that host their own controls do not open the
            // history.
            if (!(cellItemColumn is DataGridBindingTemplateColumn) && rowItem != null)
            {
                // This assumes RemoteUnitInfo is present on the row. There is no catch in this
                // handler.
                if (rowItem.RemoteUnitInfo.AssetStatus != AssetStatus.운영기기)
                {
                    ToastAsync("운영기기가 아닙니다.");
                    return;
                }

                if (rowItem.SuyonggaInfo == null ||
                    string.IsNullOrWhiteSpace(rowItem.SuyonggaInfo!.SuyPkMain))
                {
                    ToastAsync("등록된 수용가정보가 없습니다.");
                }
                else
                {
                    var vmParam = new OverallBySuyonggaQueryParameterDtoViewModel()
                    {
                        SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems.Where(c => c.SuyonggaInfo is not null),
                        SelectedSuyonggaInfo = rowItem
                    };
                    var qf = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    vmParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true)
                    {
                        StartDate = qf.StartDate,
                        EndDate = qf.EndDate
                    };
                    await this.Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, vmParam, "CellDoubleClick");
                }
            }
        }
        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
        }
        #endregion        
    }
}
