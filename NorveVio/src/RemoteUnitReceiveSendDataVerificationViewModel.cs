/*
 * Backs a dialog that shows the outcome of a remote unit communication test. LoadAsync receives a
 * SuyonggaTotalInfoDtoViewModel, and QueryAsync looks up the test result for that object's remote
 * unit key and stores it in RmUnitRcvSendDataVerificationDtoVM. Three read-only note strings are
 * computed from the ISP type and the result's meter state, and QueryAsync raises change
 * notifications for them after each query. The query outcome and the analyze-view toggle decide
 * whether Excel export or copying the raw received string is offered. LoadAsync must set
 * SuyonggaTotalInfo before QueryAsync runs, and the retry command reuses that stored value.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public class RemoteUnitReceiveSendDataVerificationViewModel : DialogViewModel
    {
        #region [Field/Instance]

        /// <summary>
        /// Holds the latest test result. QueryAsync replaces the whole object rather than changing
        /// its fields, and the setter raises the change notification for that swap.
        /// </summary>
        private RemoteUnitCommTestResultByParseResultInfoDtoViewModel _rmUnitRcvSendDataVerificationDtoVM;
        
        /// <summary>
        /// Set by LoadAsync. QueryAsync reads it for the remote unit key, and Excel export reads it
        /// for the header entry, so both depend on this being assigned first.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;

        /// <summary>
        /// Starts true, but the setter's branch logic does not run for this initial value. Until
        /// the setter or QueryAsync assigns them, IsUseExcelExport and IsUseResultCopy both stay
        /// false.
        /// </summary>
        public bool _isAnalyzeInfoViewChecked = true;
        
        public bool _isUseExcelExport;
        public bool _isUseResultCopy;

        #endregion

        #region [Property] &Mainwindow

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public RemoteUnitCommTestResultByParseResultInfoDtoViewModel RmUnitRcvSendDataVerificationDtoVM
        {
            get => _rmUnitRcvSendDataVerificationDtoVM;
            set => SetProperty(ref _rmUnitRcvSendDataVerificationDtoVM, value);
        }
        
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
        {
            get => _suyonggaTotalInfo;
            set => SetProperty(ref _suyonggaTotalInfo, value);
        }

        public bool IsAnalyzeInfoViewChecked
        {
            get => _isAnalyzeInfoViewChecked;
            set
            {
                // The branches run on every assignment, even when the value is unchanged, because
                // the SetProperty result is not checked. Export is enabled only when the toggle is
                // checked and the verify state is 검증성공. Every other combination, including a null
                // result, enables copy and disables export.
                SetProperty(ref _isAnalyzeInfoViewChecked, value);

                if (IsAnalyzeInfoViewChecked)
                {
                    if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultVerify == CommTestResultVerify.검증성공)
                    {
                        IsUseExcelExport = true;
                        IsUseResultCopy = false;
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultVerify == CommTestResultVerify.검증여부_확인불가)
                    {
                        IsUseExcelExport = false;
                        IsUseResultCopy = true;
                    }
                    else
                    {
                        IsUseExcelExport = false;
                        IsUseResultCopy = true;
                    }
                }
                else
                {
                    IsUseExcelExport = false;
                    IsUseResultCopy = true;
                }
            }
        }

        public bool IsUseExcelExport
        {
            get => _isUseExcelExport;
            set => SetProperty(ref _isUseExcelExport, value);
        }

        public bool IsUseResultCopy
        {
            get => _isUseResultCopy;
            set => SetProperty(ref _isUseResultCopy, value);
        }

        /// <summary>
        /// Computed on each read with no backing field, so QueryAsync must raise a notification for
        /// bindings to refresh. A null SuyonggaTotalInfo or CompanyInfoDtoInfo makes every
        /// comparison false and gives "---". Example: Company_Relay with 검침실패 gives the same span
        /// text as 검침성공, 검침여부_확인불가 gives "---, ", and any other meter value, or a null result,
        /// gives ", ".
        /// </summary>
        public string CommTestResultAreaNote
        {
            get
            {
                string retStr = string.Empty;

                if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.Company_Direct)
                {
                    // Within each ISP branch, success and failure give the same text. Only the
                    // Company_Direct text differs from the other four types, and only by its final
                    // syllable.
                    if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        retStr = "(계량기~원격단말기), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        retStr = "(계량기~원격단말기), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        retStr = "---, ";
                    }
                    else
                    {
                        retStr = ", ";
                    }
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.SKT)
                {
                    if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        retStr = "(계량기~원격단말기간), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        retStr = "(계량기~원격단말기간), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        retStr = "---, ";
                    }
                    else
                    {
                        retStr = ", ";
                    }
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.KT)
                {
                    if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        retStr = "(계량기~원격단말기간), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        retStr = "(계량기~원격단말기간), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        retStr = "---, ";
                    }
                    else
                    {
                        retStr = ", ";
                    }
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.LG_UPlus)
                {
                    if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        retStr = "(계량기~원격단말기간), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        retStr = "(계량기~원격단말기간), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        retStr = "---, ";
                    }
                    else
                    {
                        retStr = ", ";
                    }
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.Company_Relay)
                {
                    if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        retStr = "(계량기~원격단말기간), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        retStr = "(계량기~원격단말기간), ";
                    }
                    else if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        retStr = "---, ";
                    }
                    else
                    {
                        retStr = ", ";
                    }
                }
                else
                {
                    // This no-match text has no trailing ", ", unlike every matched case above.
                    retStr = "---";
                }
                
                return retStr;
            }
        }

        /// <summary>
        /// Depends only on the ISP type, and the meter state is ignored. The types checked second
        /// and third share one path text, and the other matched types each have their own.
        /// Unmatched or null input gives "---".
        /// </summary>
        public string CommTestResultRcvAreaNote
        {
            get
            {
                string retStr = string.Empty;

                if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.Company_Direct)
                {
                    retStr = "(원격단말기~통신사 플랫폼), ";
                }
                else if(SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.SKT)
                {
                    retStr = "(원격단말기~통신사 플랫폼~수신서버), ";
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.KT)
                {
                    retStr = "(원격단말기~통신사 플랫폼~수신서버), ";
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.LG_UPlus)
                {
                    retStr = "(원격단말기~단말기업체 중계서버~수신서버), ";
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.Company_Relay)
                {
                    retStr = "(원격단말기~수신서버), ";
                }
                else
                {
                    retStr = "---";
                }
                
                return retStr;
            }
        }

        /// <summary>
        /// Every matched ISP type gives the same text. Only the unmatched or null case gives "---".
        /// </summary>
        public string CommTestResultVerifyAreaNote
        {
            get
            {
                string retStr = string.Empty;

                if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.Company_Direct)
                {
                    retStr = "(데이터 파싱분석) ";
                }
                else if(SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.SKT)
                {
                    retStr = "(데이터 파싱분석) ";
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.KT)
                {
                    retStr = "(데이터 파싱분석) ";
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.LG_UPlus)
                {
                    retStr = "(데이터 파싱분석) ";
                }
                else if (SuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspType == IspType.Company_Relay)
                {
                    retStr = "(데이터 파싱분석) ";
                }
                else
                {
                    retStr = "---";
                }
                
                return retStr;
            }
        }

        /// <summary>
        /// Reads MainVM.AppConfig on every get, so MainVM must already be set; the constructor does
        /// this. Returns false only for AuthorityTarget.고객사, and true for any other target.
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
                {
                    return true;
                }
            }
        }

        #endregion

        #region [Command] Bind

        /// <summary>
        /// Each command is built on first access and cached in its backing field below, so repeated
        /// reads from bindings return the same instance.
        /// </summary>
        public ICommand CommunicationGuideDocumentDownCommand => _communicationGuideDocumentDownCommand ??= new RelayCommand<object>(OnCommunicationGuideDocumentDown);
        public ICommand CommDataVerificationToolCommand => _commDataVerificationToolCommand ??= new RelayCommand<object>(OnCommDataVerificationTool);
        public ICommand CommTestReTryCommand => _commTestReTryCommand ??= new RelayCommand<object>(OnCommTestReTry);
        public ICommand OriginConDataCopyCommand => _originConDataCopyCommand ??= new RelayCommand<object>(OnOriginConDataCopy);
        /// <summary>
        /// The only command with a can-execute check. CanExcelExport returns true for any
        /// parameter, and OnExcelExport calls it again before doing any work.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ??= new RelayCommand<object>(OnExcelExport, CanExcelExport);
        
        private RelayCommand<object> _communicationGuideDocumentDownCommand;
        private RelayCommand<object> _commDataVerificationToolCommand;
        private RelayCommand<object> _commTestReTryCommand;
        private RelayCommand<object> _originConDataCopyCommand;
        private RelayCommand<object> _excelExportCommand;

        #endregion

        #region [ Method ] ---------------------------------------------

        /// <summary>
        /// Takes the singleton main view model and copies its user info at construction, so later
        /// changes to AppConfig.UserInfo are not picked up. The first result object is created with
        /// this instance as its parent, so bindings have a non-null object before any query.
        /// </summary>
        public RemoteUnitReceiveSendDataVerificationViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "지정기기통신사데이터검증 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            RmUnitRcvSendDataVerificationDtoVM = new RemoteUnitCommTestResultByParseResultInfoDtoViewModel(this);
        }

        /// <summary>
        /// Only shows a toast, which is not awaited. The catch therefore sees only synchronous
        /// failures, such as a null reference when ParentViewModel does not implement IOverlay.
        /// </summary>
        public async void OnCommunicationGuideDocumentDown(object obj)
        {
            try
            {
                (ParentViewModel as IOverlay).ToastAsync("준비중입니다.");
            }
            catch (Exception ex)
            {
                // An async void handler has no caller to pass an exception to. Failures are logged
                // here with their type, message and stack trace at ERROR level, and IsBusy is
                // cleared; the handlers below follow the same pattern.
                string log = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(log, LogType.ERROR);
                IsBusy = false;
            }
        }

        public async void OnCommDataVerificationTool(object obj)
        {
            try
            {
                string log = $"통신원본 검증유틸: obj={obj}";
                // Logs the command parameter, then awaits the overlay menu request so that
                // failures in opening the menu reach the catch below.
                LogUtil.AddLog(log);
                
                await Overlay.RequestMenu(MenuType.통신원본검증유틸);
            }
            catch (Exception ex)
            {
                string log = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(log, LogType.ERROR);
                IsBusy = false;
            }
        }

        public async void OnCommTestReTry(object obj)
        {
            try
            {
                // QueryAsync catches its own exceptions and clears IsBusy in its finally block, so
                // this catch sees only failures that escape it.
                await QueryAsync(SuyonggaTotalInfo);
            }
            catch (Exception ex)
            {
                string log = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(log, LogType.ERROR);
                IsBusy = false;
            }
        }

        public async void OnOriginConDataCopy(object obj)
        {
            try
            {
                // Acts only when the command parameter is the result view model; any other
                // parameter, including null, does nothing. A null ParseResult or an empty InputStr
                // shows the "nothing to copy" toast instead of touching the clipboard.
                if (obj is RemoteUnitCommTestResultByParseResultInfoDtoViewModel infoVM)
                {
                    if (string.IsNullOrEmpty(infoVM.ParseResult?.InputStr))
                    {
                        (ParentViewModel as IOverlay).ToastAsync("복사할 값이 없습니다.");
                    }
                    else
                    {
                        UtilUI.SetClipboardText(infoVM.ParseResult?.InputStr);
                        (ParentViewModel as IOverlay).ToastAsync("복사되었습니다.");
                    }
                }
            }
            catch (Exception ex)
            {
                string log = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(log, LogType.ERROR);
                IsBusy = false;
            }
        }

        private bool CanExcelExport(object obj)
        {
            return true;
        }

        private async void OnExcelExport(object obj)
        {
            try
            {
                if (!CanExcelExport(obj)) return;
                
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}", LogType.DEBUG);

                // A missing parse result ends the command before IsBusy is raised, so no busy
                // state is left behind.
                if (RmUnitRcvSendDataVerificationDtoVM.ParseResult == null)
                {
                    return;
                }
                
                IsBusy = true;

                string filepath = UtilExcel.OpenExcelSaveDialog("통신시험");

                // An empty path means the save dialog returned nothing. This return still passes
                // through finally, which clears the IsBusy set just above.
                if(string.IsNullOrEmpty(filepath)) return;
                
                // Uses this view model's own progress wrapper, not the parent overlay's wrapper
                // that QueryAsync uses.
                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                        LogType.DEBUG);
                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                
                    List<Dictionary<string, string>> dics = new();
                    // The row dictionaries are built on a thread-pool thread. Only this one task
                    // fills dics, and it is read only after the await, so the list is never
                    // accessed from two threads at once. Each ParseItemList item becomes one
                    // dictionary whose columns are fixed for MenuType.통신시험.
                    await Task.Run(() =>
                    {
                        foreach (var item in RmUnitRcvSendDataVerificationDtoVM.ParseResult.ParseItemList.Select(c => c))
                        {
                            Dictionary<string, string> dic = new();
                        
                            ExcelConvertManager.FixColumnAdd(MenuType.통신시험, dic, item);
                        
                            dics.Add(dic);
                        }
                    });
                    // Conversion and file writing run after the await, back on the wrapper's flow.
                    DataTable dt = UtilExcel.ConvertToDataTable(dics);

                    Dictionary<string, string> addInfo = new Dictionary<string, string>();
                    // The extra info written with the table has a single entry: SuyName, or an
                    // empty string when SuyonggaInfo is null.
                    addInfo.Add("수용가명", SuyonggaTotalInfo.SuyonggaInfo?.SuyName ?? "");
                    UtilExcel.PagingExcelExport(filepath, "통신시험", addInfo, dt);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
            }
            catch (Exception ex)
            {
                string log = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(log, LogType.ERROR);
            }
            finally
            {
                // Clears IsBusy on every exit path, including the early return after the save
                // dialog.
                IsBusy = false;
            }
        }

        #endregion

        #region [Virtual Method]

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            // The manual menu request below is not awaited. The method returns before the page
            // opens, and any failure of that request is not observed here.
            base.OnManualView(obj);

            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false,
                null, MenuType.NONE, ManualLinkUrl);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Only a SuyonggaTotalInfoDtoViewModel parameter triggers a query; any other parameter
            // runs only the base load. The property is assigned before the query because
            // QueryAsync reads the key from it rather than from its argument.
            if (loadParam is SuyonggaTotalInfoDtoViewModel param)
            {
                SuyonggaTotalInfo = param;

                await QueryAsync(param);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Set after base setup, using the singleton messaging manager.
            MessagingService = MessagingManager.Instance;

        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        /// <summary>
        /// Runs inside the parent overlay's progress wrapper, so ParentViewModel must implement
        /// IOverlay. The lambda records problems in errorLog instead of showing them. The alert is
        /// raised only after the wrapper returns, so it appears once progress has closed.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            string errorLog = null;

            try
            {
                await (ParentViewModel as IOverlay).RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                        LogType.DEBUG);
                    progress?.Report(Res.common_Query + ": " + Res.common_Begin);
                
                    // Prefers the key from RemoteUnitInfo and falls back to the unidentified
                    // receive-data key. When both are null, the whitespace check below treats the
                    // result as missing.
                    string remoteUnitKey = SuyonggaTotalInfo.RemoteUnitInfo?.RemoteUnitKey ?? SuyonggaTotalInfo.RemoteUnitUnidentifiedReceiveDataDtoVM?.RmUnitKey;
                
                    if (string.IsNullOrWhiteSpace(remoteUnitKey))
                    {
                        errorLog = "원격 단말기 키가 없습니다!";
                    }
                    else
                    {
                        // The received data of the last 780 minutes are checked, as the install
                        // screen's communication test asks.
                        DataQueryResult<RemoteUnitCommTestResultByParseResultInfoDtoViewModel> retInfo =
                            await MainVM.DataQueryCommunicationTest(remoteUnitKey, 780);

                        // On failure, the query's own error text becomes errorLog, or an empty
                        // string if it has none. An empty errorLog produces no alert after the
                        // wrapper returns.
                        if (retInfo.QueryResult.IsSuccess)
                        {
                            RmUnitRcvSendDataVerificationDtoVM = retInfo.ResultData;

                            // The three notes have no backing fields and depend on the new result,
                            // so bindings keep showing stale text without these notifications.
                            OnPropertiesChanged(nameof(CommTestResultAreaNote));
                            OnPropertiesChanged(nameof(CommTestResultRcvAreaNote));
                            OnPropertiesChanged(nameof(CommTestResultVerifyAreaNote));


                            // On success, both outcomes of this check enable export and disable
                            // copy, whatever the verify state is.
                            if (RmUnitRcvSendDataVerificationDtoVM?.CommTestResultVerify == CommTestResultVerify.검증성공)
                            {
                                IsUseExcelExport = true;
                                IsUseResultCopy = false;
                            }
                            else
                            {
                                IsUseExcelExport = true;
                                IsUseResultCopy = false;
                            }
                        }
                        else
                        {
                            errorLog = retInfo.ErrorLog ?? "";
                            LogUtil.AddLog(errorLog, LogType.ERROR);

                            // A failed query replaces the old result with an empty object that has
                            // no parent, so the dialog shows no data instead of a previous result.
                            RmUnitRcvSendDataVerificationDtoVM = new RemoteUnitCommTestResultByParseResultInfoDtoViewModel(null);

                            IsUseExcelExport = false;
                            IsUseResultCopy = true;
                        }
                    }
 
                    progress?.Report(Res.common_Query + ": " + Res.common_End);
                }, message: "통신시험");

                // errorLog is non-empty here only when the key was missing or the query failed
                // with error text.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                string log = $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}";
                LogUtil.AddLog(log, LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // Clears LogStr and IsBusy whether the query succeeded, failed or threw.
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion
    }
}
