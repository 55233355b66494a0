/*
 * Shows the stored photo files for one customer entry, picked either from a search control or from
 * a list handed in at load time, and lets the user step backward and forward through that list.
 * Every selection path ends in SelectedSuyonggaInfo, whose setter rebuilds the title and starts
 * LoadViewBySelectedMenu. That method queries the attached files by the entry's single maintenance
 * key through QueryAttatchedFile. The results are kept in AttatchedFileList, and deep copies go
 * into the inherited FileRawDataList along with a save-folder prefix built from the grid columns
 * checked on the main view model. LoadAsync fills the query parameters and neighbor entries by
 * writing backing fields directly, so it does not trigger the selection setters or their file
 * query itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media.TextFormatting;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using System.Windows;
using System.Windows.Controls;
using System.Net.Http.Json;
using SciChart.Charting.Model.ChartSeries;

namespace NorveVio
{
    /// <summary>
    /// Builds on FileItemsViewModel and uses its inherited file list, selected file, capacity and
    /// progress helpers, adding customer selection, neighbor tracking and stepping through a list
    /// of entries.
    /// </summary>
    public class FileItemsViewerOnPhotoOutputByPeriodByMeterUnitViewModel : FileItemsViewModel
    {
        /// <summary>
        /// Default item capacity passed to the base constructor when the caller gives none;
        /// QueryAttatchedFile later replaces the capacity with the number of files a query returns.
        /// </summary>
        private const int _maxItemCapacity = 5;


        /// <summary>
        /// All options are forwarded unchanged to the base constructor; the body then wires the
        /// main view model, the query parameter object and the search control, whose two event
        /// handlers feed SelectedSuyonggaInfoBySearch and IsRunCompleted.
        /// </summary>
        public FileItemsViewerOnPhotoOutputByPeriodByMeterUnitViewModel(
            bool isReadOnly = false,
            bool isPositional = true,
            bool isExtraInfoAdd = false,
            bool withInitEmptyFiles = true,
            int maxItemCapacity = _maxItemCapacity,
            IEnumerable<string>? placeHolderNames = null,
            IEnumerable<bool>? isPlaceHolderNamesMarkedList = null,
            bool canAddImageFileOnly = false,
            IEnumerable<FileInfoViewModel>? loadFileInfoList = null,
            bool showFileAttachStatus = false,
            bool isFileSizeShrinkDisabled = false,
            ViewModelBase? parent = null)
            : base(isReadOnly, isPositional, isExtraInfoAdd, withInitEmptyFiles, maxItemCapacity, placeHolderNames, isPlaceHolderNamesMarkedList, canAddImageFileOnly, loadFileInfoList, showFileAttachStatus, isFileSizeShrinkDisabled, parent)
        {
            WhoAmI = "계량기 기간별 사진저장 사진보기 VM";

            // View의 Window error로 MainVM 등록이 늦어질 수 있으므로 일단 ContentVM에서도 바인딩하여 사용 가능하도록 한다.
            MainVM = ViewModelMain.Instance;

            // UserInfo is read through MainVM, so MainVM must be assigned on the line above first.
            UserInfo = MainVM.AppConfig.UserInfo;

            // The query bar (on QueryParameterVM.QueryFilterVM) runs this viewer's query and Excel export.
            QueryParameterVM = new OverallBySuyonggaQueryParameterDtoViewModel(this) { QueryCommand = QueryCommand, ExcelExportCommand = ExcelExportCommand };
            // This plain caption is replaced by the SelectedSuyonggaInfo setter once an entry is
            // chosen.
            TitleText = "사진보기";

            // 수용가 검색
            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = null,
                LayoutType = ControlLayoutType.HORIZONTAL,

                Title = "검색대상",
                IsBorderVisible = false,
                IsResultViewVisible = false,
            };
            // A finished search run that failed drops the previous search result; success or
            // failure, IsRunCompleted is then set to true to mark the run as done.
            SuyonggaSearchVM.RunCompleted += (sender, e) =>
            {
                LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                RunResult runResult = e.RunResult;
                if (runResult.IsSuccess == false)
                {
                    SelectedSuyonggaInfoBySearch = null; // 에러가 발생한 경우 이전 조회 결과를 제거한다.
                    LogUtil.AddLog(runResult.Reason ?? "", LogType.FATAL);
                }

                // SelectedSuyonggaInfo 동작 완료 처리
                IsRunCompleted = true;
            };
            // Picking a row in the search results pushes it through SelectedSuyonggaInfoBySearch,
            // which forwards a non-null value to SelectedSuyonggaInfo and so loads that entry's
            // files.
            SuyonggaSearchVM.DataItemSelected += (sender, e) =>
            {
                SelectedSuyonggaInfoBySearch = SuyonggaSearchVM.SelectedSuyongga;

                // _isRunCompleted가 항상 TRUE 이므로 이 쪽에서 값을 변경해서 강제로 SelectedSuyonggaInfo 변경 이벤트를 적용시킨다.
                bool _ = IsRunCompleted;
                IsRunCompleted = false; 
            };
        }

        /// <summary>
        /// Shared main view model taken from its singleton in the constructor; it supplies the user
        /// config, the data queries and the checked grid columns used for file name prefixes.
        /// </summary>
        public ViewModelMain MainVM { get; set; }
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 선택한 단일 수용가 유지관리 이력 조회 결과
        /// </summary>
        public SuyonggaMaintenanceTotalHistoryResultDtoViewModel? SuyonggaMaintenanceTotalHistoryResult
        {
            get => _suyonggaMaintenanceTotalHistoryResult;
            // Set only by QuerySuyonggaMaintenanceTotalHistoryResult after a successful history
            // query; the value can be null when that query succeeds without data.
            set => SetProperty(ref _suyonggaMaintenanceTotalHistoryResult, value);
        }
        private SuyonggaMaintenanceTotalHistoryResultDtoViewModel? _suyonggaMaintenanceTotalHistoryResult = null;


        /// <summary>
        /// 선택된 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? SelectedSuyonggaInfo
        {
            get => _selectedSuyonggaInfo;
            set
            {
                // SetProperty returns false when the same instance is assigned again, so
                // reselecting the current entry neither rebuilds the title nor reloads its files.
                if (SetProperty(ref _selectedSuyonggaInfo, value))
                {
                    // The title is the base caption, nine spaces, then the entry's title; with a
                    // null entry the caption is followed by just the spaces.
                    TitleText = "사진보기" + "         " + _selectedSuyonggaInfo?.SuyonggaInfo?.SuyonggaTitle;
                    // A null selection shows a toast through the parent, when the parent
                    // implements IOverlay, and leaves the file lists as they were.
                    if (_selectedSuyonggaInfo == null)
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.IMPORTANT);
                        return;
                    }

                    // When the maintenance type has a non-blank display name, a bracketed type
                    // suffix is appended after the entry title; a blank name adds nothing.
                    if (_selectedSuyonggaInfo.HistoryBySuyonggaMaintenance != null)
                    {
                        var mngTypeName = _selectedSuyonggaInfo.HistoryBySuyonggaMaintenance.MngType.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        if (!string.IsNullOrWhiteSpace(mngTypeName))
                        {
                            TitleText = $"{TitleText} [타입: {mngTypeName}]";
                        }
                    }

                    // The all-checked flag is reset before the new entry's files are loaded.
                    IsFileAllCheckd = false;
                    // The returned task is not awaited, so the setter returns while the attached
                    // file query is still running, and the file lists change later.
                    LoadViewBySelectedMenu(_selectedSuyonggaInfo);
                }
            }
        }
        private SuyonggaTotalInfoDtoViewModel? _selectedSuyonggaInfo = null; // 사용자가 현재 보고 있는 수용가


        /// <summary>
        /// 검색에서 선택된 대상 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? SelectedSuyonggaInfoBySearch
        {
            get => _selectedSuyonggaInfoBySearch;
            set
            {
                // Only a non-null search result is forwarded; clearing it, as the failed-run
                // handler does, leaves the entry currently on screen in place.
                if (SetProperty(ref _selectedSuyonggaInfoBySearch, value))
                {
                    if (_selectedSuyonggaInfoBySearch != null)
                    {
                        SelectedSuyonggaInfo = _selectedSuyonggaInfoBySearch;
                    }
                }
            }
        }
        private SuyonggaTotalInfoDtoViewModel? _selectedSuyonggaInfoBySearch = null;


        /// <summary>
        /// LoadParam에서 전달된 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? SelectedSuyonggaInfoByLoadParam
        {
            get => _selectedSuyonggaInfoByLoadParam;
            set
            {
                // In this class it is assigned by ChangeCurrentSuyongga while stepping through the
                // list; LoadAsync writes the backing field directly instead, so this setter does
                // not run during load.
                if (SetProperty(ref _selectedSuyonggaInfoByLoadParam, value))
                {
                    // Clearing it shows a toast and keeps SelectedSuyonggaInfo unchanged.
                    if (_selectedSuyonggaInfoByLoadParam == null)
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.IMPORTANT);
                        return;
                    }

                    // 선택한 수용가가 변경되는 경우 명시적으로 SelectedSuyonggaInfo에 전달
                    SelectedSuyonggaInfo = _selectedSuyonggaInfoByLoadParam;
                }
            }
        }
        private SuyonggaTotalInfoDtoViewModel? _selectedSuyonggaInfoByLoadParam;
        /// <summary>
        /// Neighbors of the current entry in the loaded list, kept up to date by
        /// UpdatePreNexSuyongga; each one is null at the matching end of the list or when the
        /// current entry cannot be placed in it.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? PreviousSuyonggaInfoByLoadParam
        {
            get => _previousSuyonggaInfoByLoadParam;
            set => SetProperty(ref _previousSuyonggaInfoByLoadParam, value);
        }
        private SuyonggaTotalInfoDtoViewModel? _previousSuyonggaInfoByLoadParam;
        public SuyonggaTotalInfoDtoViewModel? NextSuyonggaInfoByLoadParam
        {
            get => _nextSuyonggaInfoByLoadParam;
            set => SetProperty(ref _nextSuyonggaInfoByLoadParam, value);
        }
        private SuyonggaTotalInfoDtoViewModel? _nextSuyonggaInfoByLoadParam;


        /// <summary>
        /// 수용가 검색
        /// </summary>
        public SuyonggaSearchViewModel SuyonggaSearchVM
        {
            get => _suyonggaSearchVM;
            set => SetProperty(ref _suyonggaSearchVM, value);
        }
        private SuyonggaSearchViewModel _suyonggaSearchVM;


        /// <summary>
        /// 수용가 변경 여부
        /// </summary>
        public bool IsRunCompleted
        {
            get => _isRunCompleted;
            // Toggled to false on each row pick and back to true when a search run finishes, so
            // each pick produces a real change notification.
            set => SetProperty(ref _isRunCompleted, value);
        }
        private bool _isRunCompleted = false;


        /// <summary>
        /// 계량기 순검 조회조건
        /// </summary>
        public OverallBySuyonggaQueryParameterDtoViewModel? QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }
        private OverallBySuyonggaQueryParameterDtoViewModel? _queryParameterVM = null;


        /// <summary>
        /// 다운로드 파일 목록
        /// </summary>
        public List<FileInfoViewModel> AttatchedFileList
        {
            get => _attatchedFileList;
            set => SetProperty(ref _attatchedFileList, value);
        }
        /// <summary>
        /// Starts empty; QueryAttatchedFile clears it before each query and fills it with the
        /// result, and LoadViewBySelectedMenu copies it into FileRawDataList.
        /// </summary>
        private List<FileInfoViewModel> _attatchedFileList = [];


        #region COMMAND
        public ICommand SelectedSuyonggaChangeCommand
        {
            // Created lazily on first read and then reused, so every binding receives the same
            // command instance.
            get => _selectedSuyonggaChangeCommand ?? (_selectedSuyonggaChangeCommand = new RelayCommand<object?>(OnSelectedSuyonggaChange, CanSelectedSuyonggaChange));
        }
        private RelayCommand<object?>? _selectedSuyonggaChangeCommand;

        public ICommand ExcelExportCommand
        {
            // Together with CanExcelExport, a null command parameter keeps export disabled.
            get => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object?>(OnExcelExport, CanExcelExport));
        }
        private RelayCommand<object?>? _excelExportCommand;

        /// <summary>
        /// 조회
        /// </summary>
        public ICommand QueryCommand
        {
            // Assigned to the query bar in the constructor through QueryParameterVM.
            get => _queryCommand ?? (_queryCommand = new RelayCommand<object?>(OnQuery, CanQuery));
        }
        private RelayCommand<object?>? _queryCommand;
        #endregion // COMMAND


        #region METHOD
        public override bool CanManualView(object? obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// After the base handling, requests the manual web menu with this view's ManualLinkUrl.
        /// </summary>
        public override void OnManualView(object? obj)
        {
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB,
            null,
            false,
            null,
            MenuType.NONE,
            ManualLinkUrl,
            nameof(OnManualView)
            );
        }
        /// <summary>
        /// Navigation is always enabled; reaching the ends of the list is handled inside
        /// ChangeCurrentSuyongga.
        /// </summary>
        private bool CanSelectedSuyonggaChange(object? obj)
        {
            return true;
        }

        /// <summary>
        /// The command parameter sets the direction: true steps to the next entry, false to the
        /// previous one, and any non-bool parameter does nothing beyond the log entry.
        /// </summary>
        private async void OnSelectedSuyonggaChange(object? obj)
        {
            if (!CanSelectedSuyonggaChange(obj))
                return;


            LogUtil.AddLog($"선택 수용가 변경: obj={obj}");
            try
            {
                if (obj is bool isNext)
                {
                    // Order matters: the move changes SelectedSuyonggaInfoByLoadParam first, and
                    // the neighbor update then reads that new value. Example: with list A, B, C
                    // and B current, true selects C, and the update then sets previous to B and
                    // next to null.
                    ChangeCurrentSuyongga(QueryParameterVM.SuyonggaTotalInfoList, SelectedSuyonggaInfoByLoadParam, isNext);
                    UpdatePreNexSuyongga(QueryParameterVM.SuyonggaTotalInfoList, SelectedSuyonggaInfoByLoadParam);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged here, because an async void handler has no caller to
                // pass it to.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.FATAL);
            }
        }

        /// <summary>
        /// A null parameter returns false, which also disables the bound export control.
        /// </summary>
        private bool CanExcelExport(object? obj)
        {
            if (obj == null) return false;
            return true;
        }

        private async void OnExcelExport(object? obj)
        {
            // The request is only written to the log.
            if (!CanExcelExport(obj)) return;

            try
            {
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.FATAL);
            }
        }

        private bool CanQuery(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Passes this view model's own QueryParameterVM, not the command parameter, to QueryAsync.
        /// </summary>
        private async void OnQuery(object? obj)
        {
            try
            {
                if (!CanQuery(obj)) return;

                LogUtil.AddLog($"조회: obj={obj}");
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.FATAL);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// IsLoaded is false while the load runs and is set back to true at the end, whichever
        /// branch ran.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            LogUtil.AddLog($"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem} / LastAccessMenuItem = {MainVM.LastAccessMenuItem}");

            // 초기화
            IsLoaded = false;

            // Only a query parameter object is accepted; any other load parameter is recorded in
            // LogStr and logged as fatal below.
            if (loadParam is OverallBySuyonggaQueryParameterDtoViewModel vm)
            {
                DateTime today = DateTime.Today;
                // The delivery filter is copied only when the incoming one is set, so a null keeps
                // the current filter.
                if (vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = vm.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                }

                // With no selected entry nothing else is copied, and the toast is the only effect.
                if (vm.SelectedSuyonggaInfo == null)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.IMPORTANT);
                }
                else
                {
                    // Both the selected entry and the whole list are taken over, so later
                    // navigation finds neighbors in the same list the caller used.
                    QueryParameterVM.SelectedSuyonggaInfo = vm.SelectedSuyonggaInfo;
                    QueryParameterVM.SuyonggaTotalInfoList = vm.SuyonggaTotalInfoList;

                    // The incoming selected file wins; otherwise the first item of FileRawDataList
                    // as it stands now is used, which is null if that list is empty.
                    SelectedFileItem = vm.SelectedFileItem ?? FileRawDataList.FirstOrDefault();
                    // Neighbors are computed from the list just copied, before any selection is
                    // made.
                    UpdatePreNexSuyongga(QueryParameterVM.SuyonggaTotalInfoList, QueryParameterVM.SelectedSuyonggaInfo);

                    // 뷰페이저 안에서 특정 뷰에서 포커스가 처리되지 않는 문제 발생 대처용
                    _selectedSuyonggaInfoByLoadParam = vm.SelectedSuyonggaInfo;
                    // Writing the backing fields skips both setters, so no toast, navigation or
                    // file query starts from here; the title is then built by the same rule the
                    // setter uses.
                    _selectedSuyonggaInfo = vm.SelectedSuyonggaInfo;

                    TitleText = "사진보기" + "         " + _selectedSuyonggaInfo?.SuyonggaInfo?.SuyonggaTitle;
                    if (_selectedSuyonggaInfo.HistoryBySuyonggaMaintenance != null)
                    {
                        var mngTypeName = _selectedSuyonggaInfo.HistoryBySuyonggaMaintenance.MngType.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        if (!string.IsNullOrWhiteSpace(mngTypeName))
                        {
                            TitleText = $"{TitleText} [타입: {mngTypeName}]";
                        }
                    }

                    // Because the setter was bypassed, the change is announced by hand so that
                    // bindings read the new entry.
                    OnPropertyChanged(nameof(SelectedSuyonggaInfo));
                }
            }
            else
            {
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.FATAL);
            }


            // Raised even when the backing field was not touched, so bindings refresh either way.
            OnPropertyChanged(nameof(SelectedSuyonggaInfoByLoadParam));

            // 초기화 완료
            IsLoaded = true;
        }

        public override void ResetVM([CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // After the base setup, the messaging service is set to the shared MessagingManager
            // instance.
            MessagingService = MessagingManager.Instance;
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        public override void Destroyed()
        {
            // Disposes this instance before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Queries the stored photos for the given maintenance keys and returns the run result. A
        /// successful query that returns zero files is turned into a failure, and any error text is
        /// logged as fatal after the progress action ends.
        /// </summary>
        public async Task<RunResult> QueryAttatchedFile(IEnumerable<string> maintenanceKeyList)
        {
            string errorLog = null;
            // A null or empty key list fails at once and leaves both file lists untouched.
            if (maintenanceKeyList.IsNullOrEmpty())
            {
                    errorLog = "maintenanceKeyList is NULL";
                return new RunResult(false, errorLog);
            }

            // Both lists are emptied before the query, so a failed query leaves nothing from the
            // previous entry.
            AttatchedFileList.Clear();
            FileRawDataList.Clear();

            RunResult runResult = null;
            int fileCount = 0;
            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog(" (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")", LogType.DEBUG);
                progress?.Report(Res.common_Begin ?? "");

                // Requests files of kind ImgOutKind.사진저장 for the keys; the remaining arguments are
                // fixed values.
                var queryResultDto = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFilesByMeterUnit(maintenanceKeyList, ImgOutKind.사진저장, null, true, true, false);
                runResult = queryResultDto.QueryResult;
                if (runResult.IsSuccess == true)
                {
                    var tempFileList = queryResultDto.ResultData.DataList;
                    // fileCount counts the returned list, which can differ from the reported
                    // TotalCount; both are logged.
                    fileCount = tempFileList.Count();
                    var totalCount = queryResultDto.ResultData.TotalCount;

                    LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}", LogType.DEBUG);
                    if (fileCount <= 0)
                    {
                        errorLog = "조회결과 파일이 없습니다!";
                        runResult = new RunResult(false, errorLog);
                    }
                    else
                    {
                        // The capacity follows the result. For example, seven returned files set
                        // MaxFileItemsCapacity to 7 in place of the constructor default of 5.
                        MaxFileItemsCapacity = fileCount;
                        if (!tempFileList.IsNullOrEmpty())
                        {
                            this.AttatchedFileList.AddRange(tempFileList);
                        }
                    }
                }
                else
                {
                    // On failure, the error text from the query result is combined with the result
                    // code, the error code display and the reason.
                    errorLog = queryResultDto.ErrorLog;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                    else
                    {
                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                }

                progress?.Report(Res.common_End ?? "");
            }, Res.common_OnQuery);


            #region Error Log
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog, LogType.FATAL);
            }
            #endregion // Error Log

            // The caller decides how to show a failure; LoadViewBySelectedMenu shows its reason in
            // an alert.
            return runResult;
        }

        /// <summary>
        /// Moves the selection one step within suyonggaList by assigning
        /// SelectedSuyonggaInfoByLoadParam, which then loads the new entry's files. Each guard
        /// failure logs, shows a toast and clears both neighbors; trying to step past either end
        /// only logs and shows a toast.
        /// </summary>
        private void ChangeCurrentSuyongga(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList, SuyonggaTotalInfoDtoViewModel currentSuyongga, bool isNext)
        {
            string errorLog = null;
            // 목록이 1개 이하의 경우 변경이 의미없으므로 return 시킨다.

            if (currentSuyongga == null)
            {
                errorLog = $"현재 수용가가 없습니다!";
                LogUtil.AddLog(errorLog, LogType.INFO);

                PreviousSuyonggaInfoByLoadParam = NextSuyonggaInfoByLoadParam = null;

                ToastAsync(errorLog, NotiLevel.IMPORTANT);
                return;
            }

            if (suyonggaList.IsNullOrEmpty())
            {
                errorLog = $"수용가 목록이 비었습니다!";
                LogUtil.AddLog(errorLog, LogType.INFO);

                PreviousSuyonggaInfoByLoadParam = NextSuyonggaInfoByLoadParam = null;

                ToastAsync(errorLog, NotiLevel.IMPORTANT);
                return;
            }

            // A list copy gives stable indexing for the rest of the method.
            var suyonggaInfoList = suyonggaList.ToList();
            var count = suyonggaInfoList.Count();
            if (count <= 1)
            {
                errorLog = $"수용가 목록 항목이 1개입니다!";
                LogUtil.AddLog(errorLog, LogType.INFO);

                PreviousSuyonggaInfoByLoadParam = NextSuyonggaInfoByLoadParam = null;

                ToastAsync(errorLog, NotiLevel.IMPORTANT);
                return;
            }

            // IndexOf compares with the element type's Equals; -1 means the current entry is not
            // in the list.
            var idx = suyonggaInfoList.IndexOf(currentSuyongga);
            if (idx == -1)
            {
                errorLog = $"수용가 목록에서 현재 항목을 찾을수 없습니다!";
                LogUtil.AddLog(errorLog, LogType.INFO);

                PreviousSuyonggaInfoByLoadParam = NextSuyonggaInfoByLoadParam = null;

                ToastAsync(errorLog, NotiLevel.IMPORTANT);
                return;
            }


            SuyonggaTotalInfoDtoViewModel prevSuyongga = null;
            SuyonggaTotalInfoDtoViewModel nextSuyongga = null;

            // 첫번째인 경우
            if (idx == 0)
            {
                if (isNext == true)
                {
                    nextSuyongga = suyonggaInfoList.ElementAt(idx + 1);
                    SelectedSuyonggaInfoByLoadParam = nextSuyongga;
                }
                else
                {
                    errorLog = $"첫번째 항목입니다!";
                    LogUtil.AddLog(errorLog, LogType.INFO);
                    ToastAsync(errorLog, NotiLevel.IMPORTANT);
                }

                return;
            }
            
            // At the last index only a backward move is possible. Example: with three entries and
            // idx 2, false selects index 1.
            if (idx == count - 1)
            {
                if (isNext == true)
                {
                    errorLog = $"마지막 항목입니다!";
                    LogUtil.AddLog(errorLog, LogType.INFO);
                    ToastAsync(errorLog, NotiLevel.IMPORTANT);
                }
                else
                {
                    prevSuyongga = suyonggaInfoList.ElementAt(idx - 1);
                    SelectedSuyonggaInfoByLoadParam = prevSuyongga;
                }

                return;
            }

            // A middle entry has both neighbors, but only the one in the chosen direction is
            // selected.
            prevSuyongga = suyonggaInfoList.ElementAt(idx - 1);
            nextSuyongga = suyonggaInfoList.ElementAt(idx + 1);

            // 변경 방향에 따라서 변경하도록 한다.
            if (isNext)
            {
                SelectedSuyonggaInfoByLoadParam = nextSuyongga;
            }
            else
            {
                SelectedSuyonggaInfoByLoadParam = prevSuyongga;
            }
        }
        /// <summary>
        /// Sets PreviousSuyonggaInfoByLoadParam and NextSuyonggaInfoByLoadParam around
        /// currentSuyongga without changing the selection. It uses the same guards as
        /// ChangeCurrentSuyongga but with no log or toast. Example: list A, B, C with A current
        /// gives previous null and next B.
        /// </summary>
        private void UpdatePreNexSuyongga(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList, SuyonggaTotalInfoDtoViewModel currentSuyongga)
        {
            // 목록이 1개 이하의 경우 변경이 의미없으므로 return 시킨다.

            if (suyonggaList.IsNullOrEmpty() || currentSuyongga == null)
            {
                PreviousSuyonggaInfoByLoadParam = NextSuyonggaInfoByLoadParam = null;
                return;
            }

            var suyonggaInfoList = suyonggaList.ToList();
            var count = suyonggaInfoList.Count();
            // A one-item list has no neighbors, so both are cleared.
            if (count <= 1)
            {
                PreviousSuyonggaInfoByLoadParam = NextSuyonggaInfoByLoadParam = null;
                return;
            }

            var idx = suyonggaInfoList.IndexOf(currentSuyongga);
            if (idx == -1)
            {
                PreviousSuyonggaInfoByLoadParam = NextSuyonggaInfoByLoadParam = null;
                return;
            }


            SuyonggaTotalInfoDtoViewModel prevSuyongga = null;
            SuyonggaTotalInfoDtoViewModel nextSuyongga = null;


            // 첫번째인 경우
            if (idx == 0)
            {
                nextSuyongga = suyonggaInfoList.ElementAt(idx + 1);

                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = nextSuyongga;
                return;
            }
            
            // 마지막인 경우
            if (idx == count - 1)
            {
                prevSuyongga = suyonggaInfoList.ElementAt(idx - 1);

                PreviousSuyonggaInfoByLoadParam = prevSuyongga;
                NextSuyonggaInfoByLoadParam = null;
                return;
            }

            prevSuyongga = suyonggaInfoList.ElementAt(idx - 1);
            nextSuyongga = suyonggaInfoList.ElementAt(idx + 1);

            PreviousSuyonggaInfoByLoadParam = prevSuyongga;
            NextSuyonggaInfoByLoadParam = nextSuyongga;
        }

        /// <summary>
        /// Loads the maintenance history with images for one entry by its SuyPkMain and writes the
        /// chosen image lists back onto that entry, for both the remote unit and the meter unit.
        /// Errors are logged and shown in an alert.
        /// </summary>
        private async Task QuerySuyonggaMaintenanceTotalHistoryResult(SuyonggaTotalInfoDtoViewModel suyonggaInfo, ProjectSearchType projectSearchType, bool isIncludeRawImage)
        {
            try
            {
                LogUtil.AddLog($"수용가 이력조회");

                string errorLog = null;
                // An entry without SuyonggaInfo returns before any query or progress display.
                if (suyonggaInfo?.SuyonggaInfo == null) return;

                var suyPkMain = suyonggaInfo.SuyonggaInfo.SuyPkMain;

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog(" (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")", LogType.DEBUG);
                    progress?.Report(Res.common_Begin ?? "");

                    var dataQueryResult = await MainVM.FundamentalDataQuerySuyonggaMaintenanceHistoryWithImage(suyPkMain, projectSearchType, isIncludeRawImage, true, true, false);
                    
                    RunResult runResult = dataQueryResult.QueryResult;
                    if (runResult.IsSuccess)
                    {
                        // 객체 할당만 하면 SuyonggaMaintenanceImage 에서 데이터 상태를 OnPropertyChanged 처리 하지 않은 경우 UI 갱신이 안됨.
                        SuyonggaMaintenanceTotalHistoryResult = dataQueryResult.ResultData;
                        if (SuyonggaMaintenanceTotalHistoryResult != null)
                        {
                            var item1 = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnit;
                            var thumb1ImageList = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnitThumbnailList;
                            var fileImageList = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnitImageList;
                            var thumbCount = thumb1ImageList?.Count() ?? 0;
                            var fileCount = fileImageList?.Count() ?? 0;

                            LogUtil.AddLog($"thumbCountByRemoteUnit={thumbCount} / fileCountByRemoteUnit={fileCount}", LogType.DEBUG);
                            // Full images are preferred over thumbnails, and an empty sequence is
                            // stored when neither list has items, so this step never leaves the
                            // property null.
                            if (fileCount > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = fileImageList.ToList();
                            }
                            else if (thumbCount > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = thumb1ImageList.ToList();
                            }
                            else
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = Enumerable.Empty<FileInfoViewModel>();
                            }


                            var item2 = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnit;
                            var thumb2ImageList = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnitThumbnailList;
                            var tfileImageList = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnitImageList;
                            var thumbCount2 = thumb2ImageList?.Count() ?? 0;
                            var fileCount2 = tfileImageList?.Count() ?? 0;

                            LogUtil.AddLog($"thumbCountByMeterUnit={thumbCount2} / fileCountByMeterUnit={fileCount2}", LogType.DEBUG);
                            if (fileCount2 > 0)
                            {
                                // Unlike the remote unit lists, these lists are assigned as
                                // returned, without being copied to a new list.
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = tfileImageList;
                            }
                            else if (thumbCount2 > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = thumb2ImageList;
                            }
                            else
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = Enumerable.Empty<FileInfoViewModel>();
                            }
                        }
                        else
                        {
                            // A successful result that carries no data is still treated as an
                            // error.
                            errorLog = $"결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                        }
                    }
                    else
                    {
                        errorLog = dataQueryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                    }
                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);

                #region Error Log
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    // Busy is cleared before the alert is shown.
                    IsBusy = false;
                    LogUtil.AddLog(errorLog, LogType.FATAL);

                    DialogManager.Alert(Overlay, errorLog, null, false, false);
                }
                #endregion // Error Log
            }
            catch (Exception E)
            {
                LogUtil.AddLog($"{E.GetType()}\r\n{E.Message}\r\n{E.StackTrace}", LogType.FATAL);
            }
        }

        /// <summary>
        /// Loads one entry's attached files. It checks the entry, its maintenance history and key,
        /// queries by that single key, then fills FileRawDataList with copies, sets the save
        /// subfolder name and selects the first file. A failed query shows its reason in an alert.
        /// </summary>
        private async Task LoadViewBySelectedMenu(SuyonggaTotalInfoDtoViewModel selectedSuyonggaInfo)
        {
            if (selectedSuyonggaInfo == null)
            {
                (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.IMPORTANT);
                return;
            }

            // Each missing piece shows a toast through the parent and stops before any query.
            if (selectedSuyonggaInfo.HistoryBySuyonggaMaintenance == null)
            {
                (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가의 유지관리 이력정보가 없습니다!", NotiLevel.IMPORTANT);
                return;
            }
            if (string.IsNullOrWhiteSpace(selectedSuyonggaInfo.HistoryBySuyonggaMaintenance.MaintenanceKey))
            {
                (ParentViewModel as IOverlay)?.ToastAsync("유효한 유지관리 키가 없습니다!", NotiLevel.IMPORTANT);
                return;
            }


            DateTime today = DateTime.Today;


            List<string> maintenanceKeyList = new List<string> {
                selectedSuyonggaInfo.HistoryBySuyonggaMaintenance.MaintenanceKey
            };
            RunResult runResult = await QueryAttatchedFile(maintenanceKeyList);
            if(runResult.IsSuccess)
            {
                // 타입 명확화
                List<FileInfoViewModel> tempFileList = new List<FileInfoViewModel>();
                // Each item is added as the result of its DeepCopy rather than as the same
                // instance held in AttatchedFileList.
                foreach (FileInfoViewModel viewModel in AttatchedFileList)
                {
                    tempFileList.Add(viewModel.DeepCopy());
                }
                FileRawDataList.AddRange(tempFileList);


                // The checked grid columns decide which parts join the prefix, in the fixed order
                // city name, CustomerNumber, then SuyonggaNumber, joined by underscores.
                bool isAddCityName = false;
                if (this.MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구))
                {
                    isAddCityName = true;
                }

                bool isAddSuyonggaNum = false;
                if (this.MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호)) // 고객번호 = 수용가번호
                {
                    isAddSuyonggaNum = true;
                }

                bool isAddCustomerInfoNum = false;
                if (this.MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호) 
                    || this.MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호))  // 수용번호
                {
                    isAddCustomerInfoNum = true;
                }

                // Example: city "A", CustomerNumber "12" and SuyonggaNumber "34", with
                // DataColumnType.시군구, 고객번호 and 수용가번호 checked, give "A_12_34". With only 고객번호 and
                // 관리번호 checked they give "12_34", and no usable part leaves the prefix null.
                string? tempPrefixFileNameByMakePath = null;
                if (isAddCityName)
                {
                    if (!string.IsNullOrWhiteSpace(selectedSuyonggaInfo.CityCdInfo?.MstDisplayName))
                    {
                        tempPrefixFileNameByMakePath = selectedSuyonggaInfo.CityCdInfo.MstDisplayName ?? "";
                    }
                }

                // 공동사용수용가 번호 및 고객정보번호
                if (isAddSuyonggaNum)
                {
                    if (!string.IsNullOrWhiteSpace(selectedSuyonggaInfo.SuyonggaInfo?.CustomerNumber))
                    {
                        if (string.IsNullOrWhiteSpace(tempPrefixFileNameByMakePath))
                        {
                            tempPrefixFileNameByMakePath = selectedSuyonggaInfo.SuyonggaInfo.CustomerNumber ?? "";
                        }
                        else
                        {
                            tempPrefixFileNameByMakePath = $"{tempPrefixFileNameByMakePath}_{selectedSuyonggaInfo.SuyonggaInfo.CustomerNumber}";
                        }
                    }
                }

                if (isAddCustomerInfoNum)
                {
                    if (!string.IsNullOrWhiteSpace(selectedSuyonggaInfo.SuyonggaInfo?.SuyonggaNumber))
                    {
                        if (string.IsNullOrWhiteSpace(tempPrefixFileNameByMakePath))
                        {
                            tempPrefixFileNameByMakePath = selectedSuyonggaInfo.SuyonggaInfo.SuyonggaNumber ?? "";
                        }
                        else
                        {
                            tempPrefixFileNameByMakePath = $"{tempPrefixFileNameByMakePath}_{selectedSuyonggaInfo.SuyonggaInfo.SuyonggaNumber}";
                        }
                    }
                }

                // A null prefix is stored as it is when no part applied.
                FileSaveSubFolderName = tempPrefixFileNameByMakePath;

                // Selects the first copied file, or null if none were copied.
                SelectedFileItem = FileRawDataList.FirstOrDefault();

            }
            else
            {
                DialogManager.Alert(Overlay, runResult.Reason, null, false, false);
            }

        }

        /// <summary>
        /// Checks that the argument is a query parameter object and that this view model has
        /// parameters with a selected entry, then runs a progress action that reports begin and
        /// end. Every failure text is gathered in LogStr and shown in an alert.
        /// </summary>
        public async Task QueryAsync(object? loadParam)
        {
            try
            {
                if (loadParam is OverallBySuyonggaQueryParameterDtoViewModel vm)
                {
                    // These checks read this view model's QueryParameterVM, not the vm that was
                    // just matched.
                    if (QueryParameterVM == null)
                    {
                        LogStr = $"조회 파라미터가 없습니다!";
                    }
                    else if (QueryParameterVM.SelectedSuyonggaInfo == null)
                    {
                        LogStr = $"{Res.common_NoSelectedSuyongga} \r\n수용가를 검색하여 대상 수용가를 선택하세요!";
                    }
                    else
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog(" (ThreadId: " + Thread.CurrentThread.ManagedThreadId + " / IsBackground: " + Thread.CurrentThread.IsBackground + ")", LogType.DEBUG);
                            progress?.Report(Res.common_Begin ?? "");


                            progress?.Report(Res.common_End ?? "");
                        }, Res.common_OnQuery);
                    }
                }
                else
                {
                    // A type mismatch is appended after any text already in LogStr, separated by a
                    // dashed line.
                    var tempLogStr = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = tempLogStr ?? "";
                    }
                    else
                    {
                        LogStr = $"{LogStr}\r\n---------------\r\n{tempLogStr}";
                    }
                }

                #region Error Log
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.FATAL);

                    DialogManager.Alert(Overlay, LogStr, null, false, false);
                }
                #endregion // Error Log
            }
            catch (Exception E)
            {
                LogUtil.AddLog($"{E.GetType()}\r\n{E.Message}\r\n{E.StackTrace}", LogType.FATAL);
                IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit, so the next call starts without a
                // leftover message.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion
    }
}
