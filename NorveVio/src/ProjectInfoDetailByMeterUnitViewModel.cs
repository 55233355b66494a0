/*
 * Backs a dialog that shows one metering project's details together with its per-company supply
 * list. The constructor builds a blank project record stamped with the current user and wires up
 * the company list's search filter, logging and caption handlers. LoadAsync expects an integer
 * project code. It queries the main view model, then replaces ProjectInfo and fills the company
 * list. Any failure is gathered into LogStr and shown as one alert once the progress overlay ends.
 * A reload message aimed at the detail menu triggers ReLoadAsync, Dispose unregisters that
 * message, and the Excel command writes the loaded company rows to a file.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using ObvoTo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;


namespace NorveVio
{
    /// <summary>
    /// 사업정보상세 (계량기사업등록관리) - 사업정보 및 제조업체별 공급현황 조회를 위한 VM
    /// </summary>
    public class ProjectInfoDetailByMeterUnitViewModel : DialogViewModel
    {
        public ProjectInfoDetailByMeterUnitViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업정보상세 - 계량기사업등록관리 VM";
            // The parent must be a ViewModelMain: the as cast otherwise yields null, and reading
            // AppConfig on the next line throws.
            MainVM = parentViewModel as ViewModelMain;
            UserInfo = MainVM.AppConfig.UserInfo;

            if (ProjectInfo is null)
            {
                // Both the save and modify stamps get the same user and current time, so a record
                // that is never loaded still has filled audit fields.
                ProjectInfo = new ProjectInfoDtoViewModel(this) { SaveUserID = UserInfo.UserID, SaveTime = DateTime.Now, ModifyUserID = UserInfo.UserID, ModifyTime = DateTime.Now };
            }

            if (ProjectStatusDetailByCompanyListVM is null)
            {
                ProjectStatusDetailByCompanyListVM = new ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    IsPaginationEnabled = false,
                    GetItemDisplayNameDelegate = (item) => item.BuildCompanyName,
                    GetItemCategoryDelegate = (item) => $"{item.BuildCompanyId}",
                };
                // Search is a case-insensitive substring match on BuildCompanyName. For example,
                // the keyword "ABC" keeps a company named "xabcy". A blank or whitespace keyword
                // keeps every row, and items of any other type are always kept.
                ProjectStatusDetailByCompanyListVM.Filter = (obj) =>
                {
                    if (obj is ProjectCompanyInfoDtoViewModel msg)
                    {
                        var searchKey = ProjectStatusDetailByCompanyListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(searchKey))
                        {
                            return true;
                        }
                        else
                        {
                            searchKey = searchKey.ToLower();
                            return msg.BuildCompanyName.ToLower().Contains(searchKey);
                        }
                    }
                    else
                    {
                        return true;
                    }
                };
                ProjectStatusDetailByCompanyListVM.DataItemRemoved += (sender, e) =>
                {
                    LogUtil.AddLog($"DataItemRemoved / {ProjectStatusDetailByCompanyListVM.SelectionMode} / IsRemoved={e.IsRemoved} / RemovedItemsCount={e.RemovedItemsCount}");
                };
                // The list is initialized before loading. LoadAsync is started without awaiting,
                // so the constructor returns before that load finishes.
                ProjectStatusDetailByCompanyListVM.InitiaizeVM();
                ProjectStatusDetailByCompanyListVM.LoadAsync();

                ProjectStatusDetailByCompanyListVM.ItemCollectionChanged += (sender, e) =>
                {
                    var col = ProjectStatusDetailByCompanyListVM.ItemCollectionView;
                    if (col is not null)
                    {
                        LogUtil.AddLog($"ItemCollectionChanged / Total Count: {col.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}");
                    }
                };
                ProjectStatusDetailByCompanyListVM.ItemSelectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemSelectionChanged / {ProjectStatusDetailByCompanyListVM.SelectionMode} / {e.Items.Count()}");
                    var selectedItem = e.Items.FirstOrDefault();
                    if (selectedItem is not null)
                    {
                        // The caption shows "build/manufacturer" of the first selected row, such
                        // as "A/B". With nothing selected, the previous caption stays.
                        ProjectStatusDetailByCompanyListVM.PaginationInfo = selectedItem.Payload.BuildCompanyName + "/" + selectedItem.Payload.ManufacturerCompanyName;
                    }
                };
                ProjectStatusDetailByCompanyListVM.ItemCheckedChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()}");
                    // The caption is rebuilt from the build company names of every checked row
                    // each time the check state changes.
                    ProjectStatusDetailByCompanyListVM.PaginationInfo = ProjectStatusDetailByCompanyListVM.CheckedItems.Select(i => i.Payload.BuildCompanyName).AggregatedPrint();
                };
            }
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        private ProjectInfoDtoViewModel _projectInfo;
        public ProjectInfoDtoViewModel ProjectInfo
        {
            get { return _projectInfo; }
            set { SetProperty(ref _projectInfo, value); }
        }

        private ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel> _projectStatusDetailByCompanyListVM;
        public ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel> ProjectStatusDetailByCompanyListVM
        {
            get { return _projectStatusDetailByCompanyListVM; }
            set { SetProperty(ref _projectStatusDetailByCompanyListVM, value); }
        }

        #region [Commands]
        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// The command is created on first access and cached in the field, so later reads return
        /// the same instance.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private bool CanExcelExport(object obj)
        {
            return true;
        }
        /// <summary>
        /// Since this is async void, any exception is caught and logged here rather than reaching
        /// the caller.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            string filepath;
            try
            {
                if (CanExcelExport(obj) is false) return;
                LogUtil.AddLog($"엑셀 내보내기: obj={obj}");

                filepath = UtilExcel.OpenExcelSaveDialog("계량기사업정보관리");
                // A cancelled save dialog gives an empty path, and nothing is exported.
                if (string.IsNullOrEmpty(filepath))
                {
                    return;
                }
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    List<Dictionary<string, string>> dics = new();
                    // Rows are converted on a worker thread. Each payload becomes one dictionary
                    // whose columns FixColumnAdd fills using the detail-view menu layout, so the
                    // output has one row per list item.
                    await Task.Run(() =>
                    {
                        foreach (var item in ProjectStatusDetailByCompanyListVM.Items.Select(c => c.Payload))
                        {
                            var dic = new Dictionary<string, string>();
                            ExcelConvertManager.FixColumnAdd(MenuType.계량기사업등록관리_상세보기, dic, item);
                            dics.Add(dic);
                        }
                    });
                    // Table conversion and the file write run only after the worker task has
                    // finished filling dics.
                    var dataTable = UtilExcel.ConvertToDataTable(dics);
                    UtilExcel.PagingExcelExport(filepath, "계량기사업정보관리", null, dataTable);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 메뉴 Link (091.계량기운영사업및 092.계량기운영사업(사업명) 등록)
        private RelayCommand<object> _projectInfoModifyLinkCommand;
        public ICommand ProjectInfoModifyLinkCommand => _projectInfoModifyLinkCommand ?? (_projectInfoModifyLinkCommand = new RelayCommand<object>(OnProjectInfoModifyLink, CanProjectInfoModifyLink));
        private bool CanProjectInfoModifyLink(object obj)
        {
            return true;
        }
        private async void OnProjectInfoModifyLink(object obj)
        {
            try
            {
                if (CanProjectInfoModifyLink(obj) is false) return;
                LogUtil.AddLog($"신규사업정보등록 링크: obj={obj}");

                // Only an int parameter navigates; any other value is logged and then ignored. The
                // project code is passed along with the detail menu type to the registration menu
                // request.
                if (obj is int projectCode)
                {
                    await Overlay.RequestMenu(MenuType.계량기사업등록관리, null, true, null, MenuType.계량기사업등록관리_상세보기, projectCode);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region [Manual Link]
        /// <summary>
        /// 매뉴얼 링크
        /// </summary>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            // The base handling runs first, then the manual window is requested with this view's
            // ManualLinkUrl.
            base.OnManualView(obj);
            // 메뉴얼 창 요청
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        #endregion

        #region DialogViewModel
        /// <summary>
        /// VM 초기화 작업 (ParentViewModel 설정 등)
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// IViewModel.Load<br/>
        /// 목록 및 관련 데이터 로드
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            try
            {
                // IsBusy is cleared again on both the normal path and the exception path below.
                IsBusy = true;

                // The base load runs before the query, so the base has finished its own loading by
                // the time this data is fetched.
                await base.LoadAsync(loadParam, caller);

                await Overlay.RunActionInProgressAsync(async (progress) =>
                {
                    progress?.Report($"{Res.common_Begin  }");

                    if (loadParam is int projectCode)
                    {
                        // The query returns both the project record and its company list in one
                        // result. Both are applied only when IsSuccess is true.
                        var queryResult = await MainVM.FundamentalDataQueryProjectInfoDetailByCompany(projectCode);
                        var res = queryResult.QueryResult;
                        if (res.IsSuccess)
                        {
                            var projectInfo = queryResult.ResultData.ProjectInfo;
                            var projectCompayInfoList = queryResult.ResultData.ProjectCompayInfoList;

                            // 사업정보
                            ProjectInfo = projectInfo;
                            // 제조업체별 공급  조회
                            ProjectStatusDetailByCompanyListVM.LoadData(projectCompayInfoList);
                        }
                        else
                        {
                            // On failure the message combines the error log, result code, display
                            // error code and reason.
                            var error = queryResult.ErrorLog;
                            // The first error is assigned as is, and later ones are appended after
                            // a dashed separator. For example, two failures give "err1", a
                            // separator line, then "err2".
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr = $"{error}\r\n- {res.ResultCode}({Res.common_ErrorCode}: {res.ResultErrorCodeDisplay})\r\n- {res.Reason}";
                            }
                            else
                            {
                                LogStr += $"\r\n---------------\r\n{error}\r\n- {res.ResultCode}({Res.common_ErrorCode}: {res.ResultErrorCodeDisplay})\r\n- {res.Reason}";
                            }
                        }
                    }
                    else
                    {
                        // A missing or non-int load parameter leaves the current data untouched
                        // and only records this message.
                        var error = $"loadParam type mismatch: {loadParam}";
                        if (string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = error;
                        }
                        else
                        {
                            LogStr += $"\r\n---------------\r\n{error}";
                        }
                    }

                    progress?.Report($"{Res.common_End}");
                }, Res.common_OnQuery);

                // Errors are reported once, after the progress overlay has closed: they are logged
                // and then shown in a single alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }
        /// <summary>
        /// IViewModel.ReLoad<br/>
        /// 화면요청 목록 및 관련 데이터 로드 (조회조건 유지)
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The LoadParam property, not this method's own argument, is forwarded to the base
            // reload.
            await base.ReLoadAsync(LoadParam, caller);
        }
        /// <summary>
        /// IViewModel.InitMessaging<br/>
        /// VM 등록", "확인", "취소", 메세지 등록
        /// </summary>
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The messenger must be assigned here, because the registration below and the
            // unregistration in Dispose both go through it.
            MessagingService = MessagingManager.Instance;
            
            // 리로드
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");


                if (message is not null)
                {
                    var targetMenu = MenuType.계량기사업등록관리_상세보기;
                    // Reload messages whose targets don't include the detail menu are ignored.
                    if (message.TargetList.Contains(targetMenu))
                    {
                        await ReLoadAsync();
                    }
                }
            });
        }
        #endregion

        #region [Dispose]
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        // 주화면 해제시
        public override void Destroyed()
        {
            // Disposing first unregisters the reload handler before the base teardown runs.
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard keeps a repeated Dispose from unregistering again.
            // Unregistering happens only on the disposing path.
            if (!disposedValue)
            {
                if (disposing)
                {
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region [Helper Method]
        /// <summary>
        /// Derives project summary fields from the raw company rows: the earliest contract date,
        /// the latest due and completion dates, one budget entry per row, and the total contract
        /// count. A null project is replaced with a blank one first.
        /// </summary>
        private void UpdateProjectInfoByCompanyList()
        {
            if (ProjectInfo is null)
            {
                ProjectInfo = new ProjectInfoDtoViewModel(this);
            }
            var targetList = ProjectStatusDetailByCompanyListVM.RawItems;
            // With no rows, the summary fields are left as they are, but IsDirty is still set.
            if (!targetList.IsNullOrEmpty())
            {
                ProjectInfo.ContractDate = targetList.Min(i => i.ContractDate);
                ProjectInfo.CompleteDueDate = targetList.Max(i => i.CompleteDueDate);
                ProjectInfo.CompleteDate = targetList.Max(i => i.CompleteDate);
                ProjectInfo.BudgetItems = targetList.Select(i => i.ProjectBudget).ToList();
                // Counts are summed across rows. For example, rows with 3 and 5 contracts give 8.
                ProjectInfo.ContractCount = targetList.Sum(i => i.ContractCount);
            }
            IsDirty = true;
        }
        #endregion
    }
}
