/*
 * Shows the attached photo files for one selected Suyongga record and lets the user step to the
 * previous or next record in a list. A record can arrive in three ways: the embedded search
 * panel's DataItemSelected event, the load parameter given to LoadAsync, or the previous/next
 * command. The search and command paths end in the SelectedSuyonggaInfo setter. That setter
 * rebuilds the page title and calls LoadViewBySelectedMenu, which runs QueryAttatchedFile with the
 * record's maintenance key, fills FileRawDataList and derives FileSaveSubFolderName from the
 * checked grid columns. LoadAsync writes the backing fields directly, so it sets the record and
 * title without starting that file query. UpdatePreNexSuyongga keeps the previous/next neighbour
 * properties in step with the current record.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using JalbeNex;
using AlraVio;
using DorleZo;
using NorveVio;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;
using Color = System.Windows.Media.Color;


namespace NorveVio
{    
    /// <summary>
    /// Builds on FileItemsViewModel, which owns FileRawDataList, SelectedFileItem,
    /// MaxFileItemsCapacity, LogStr, IsBusy and the progress helper used throughout.
    /// </summary>
    public class FileItemsViewerOnPhotoOutputByPeriodViewModel : FileItemsViewModel
    {
        #region CONSTRUCTOR
        /// <summary>
        /// Unless a caller passes its own value, maxItemCapacity starts at _maxItemCapacity (5).
        /// QueryAttatchedFile later replaces it with the number of files actually returned.
        /// </summary>
        public FileItemsViewerOnPhotoOutputByPeriodViewModel(bool isReadOnly = false, bool isPositional = true, bool isExtraInfoAdd = false, bool withInitEmptyFiles = true, int maxItemCapacity = _maxItemCapacity, IEnumerable<string> placeHolderNames = null, IEnumerable<bool> isPlaceHolderNamesMarkedList = null, bool canAddImageFileOnly = false, IEnumerable<FileInfoViewModel> loadFileInfoList = null, bool showFileAttachStatus = false, bool isFileSizeShrinkDisabled = false, ViewModelBase parent = null) : base(isReadOnly, isPositional, isExtraInfoAdd, withInitEmptyFiles, maxItemCapacity, placeHolderNames, isPlaceHolderNamesMarkedList, canAddImageFileOnly, loadFileInfoList, showFileAttachStatus, isFileSizeShrinkDisabled, parent)
        {
            WhoAmI = "기간별 사진저장 사진보기 VM";

            // MainVM must be assigned first, because UserInfo, the search panel and its
            // AsCompanyRole all read from it.
            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            // The query bar (on QueryParameterVM.QueryFilterVM) runs this viewer's query and Excel export.
            QueryParameterVM = new OverallBySuyonggaQueryParameterDtoViewModel(this) { QueryCommand = QueryCommand, ExcelExportCommand = ExcelExportCommand };

            // title
            TitleText = "사진보기";

            // SuyonggaSearchVM
            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                // as
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,

                // rounding
                HasUpperRoundCorner = null,

                // layout
                LayoutType = ControlLayoutType.HORIZONTAL,

                // title
                Title = "검색대상",

                // border visible
                IsBorderVisible = false,

                // result view visible
                IsResultViewVisible = false
            };

            // event: RunCompleted
            SuyonggaSearchVM.RunCompleted += (sender, e) =>
            {
                // Records the thread that raised the event, which helps when tracing UI-thread
                // issues in the handler.
                LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                RunResult runResult = e.RunResult;

                // A failed search clears only the search selection. The
                // SelectedSuyonggaInfoBySearch setter does not forward null, so the record already
                // on screen stays loaded.
                if (!runResult.IsSuccess)
                {
                    // 대상수용가가 없습니다. 
                    SelectedSuyonggaInfoBySearch = null;

                    LogUtil.AddLog(runResult.Reason ?? "", LogType.ERROR);
                }

                // Set to true after every run, whether it succeeded or failed. DataItemSelected
                // sets it back to false.
                this.IsRunCompleted = true;
            };

            // event: DataItemSelected
            SuyonggaSearchVM.DataItemSelected += (sender, e) =>
            {
                // Passing the record through SelectedSuyonggaInfoBySearch reaches
                // SelectedSuyonggaInfo and starts the file load. Because SetProperty reports no
                // change for the same instance, picking the record already shown does not reload
                // it.
                SelectedSuyonggaInfoBySearch = SuyonggaSearchVM.SelectedSuyongga;

                this.IsRunCompleted = false;
            };
        }
        #endregion


        // fields: main
        public ViewModelMain MainVM { get; set; }
        // fields: user info
        public UserItemInfo UserInfo { get; set; }


        // fields
        private SuyonggaMaintenanceTotalHistoryResultDtoViewModel _suyonggaMaintenanceTotalHistoryResult;
        /// <summary>
        /// Written only by QuerySuyonggaMaintenanceTotalHistoryResult when its query succeeds.
        /// </summary>
        public SuyonggaMaintenanceTotalHistoryResultDtoViewModel SuyonggaMaintenanceTotalHistoryResult
        {
            get => _suyonggaMaintenanceTotalHistoryResult;
            set => SetProperty(ref _suyonggaMaintenanceTotalHistoryResult, value);
        }

        // fields: 수용가이력정보
        private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;
        /// <summary>
        /// The point where the search and navigation paths meet. Its body runs only when
        /// SetProperty reports a real change.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
        {
            get => _selectedSuyonggaInfo;
            set
            {
                if (SetProperty(ref _selectedSuyonggaInfo, value))
                {
                    // *** Page.Title ***

                    this.TitleText = $"사진보기         {_selectedSuyonggaInfo?.SuyonggaInfo?.SuyonggaTitle}";

                    // A null record raises an urgent toast, but only when the parent view model
                    // implements IOverlay. Nothing is loaded in that case.
                    if (_selectedSuyonggaInfo == null)
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.URGENT);

                        return;
                    }

                    if (_selectedSuyonggaInfo.HistoryBySuyonggaMaintenance != null)
                    {
                        // When the MngType display name is not blank, it is appended to the title
                        // as [타입: name]. A blank name leaves the title unchanged.
                        string mngTypeDisplayName = _selectedSuyonggaInfo.HistoryBySuyonggaMaintenance.MngType.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                        if (!string.IsNullOrWhiteSpace(mngTypeDisplayName))
                        {
                            this.TitleText = $"{this.TitleText} [타입: {mngTypeDisplayName}]";
                        }
                    }

                    // Clears the check-all state so it does not carry over from the previous
                    // record's files.
                    this.IsFileAllCheckd = false;

                    // The setter cannot await, so the returned Task is not observed here. The file
                    // query keeps running after the setter returns.
                    LoadViewBySelectedMenu(_selectedSuyonggaInfo);
                }
            }
        }



        // fields: 수용가이력정보 검색에 의한 수용가 선택 정보
        private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfoBySearch;
        /// <summary>
        /// Stores null as well, but only a non-null record is passed on to SelectedSuyonggaInfo.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfoBySearch
        {
            get => _selectedSuyonggaInfoBySearch;
            set
            {
                if (SetProperty(ref _selectedSuyonggaInfoBySearch, value))
                {
                    if (_selectedSuyonggaInfoBySearch != null)
                    {
                        SelectedSuyonggaInfo = _selectedSuyonggaInfoBySearch;
                    }
                }
            }
        }



        // fields: 수용가이력정보 로드 매개변수에 의한 수용가 선택 정보
        private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfoByLoadParam;
        /// <summary>
        /// Used by the previous/next command: ChangeCurrentSuyongga assigns the neighbour record
        /// here. A null value toasts and stops, leaving SelectedSuyonggaInfo as it was.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfoByLoadParam
        {
            get => _selectedSuyonggaInfoByLoadParam;
            set
            {
                if (SetProperty(ref _selectedSuyonggaInfoByLoadParam, value))
                {
                    if (_selectedSuyonggaInfoByLoadParam == null)
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.URGENT);

                        return;
                    }

                    SelectedSuyonggaInfo = _selectedSuyonggaInfoByLoadParam;
                }
            }
        }



        // fields: 이전 수용가이력정보 로드 매개변수에 의한 수용가 선택 정보
        private SuyonggaTotalInfoDtoViewModel _previousSuyonggaInfoByLoadParam;
        /// <summary>
        /// Filled by UpdatePreNexSuyongga, and cleared by both it and ChangeCurrentSuyongga when no
        /// neighbour can be found.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel PreviousSuyonggaInfoByLoadParam
        {
            get => _previousSuyonggaInfoByLoadParam;
            set => SetProperty(ref _previousSuyonggaInfoByLoadParam, value);
        }


        // fields: 이후 수용가이력정보 로드 매개변수에 의한 수용가 선택 정보
        private SuyonggaTotalInfoDtoViewModel _nextSuyonggaInfoByLoadParam;
        public SuyonggaTotalInfoDtoViewModel NextSuyonggaInfoByLoadParam
        {
            get => _nextSuyonggaInfoByLoadParam;
            set => SetProperty(ref _nextSuyonggaInfoByLoadParam, value);
        }



        // fields
        private SuyonggaSearchViewModel _suyonggaSearchVM;
        public SuyonggaSearchViewModel SuyonggaSearchVM
        {
            get => _suyonggaSearchVM;
            set => SetProperty(ref _suyonggaSearchVM, value);
        }




        // fields
        private bool _isRunCompleted;
        /// <summary>
        /// True after a search run completes, false after an item is picked from the results.
        /// </summary>
        public bool IsRunCompleted
        {
            get => _isRunCompleted;
            set => SetProperty(ref _isRunCompleted, value);
        }



        // fields
        private OverallBySuyonggaQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Besides holding the query bar, it carries SuyonggaTotalInfoList, the ordered list that
        /// previous/next navigation walks.
        /// </summary>
        public OverallBySuyonggaQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }



        // fields: 첨부파일 로우파일리스트 
        private List<FileInfoViewModel> _attatchedFileList = new List<FileInfoViewModel>();
        /// <summary>
        /// Raw result of the last attachment query. QueryAttatchedFile clears and refills it, and
        /// LoadViewBySelectedMenu copies it into FileRawDataList.
        /// </summary>
        public List<FileInfoViewModel> AttatchedFileList
        {
            get => _attatchedFileList;
            set => SetProperty(ref _attatchedFileList, value);
        }



        // field
        private const int _maxItemCapacity = 5;

        // commands
        public ICommand SelectedSuyonggaChangeCommand => _selectedSuyonggaChangeCommand ?? (_selectedSuyonggaChangeCommand = new RelayCommand<object>(OnSelectedSuyonggaChange, CanSelectedSuyonggaChange));
        private RelayCommand<object> _selectedSuyonggaChangeCommand;
        private bool CanSelectedSuyonggaChange(object obj)
        {
            return true;
        }
        /// <summary>
        /// The parameter must be a bool: true moves to the next record, false to the previous one,
        /// and any other value does nothing. The order of the two calls matters.
        /// ChangeCurrentSuyongga first moves the current record, then UpdatePreNexSuyongga
        /// recomputes the neighbours around the new position. For example, with list [A, B, C] and
        /// current B, true makes C current, so Previous becomes B and Next becomes null.
        /// </summary>
        private async void OnSelectedSuyonggaChange(object obj)
        {
            try
            {
                if (!CanSelectedSuyonggaChange(obj))
                {
                    return;
                }

                LogUtil.AddLog($"선택 수용가 변경: obj={obj}");

                if (obj is bool isNext)
                {
                    // 변경
                    ChangeCurrentSuyongga(QueryParameterVM.SuyonggaTotalInfoList, SelectedSuyonggaInfoByLoadParam, isNext);

                    // 이전/이후 수용가 갱신
                    UpdatePreNexSuyongga(QueryParameterVM.SuyonggaTotalInfoList, SelectedSuyonggaInfoByLoadParam);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        // commands
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// Export is allowed only when a command parameter is supplied.
        /// </summary>
        private bool CanExcelExport(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Checks the parameter and logs the export request with it.
        /// </summary>
        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj))
                {
                    return;
                }

                LogUtil.AddLog($"{FensaTia.Localization.Res.common_Excel} 내보내기: obj={obj}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        // commands
        public ICommand QueryCommand => _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
        private RelayCommand<object> _queryCommand;
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// Runs the query with QueryParameterVM, not with the command parameter. Any exception is
        /// logged rather than rethrown, because an async void method has no caller to receive it.
        /// </summary>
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
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// The base load runs first. IsLoaded stays false while this view model copies the incoming
        /// parameter into its own QueryParameterVM.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            LogUtil.AddLog($"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem} / LastAccessMenuItem = {MainVM.LastAccessMenuItem}");

            this.IsLoaded = false;

            // cast param (as DTO)
            if (loadParam is OverallBySuyonggaQueryParameterDtoViewModel queryParameterVM)
            {
                // default date
                DateTime now = DateTime.Today;

                // Takes the delivery filter from the parameter only when it is set, so a null
                // value keeps the current filter.
                if (queryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = queryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                }

                if (queryParameterVM.SelectedSuyonggaInfo == null)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.URGENT);
                }
                else
                {
                    // set
                    QueryParameterVM.SelectedSuyonggaInfo = queryParameterVM.SelectedSuyonggaInfo;
                    // The list must be copied before UpdatePreNexSuyongga below, which reads it
                    // from QueryParameterVM.
                    QueryParameterVM.SuyonggaTotalInfoList = queryParameterVM.SuyonggaTotalInfoList;


                    // Uses the parameter's selected file if it has one, otherwise the first loaded
                    // file. FirstOrDefault gives null when FileRawDataList is empty.
                    SelectedFileItem = queryParameterVM.SelectedFileItem ?? FileRawDataList.FirstOrDefault();

                    UpdatePreNexSuyongga(QueryParameterVM.SuyonggaTotalInfoList, QueryParameterVM.SelectedSuyonggaInfo);

                    // Both backing fields are assigned directly, which skips the setters' null
                    // toast and their LoadViewBySelectedMenu call. As a result, the title is
                    // rebuilt by hand below.
                    _selectedSuyonggaInfoByLoadParam = queryParameterVM.SelectedSuyonggaInfo;
                    _selectedSuyonggaInfo = queryParameterVM.SelectedSuyonggaInfo;


                    // Page.Title
                    TitleText = $"사진보기         {_selectedSuyonggaInfo?.SuyonggaInfo?.SuyonggaTitle}";

                    // In this branch _selectedSuyonggaInfo cannot be null, because it was just
                    // taken from a parameter value checked as non-null above.
                    if (_selectedSuyonggaInfo.HistoryBySuyonggaMaintenance != null)
                    {
                        string mngTypeDisplayName = _selectedSuyonggaInfo.HistoryBySuyonggaMaintenance.MngType.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                        if (!string.IsNullOrWhiteSpace(mngTypeDisplayName))
                        {
                            TitleText = $"{TitleText} [타입: {mngTypeDisplayName}]";
                        }
                    }


                    // Raised manually because the backing field was assigned without going through
                    // the setter.
                    OnPropertyChanged(nameof(SelectedSuyonggaInfo));
                }
            }
            else
            {
                // Whatever is in LogStr is written to the error log just below.
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
            }

            // Raised on every load path, including the mismatch path where the field was not
            // touched.
            OnPropertyChanged(nameof(SelectedSuyonggaInfoByLoadParam));

            this.IsLoaded = true;
        }

        public override void ResetVM([CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // This passes the LoadParam property rather than the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base initialisation runs first, then MessagingService is pointed at the shared
            // MessagingManager instance.
            base.InitMessaging(caller);

            this.MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// After the base handling, it opens the manual as a web menu using ManualLinkUrl.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Manual
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }



        // method: 
        public async Task<RunResult> QueryAttatchedFile(IEnumerable<string> maintenanceKeyList)
        {
            // Returns a failed RunResult straight away for a null or empty key list, before any
            // list is cleared. Otherwise it empties AttatchedFileList and FileRawDataList and runs
            // the remote query inside the progress wrapper. A success with at least one file
            // resizes MaxFileItemsCapacity and fills AttatchedFileList. It never fills
            // FileRawDataList itself; that is left to the caller.
            string errorLog = null;

            // 입력검증: suyPkMain
            if (maintenanceKeyList.IsNullOrEmpty())
            {
                errorLog = "maintenanceKeyList is NULL";

                return new(false, errorLog);
            }

            

            // QueryAttatchedFile 조회
            AttatchedFileList.Clear();
            // Clearing before the query means a failed or empty query leaves the viewer with no
            // files, never with the previous record's files.
            this.FileRawDataList.Clear();

            // Both variables are assigned inside the lambda and read after the wrapper has been
            // awaited.
            RunResult runResult = null;
            int fileCount = 0;

            await RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                var result = await MainVM.DataQueryCompletionPhotoOutputByPeriodByAttatchedFiles(maintenanceKeyList);


                runResult = result.QueryResult;
                if (runResult.IsSuccess)
                {
                    var dataList = result.ResultData.DataList;

                    // The capacity is set to the number of files returned. For example, 2 files
                    // make MaxFileItemsCapacity 2 instead of the default 5.
                    fileCount = dataList.Count();

                    var totalCount = result.ResultData.TotalCount;

                    LogUtil.AddLog($"totalCount={totalCount} / fileCount={fileCount}");

                    // A query that succeeds but returns no files is turned into a failure, so the
                    // caller shows an alert instead of an empty view.
                    if (fileCount <= 0)
                    {
                        errorLog = $"조회결과 파일이 없습니다!";
                        runResult = new(false, errorLog);
                    }
                    else
                    {
                        MaxFileItemsCapacity = fileCount;

                        if (!dataList.IsNullOrEmpty())
                        {
                            AttatchedFileList.AddRange(dataList);
                        }
                    }
                }
                else
                {
                    errorLog = result.ErrorLog;

                    // When the service gives no error text, the message is built from ResultCode,
                    // the error-code display and Reason.
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                    else
                    {
                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                }

                progress?.Report(FensaTia.Localization.Res.common_End ?? "");
            },
            FensaTia.Localization.Res.common_OnQuery,
            true);

            // The error is only logged here. Showing it to the user is up to the caller, through
            // the returned RunResult.
            if (!string.IsNullOrWhiteSpace(errorLog))
            {
                LogUtil.AddLog(errorLog, LogType.ERROR);
            }

            return runResult;
        }


        // method: 기준 수용가 정보에 따라 변경대상 수용가를 설정한다.
        private void ChangeCurrentSuyongga(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList, SuyonggaTotalInfoDtoViewModel currentSuyongga, bool isNext)
        {
            // Each guard below does the same things: it clears both neighbour properties, logs at
            // debug level, shows an urgent toast and returns without changing the current record.
            // A successful move assigns SelectedSuyonggaInfoByLoadParam, whose setter goes on to
            // SelectedSuyonggaInfo and the file load. The neighbours are not recalculated here,
            // which is why the caller runs UpdatePreNexSuyongga afterwards.
            string errorLog = null;

            if (currentSuyongga == null)
            {
                errorLog = "현재 수용가가 없습니다!";


                LogUtil.AddLog(errorLog, LogType.DEBUG);


                NextSuyonggaInfoByLoadParam = null;
                PreviousSuyonggaInfoByLoadParam = null;


                ToastAsync(errorLog, NotiLevel.URGENT);


                return;
            }

            if (suyonggaList.IsNullOrEmpty())
            {
                errorLog = "수용가 목록이 비었습니다!";


                LogUtil.AddLog(errorLog, LogType.DEBUG);


                NextSuyonggaInfoByLoadParam = null;
                PreviousSuyonggaInfoByLoadParam = null;


                ToastAsync(errorLog, NotiLevel.URGENT);
 

                return;
            }

            // The sequence is turned into a list for IndexOf, which matches by default equality.
            // The current record must therefore be equal to an entry in the list, usually the same
            // instance.
            var suyonggaInfoList = suyonggaList.ToList();

            var suyonggaInfoCount = suyonggaInfoList.Count();

            // A list with a single entry has no neighbour to move to.
            if (suyonggaInfoCount <= 1)
            {
                errorLog = "수용가 목록 항목이 1개입니다!";


                LogUtil.AddLog(errorLog, LogType.DEBUG);


                NextSuyonggaInfoByLoadParam = null;
                PreviousSuyonggaInfoByLoadParam = null;


                ToastAsync(errorLog, NotiLevel.URGENT);


                return;
            }

            var index = suyonggaInfoList.IndexOf(currentSuyongga);
            if (index == -1)
            {
                errorLog = "수용가 목록에서 현재 항목을 찾을수 없습니다!";


                LogUtil.AddLog(errorLog, LogType.DEBUG);


                NextSuyonggaInfoByLoadParam = null;
                PreviousSuyonggaInfoByLoadParam = null;


                ToastAsync(errorLog, NotiLevel.URGENT);


                return;
            }



            // 변경에 대상이 되는 수용가정보
            SuyonggaTotalInfoDtoViewModel previousSuyongga = null;
            SuyonggaTotalInfoDtoViewModel nextSuyongga = null;



            // Because the list has at least two entries at this point, index + 1 is always valid
            // when the current record is first. Moving back from the first record only toasts and
            // leaves the neighbour properties unchanged.
            if (index == 0)
            {
                // [처음] current 만 있는 경우: 다음 수용가가 없다.
                // [처음] NEXT 만 있는 경우: 다음 수용가 변경은 한번만 가능한다: NEXT → CURRENT, PREV 없음
                // prev 없다, next 가능하다, first: current 다음 하나만 이동 가능하다, current 에서 이전으로는 이동 불가능하다.
                if (isNext)
                {
                    nextSuyongga = suyonggaInfoList.ElementAt(index + 1);
                    SelectedSuyonggaInfoByLoadParam = nextSuyongga;
                }
                else
                {
                    errorLog = "첫번째 항목입니다!";


                    LogUtil.AddLog(errorLog, LogType.DEBUG);


                    ToastAsync(errorLog, NotiLevel.URGENT);


                    return;
                }
            }
            else if (index == suyonggaInfoCount - 1)
            {
                // [끝] current 만 있는 경우: 이전 수용가 변경은 한번만 가능한다: PREV → CURRENT, NEXT 없음
                // prev 있다, next 불가능하다, last: current 이전 하나만 이동 가능하다, current 에서 다음으로는 이동 불가능하다.
                // [끝] PREV 만 있는 경우: 이전 수용가가 없다.
                if (isNext)
                {
                    errorLog = "마지막 항목입니다!";


                    LogUtil.AddLog(errorLog, LogType.DEBUG);


                    ToastAsync(errorLog, NotiLevel.URGENT);


                    return;
                }
                else
                {
                    // On the last record only a backward move is possible. For example, in a list
                    // of 3 with index 2, the record at index 1 becomes current.
                    previousSuyongga = suyonggaInfoList.ElementAt(index - 1);
                    SelectedSuyonggaInfoByLoadParam = previousSuyongga;
                }
            }
            else
            {
                // prev 있다, next 있다, 2번째~뒤에서2번째: current 이전 & 다음으로 이동이 가능하다.
                // [일반] prev 및 next 있는 경우: 이전/다음 수용가 변경은 모두 가능하다: prev or next 변경가능
                previousSuyongga = suyonggaInfoList.ElementAt(index - 1);
                nextSuyongga = suyonggaInfoList.ElementAt(index + 1);

                // A middle record has both neighbours, and isNext picks which one becomes current.
                if (isNext)
                {
                    SelectedSuyonggaInfoByLoadParam = nextSuyongga;
                }
                else
                {
                    SelectedSuyonggaInfoByLoadParam = previousSuyongga;
                }
            }
        }
        // method: 기준 수용가 정보에 따라 이전/이후 수용가를 설정한다.
        private void UpdatePreNexSuyongga(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList, SuyonggaTotalInfoDtoViewModel currentSuyongga)
        {
            // 변경에 대상이 되는 수용가정보
            SuyonggaTotalInfoDtoViewModel previousSuyongga = null;
            // Uses the same position rules as ChangeCurrentSuyongga, but only sets the neighbour
            // properties and shows no toasts. For example, with [A, B, C, D]: current B gives
            // Previous A and Next C, current A gives Previous null and Next B, and current D gives
            // Previous C and Next null.
            SuyonggaTotalInfoDtoViewModel nextSuyongga = null;


            if (suyonggaList.IsNullOrEmpty() || currentSuyongga == null)
            {
                NextSuyonggaInfoByLoadParam = null;
                PreviousSuyonggaInfoByLoadParam = null;


                // SelectedSuyongga → 최초 출력값이다. currentSuyongga 과 비교를 통한 이전/이후 수용가 조회를 함으로 Clear 되면 안된다.

                return;
            }

            // A list of fewer than two entries, or a current record not found in it, leaves both
            // neighbours null.
            var suyonggaInfoList = suyonggaList.ToList();

            var suyonggaInfoCount = suyonggaInfoList.Count();

            if (suyonggaInfoCount <= 1)
            {
                NextSuyonggaInfoByLoadParam = null;
                PreviousSuyonggaInfoByLoadParam = null;

                return;
            }

            var index = suyonggaInfoList.IndexOf(currentSuyongga);
            if (index == -1)
            {
                NextSuyonggaInfoByLoadParam = null;
                PreviousSuyonggaInfoByLoadParam = null;

                return;
            }

            if (index == 0)
            {
                nextSuyongga = suyonggaInfoList.ElementAt(index + 1);

                PreviousSuyonggaInfoByLoadParam = null;
                NextSuyonggaInfoByLoadParam = nextSuyongga;
            }
            else if (index == suyonggaInfoCount - 1)
            {
                previousSuyongga = suyonggaInfoList.ElementAt(index - 1);

                PreviousSuyonggaInfoByLoadParam = previousSuyongga;
                NextSuyonggaInfoByLoadParam = null;
            }
            else
            {
                previousSuyongga = suyonggaInfoList.ElementAt(index - 1);
                nextSuyongga = suyonggaInfoList.ElementAt(index + 1);

                PreviousSuyonggaInfoByLoadParam = previousSuyongga;
                NextSuyonggaInfoByLoadParam = nextSuyongga;
            }
        }
        // method: 수용가이력정보(총괄) 조회
        private async Task QuerySuyonggaMaintenanceTotalHistoryResult(SuyonggaTotalInfoDtoViewModel suyonggaInfo, ProjectSearchType projectSearchType, bool isIncludeRawImage)
        {
            // Returns without querying when the record or its SuyonggaInfo is null. Otherwise it
            // loads the maintenance history for SuyPkMain and stores it in
            // SuyonggaMaintenanceTotalHistoryResult. It then writes the chosen image lists back
            // onto the record it was given.
            try
            {
                LogUtil.AddLog($"수용가 이력조회");

                string errorLog = null;

                // 입력검증
                if (suyonggaInfo?.SuyonggaInfo == null)
                {
                    return;
                }

                string suyPkMain = suyonggaInfo.SuyonggaInfo.SuyPkMain;

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                    var result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceHistoryWithImage(suyPkMain, projectSearchType, isIncludeRawImage);

                    var runResult = result.QueryResult;
                    if (runResult.IsSuccess)
                    {
                        this.SuyonggaMaintenanceTotalHistoryResult = result.ResultData;

                        if (SuyonggaMaintenanceTotalHistoryResult != null)
                        {
                            var fileListByRemoteUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnit;
                            var thumbListByRemoteUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnitThumbnailList;
                            var imageListByRemoteUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByRemoteUnitImageList;
                            // A null list counts as zero, so the choice below never enumerates
                            // null.
                            int thumbCountByRemoteUnit = thumbListByRemoteUnit != null ? thumbListByRemoteUnit.Count() : 0;
                            int fileCountByRemoteUnit = imageListByRemoteUnit != null ? imageListByRemoteUnit.Count() : 0;

                            LogUtil.AddLog($"thumbCountByRemoteUnit={thumbCountByRemoteUnit} / fileCountByRemoteUnit={fileCountByRemoteUnit}");

                            // Full images win over thumbnails, and an empty sequence is used when
                            // neither is present. For example, 3 images and 5 thumbnails give the
                            // 3 images. The remote-unit choice is copied with ToList.
                            if (fileCountByRemoteUnit > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = imageListByRemoteUnit.ToList();
                            }
                            else if (thumbCountByRemoteUnit > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = thumbListByRemoteUnit.ToList();
                            }
                            else
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailList = Enumerable.Empty<FileInfoViewModel>();
                            }

                            var fileListByMeterUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnit;
                            var thumbListByMeterUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnitThumbnailList;
                            var imageListByMeterUnit = SuyonggaMaintenanceTotalHistoryResult?.SuyonggaMaintenanceHistoryByMeterUnitImageList;
                            int thumbCountByMeterUnit = thumbListByMeterUnit != null ? thumbListByMeterUnit.Count() : 0;
                            int fileCountByMeterUnit = imageListByMeterUnit != null ? imageListByMeterUnit.Count() : 0;

                            LogUtil.AddLog($"thumbCountByMeterUnit={thumbCountByMeterUnit} / fileCountByMeterUnit={fileCountByMeterUnit}");

                            if (fileCountByMeterUnit > 0)
                            {
                                // The meter-unit lists are assigned as they are, without the
                                // ToList copy used for the remote unit above.
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = imageListByMeterUnit;
                            }
                            else if (thumbCountByMeterUnit > 0)
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = thumbListByMeterUnit;
                            }
                            else
                            {
                                suyonggaInfo.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = Enumerable.Empty<FileInfoViewModel>();
                            }
                        }
                        else
                        {
                            // A successful call with no result data is still reported as an error.
                            errorLog = "결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                        }
                    }
                    else
                    {
                        errorLog = result.ErrorLog;

                        if (string.IsNullOrWhiteSpace(errorLog))
                        {
                            errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                        else
                        {
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                        }
                    }

                    progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                },
                FensaTia.Localization.Res.common_OnQuery,
                true);

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    // IsBusy is cleared before the alert is shown.
                    IsBusy = false;

                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        // method: 
        private async Task LoadViewBySelectedMenu(SuyonggaTotalInfoDtoViewModel selectedSuyonggaInfo)
        {
            // Three guards come first: no record, no maintenance history, or a blank
            // MaintenanceKey. Each shows an urgent toast and stops before any query, so the
            // current files stay as they are.
            if (selectedSuyonggaInfo == null)
            {
                (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!", NotiLevel.URGENT);

                return;
            }

            if (selectedSuyonggaInfo.HistoryBySuyonggaMaintenance == null)
            {
                (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가의 유지관리 이력정보가 없습니다!", NotiLevel.URGENT);

                return;
            }

            if (string.IsNullOrWhiteSpace(selectedSuyonggaInfo.HistoryBySuyonggaMaintenance.MaintenanceKey))
            {
                (ParentViewModel as IOverlay)?.ToastAsync("유효한 유지관리 키가 없습니다!", NotiLevel.URGENT);

                return;
            }

            // default date
            DateTime now = DateTime.Today;

            // QueryAttatchedFile takes a collection of keys, so the single key is wrapped in a
            // one-element list.
            List<string> maintenanceKeyList = new List<string>() { selectedSuyonggaInfo.HistoryBySuyonggaMaintenance.MaintenanceKey };



            // QueryAttatchedFile 조회
            var result = await QueryAttatchedFile(maintenanceKeyList);
            if (result.IsSuccess)
            {
                // 결과가 3개가 아닐수도 있다. ATTADD1, ATTADD2, ATTADD3 파일 중 2개만 있을수도 있다.
                FileRawDataList.AddRange(AttatchedFileList);


                // 파일저장 부분폴더 이름
                bool isSaveSubFolderNameBasedOnCityCode = false;
                // Each folder-name part is used only when its column type is among
                // MainVM.CheckedDataGridColumnTypeList. The Suyongga-number part is enabled by
                // either of two column types.
                if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.시군구))
                {
                    // 읍/면/동
                    isSaveSubFolderNameBasedOnCityCode = true;
                }

                bool isSaveSubFolderNameBasedOnCustomerNumber = false;
                if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.고객번호))
                {
                    // 전자접수번호
                    isSaveSubFolderNameBasedOnCustomerNumber = true;
                }

                bool isSaveSubFolderNameBasedOnSuyongNumber = false;
                if (MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.수용가번호) || MainVM.CheckedDataGridColumnTypeList.Contains(DataColumnType.관리번호))
                {
                    // 관리번호	접수구분
                    isSaveSubFolderNameBasedOnSuyongNumber = true;
                }



                // Parts are added in a fixed order: city display name, customer number, Suyongga
                // number. They are joined with underscores, and blank parts are skipped. For
                // example, city C, customer 123 and a blank number give C_123. If no part applies,
                // the name stays null.
                string saveSubFolderName = null;

                if (isSaveSubFolderNameBasedOnCityCode)
                {
                    if (!string.IsNullOrWhiteSpace(selectedSuyonggaInfo.CityCdInfo?.MstDisplayName))
                    {
                        saveSubFolderName = (selectedSuyonggaInfo.CityCdInfo.MstDisplayName) ?? "";
                    }
                }

                if (isSaveSubFolderNameBasedOnCustomerNumber)
                {
                    if (!string.IsNullOrWhiteSpace(selectedSuyonggaInfo.SuyonggaInfo?.CustomerNumber))
                    {
                        if (string.IsNullOrWhiteSpace(saveSubFolderName))
                        {
                            saveSubFolderName = (selectedSuyonggaInfo.SuyonggaInfo.CustomerNumber) ?? "";
                        }
                        else
                        {
                            saveSubFolderName = $"{saveSubFolderName}_{selectedSuyonggaInfo.SuyonggaInfo.CustomerNumber}";
                        }
                    }
                }

                if (isSaveSubFolderNameBasedOnSuyongNumber)
                {
                    if (!string.IsNullOrWhiteSpace(selectedSuyonggaInfo.SuyonggaInfo?.SuyonggaNumber))
                    {
                        if (string.IsNullOrWhiteSpace(saveSubFolderName))
                        {
                            saveSubFolderName = (selectedSuyonggaInfo.SuyonggaInfo.SuyonggaNumber) ?? "";
                        }
                        else
                        {
                            saveSubFolderName = $"{saveSubFolderName}_{selectedSuyonggaInfo.SuyonggaInfo.SuyonggaNumber}";
                        }
                    }
                }

                // May be set to null when no column applies or every applicable value is blank.
                FileSaveSubFolderName = saveSubFolderName;



                // A successful query guarantees at least one file, so the first file is selected.
                this.SelectedFileItem = this.FileRawDataList.FirstOrDefault();
            }
            else
            {
                // On failure the query's Reason, such as the no-files message, is shown in an
                // alert.
                DialogManager.Alert(this.Overlay, result.Reason);
            }
        }
        // method: 조회
        public async Task QueryAsync(object loadParam)
        {
            // Checks only that loadParam has the expected type. The two checks after that read the
            // QueryParameterVM property, not loadParam. The progress block currently reports only
            // the begin and end stages. Every problem ends up in LogStr, which is logged and
            // alerted once. The finally block always clears LogStr and IsBusy, so the next call
            // starts empty.
            try
            {
                if (loadParam is OverallBySuyonggaQueryParameterDtoViewModel)
                {
                    if (QueryParameterVM == null)
                    {
                        LogStr = "조회 파라미터가 없습니다!";
                    }
                    else if (QueryParameterVM.SelectedSuyonggaInfo == null)
                    {
                        // Asks the user to search for and pick a Suyongga before querying.
                        LogStr = $"{FensaTia.Localization.Res.common_NoSelectedSuyongga} \r\n수용가를 검색하여 대상 수용가를 선택하세요!";
                    }
                    else
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                            progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                        },
                        FensaTia.Localization.Res.common_OnQuery,
                        true);
                    }
                }
                else
                {
                    string errorLog = $"loadParam type mismatch: {loadParam}";

                    // If LogStr already holds text, the new message is appended after a dashed
                    // separator instead of replacing it.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = errorLog ?? "";
                    }
                    else
                    {
                        LogStr = $"{LogStr}\r\n---------------\r\n{errorLog}";
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                // The finally block runs after this and clears LogStr and IsBusy again.
                IsBusy = false;
            }
            finally
            {
                // Runs on every exit, including after the alert, so stale text cannot carry into
                // the next call.
                LogStr = "";
                IsBusy = false;
            }
        }
    }
}
