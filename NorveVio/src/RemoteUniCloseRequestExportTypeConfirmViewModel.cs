/*
 * Lets the user pick which remote units go into a cancellation request, choose how to split them
 * into Excel files, write those files and then submit the cancellation. LoadAsync must run first:
 * it takes the unit list as its load parameter and assigns ImportTargetList, whose setter fills
 * the two counts. Ok filters that list, groups its rows into a dictionary of file key to rows,
 * asks for a folder and writes one workbook per key. Only when no save failure was logged does Ok
 * hand the unit keys to RemoteUnitSetCancelQueryAsync. LogStr carries error text between these
 * steps and is cleared after each alert.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using EldaVio;
using LanvoRix;
using ObvoTo;
#nullable disable

namespace NorveVio
{
    /// <summary>원격검침단말기 해지신청 출력방식 재확인 ViewModel</summary>
    /// <remarks>수용가단위 관리 > 원격단말기 > 해지신청 > 해지파일(출력)</remarks>
    public class RemoteUniCloseRequestExportTypeConfirmViewModel : CommonTextContentsInputViewModel
    {
        #region [필드선언]
        /// <summary>
        /// Defaults to true so that the "selected only" choice starts checked; Ok itself reads only
        /// IsAllSelectedExport to decide the filter.
        /// </summary>
        private bool _isNotTerminateSelectedExport = true;
        private bool _isAllSelectedExport;
        private int _notTerminateSelectedCount;
        private int _allSelectedCount;
        /// <summary>
        /// Defaults to true; when Ok finds IsCommTypeExport false it takes the
        /// type-and-manufacturer branch, so IsCommTypeByCompanyExport is never read directly.
        /// </summary>
        private bool _isCommTypeExport = true;
        private bool _isCommTypeByCompanyExport;
        /// <summary>
        /// Backing list set by LoadAsync; Ok filters and groups it, so it must be assigned before
        /// Ok runs.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _importTargetList;
        #endregion [필드선언]
        #region [생성자]
        public RemoteUniCloseRequestExportTypeConfirmViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "해지신청 출력방식 재확인 VM";
            // MainVM is init-only, so it is bound to the shared ViewModelMain here and supplies
            // both the user info and the close query used later.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;
        }
        #endregion [생성자]
        #region [MainVM]
        public ViewModelMain MainVM { get; init; }
        /// <summary>유저 기본정보(<see cref="UserItemInfo"/>)</summary>
        public UserItemInfo UserInfo { get; set; }
        #endregion [MainVM]
        #region Properties

        /// <summary>선택분만 출력 여부(default: true)</summary>
        public bool IsNotTerminateSelectedExport
        {
            get => _isNotTerminateSelectedExport;
            set => SetProperty(ref _isNotTerminateSelectedExport, value);
        }
        /// <summary>전체 출력인지 여부</summary>
        public bool IsAllSelectedExport
        {
            get => _isAllSelectedExport;
            set => SetProperty(ref _isAllSelectedExport, value);
        }
        /// <summary>선택분만 담긴 리스트 카운트</summary>
        public int NotTerminateSelectedCount
        {
            get => _notTerminateSelectedCount;
            set => SetProperty(ref _notTerminateSelectedCount, value);
        }
        /// <summary>전체 리스트 카운트</summary>
        public int AllSelectedCount
        {
            get => _allSelectedCount;
            set => SetProperty(ref _allSelectedCount, value);
        }
        /// <summary>통신유형으로 출력</summary>
        public bool IsCommTypeExport
        {
            get => _isCommTypeExport;
            set => SetProperty(ref _isCommTypeExport, value);
        }
        /// <summary>통신유형별 제조사 출력</summary>
        public bool IsCommTypeByCompanyExport
        {
            get => _isCommTypeByCompanyExport;
            set => SetProperty(ref _isCommTypeByCompanyExport, value);
        }
        /// <summary>가져오기 대상이어서 보여질 대상</summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ImportTargetList
        {
            get => _importTargetList;
            set
            {
                // The counts are recomputed only when the reference actually changes, and both are
                // reset to zero first so a null or empty list shows zeros.
                if (SetProperty(ref _importTargetList, value))
                {
                    AllSelectedCount = 0;
                    NotTerminateSelectedCount = 0;
                    if (!_importTargetList.IsNullOrEmpty())
                    {
                        AllSelectedCount = _importTargetList.Count();
                        // A row counts only when TerminatedRmUnitDataInfo exists and
                        // IsTerminationBaseDt is false; a null info compares as null, not false.
                        // Example: 5 rows, 2 false, 1 true, 2 with no info gives AllSelectedCount
                        // 5 and NotTerminateSelectedCount 2.
                        NotTerminateSelectedCount = _importTargetList.Where(c => c.TerminatedRmUnitDataInfo?.IsTerminationBaseDt == false).Count(); //이들만 출력
                    }
                }
            }
        }

        #endregion Properties

        /// <summary>Hierarchy폐지를 위한 void 허용</summary>
        public override async void Ok(object obj)
        {
            try
            {
                string filename = "통신사 해지신청 목록({0})_{1}.xlsx";
                IEnumerable<SuyonggaTotalInfoDtoViewModel> target;
                // This uses the same predicate as NotTerminateSelectedCount, so the exported row
                // count matches the number shown to the user.
                if (IsAllSelectedExport)
                    target = ImportTargetList;
                else
                    target = ImportTargetList.Where(c => c.TerminatedRmUnitDataInfo?.IsTerminationBaseDt == false);
                // This Select is deferred, so the keys are only read from target when
                // RemoteUnitSetCancelQueryAsync enumerates them.
                IEnumerable<string> rmkeys = target.Select(c => c.RemoteUnitInfo.RemoteUnitKey);
                Dictionary<string, List<RmUnitCloseData>> dic = new();
                // Each dictionary entry becomes one Excel file, so the grouping chosen here
                // decides how many files are written.
                if (IsCommTypeExport)
                {
                    //통신유형별로
                    foreach (var type in target.Select(c => c.CompanyTypeDtoInfo?.IspCommType).Distinct())
                    {
                        List<RmUnitCloseData> datas = target.Where(c => c.CompanyTypeDtoInfo?.IspCommType == type).Select(c => new RmUnitCloseData()
                        {
                            CompanyName = c.ProjectCompanyInfo?.CompanyName,
                            CTN = c.RemoteUnitInfo?.Ctn,
                            UUID = c.RemoteUnitInfo?.ImeiUuid,
                        }).ToList();
                        // The keys come from Distinct values, so each type is added once and Add
                        // does not meet a duplicate.
                        dic.Add(type.ToString(), datas);
                    }
                }
                else
                {
                    //통신유형별 제조사로
                    foreach (var type in target.Select(c => new { IspCommType = c.CompanyTypeDtoInfo?.IspCommType, ManufacturerCompanyName = c.ProjectCompanyInfo?.ManufacturerCompanyName }).Distinct().ToList())
                    {
                        List<RmUnitCloseData> datas = target.Where(c =>
                            c.CompanyTypeDtoInfo?.IspCommType == type.IspCommType && c.ProjectCompanyInfo?.ManufacturerCompanyName == type.ManufacturerCompanyName).Select(c => new RmUnitCloseData()
                            {
                                CompanyName = c.ProjectCompanyInfo?.ManufacturerCompanyName,
                                CTN = c.RemoteUnitInfo?.Ctn,
                                UUID = c.RemoteUnitInfo?.ImeiUuid,
                            }).ToList();
                        // The key joins type and manufacturer with an underscore; for example type
                        // A with manufacturer B gives the key A_B and the file name 통신사 해지신청
                        // 목록(A_B) followed by an underscore and the eight-digit date.
                        dic.Add($"{type.IspCommType}_{type.ManufacturerCompanyName}", datas);
                    }
                }


                string strFilter = string.Empty;
                string selectedPath = string.Empty;         //리포트 Export 경로

                // FolderBrowserDialog 객체생성
                using (var openFolderDialog = new FolderBrowserDialog())
                {
                    openFolderDialog.Description = "해지신청 양식 파일을 저장할 폴더를 선택하세요.";
                    openFolderDialog.ShowNewFolderButton = true;

                    // 폴더 선택 후 OK를 누른 경우 버튼 이벤트
                    if (openFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        selectedPath = openFolderDialog.SelectedPath;
                    else
                        return;
                }

                await RunActionInProgressAsync(asyncAction: async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    //작업 시작
                    progress?.Report(Res.common_Begin ?? "");

                    foreach (var kvp in dic)
                    {
                        // {0} takes the group key and {1} takes today's date in yyyyMMdd form.
                        string exportFileName = string.Format(filename, kvp.Key, DateTime.Today.ToString("yyyyMMdd"));
                        // A failed save does not stop the loop; each failing file name is appended
                        // to LogStr and the remaining groups are still written.
                        if (!UtilExcel.CloseRegistExportData_ExcelExport(System.IO.Path.Combine(selectedPath, exportFileName), kvp.Value))
                            LogStr += $"파일 저장에 실패했습니다: {exportFileName}\r\n";
                    }

                    //작업 종료
                    progress?.Report(Res.common_End ?? "");
                }, message: Res.common_OnQuery);

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // On any save failure the alert is shown, LogStr is cleared and the method
                    // returns, so the cancellation query is not sent.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    // 경고창 출력
                    DialogManager.Alert(Overlay, LogStr);
                    LogStr = "";
                    return;
                }
                else
                {
                    Overlay.ToastAsync("파일이 저장되었습니다.");
                }

                // Fire-and-forget: the submission runs only when the export logged no error, and
                // Ok does not wait for it. Failures surface through its own alert.
                _ = Task.Run(() => RemoteUnitSetCancelQueryAsync(rmkeys));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>Hierarchy폐지를 위한 void 허용</summary>
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Expects an IEnumerable of SuyonggaTotalInfoDtoViewModel as loadParam; anything else is
        /// reported as an error and leaves ImportTargetList unset.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            string? errorLog = null;
            IsBusy = true;

            await MainVM.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                progress?.Report(Res.common_Begin ?? "");

                if (loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> target)
                {
                    if (target.IsNullOrEmpty())
                    {
                        DialogManager.Alert(Overlay!, Res.common_EmptyValue);
                        // Returning here leaves the lambda early, so the end progress message is
                        // not reported for an empty list.
                        return;
                    }
                    // Assigning the list runs the setter, which fills AllSelectedCount and
                    // NotTerminateSelectedCount for the view.
                    ImportTargetList = target;
                    if (!string.IsNullOrWhiteSpace(errorLog))
                        LogStr = errorLog ?? "";
                    if (!string.IsNullOrWhiteSpace(LogStr))
                        DialogManager.Alert(Overlay!, LogStr);
                }
                else
                {
                    LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    // This alert goes through BeginInvoke, while the empty-list alert above is
                    // raised directly.
                    BeginInvoke(() => DialogManager.Alert(Overlay!, LogStr));
                }

                progress?.Report(Res.common_End ?? "");
            }, message: Res.common_OnQuery);
        }
        /// <summary>
        /// Hierarchy폐지를 위한 void 허용<br/>
        /// LoadParam 필수
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // This passes the LoadParam property, not the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // RemoteUnitSetCancelQueryAsync sends its reload request through this
            // MessagingService, so messaging must be set up before Ok submits a cancellation.
            MessagingService = MessagingManager.Instance;
        }

        /// <summary>단말기 해지 설정 쿼리</summary>
        /// <param name="loadParam">단말기 키리스트</param>
        public async Task RemoteUnitSetCancelQueryAsync(object loadParam)
        {
            string? errorLog = null;

            try
            {
                // A loadParam that is not a string sequence skips the query, but the LogStr check
                // and the finally cleanup below still run.
                if (loadParam is IEnumerable<string> rmkey)
                {
                    await RunActionInProgressAsync(asyncAction: async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        //작업 시작
                        progress?.Report(Res.common_Begin ?? "");
                        progress?.Report("단말기 해지신청");
                        // The keys arrive from Ok's deferred Select, so they are enumerated around
                        // this query call.
                        var queryResult = await MainVM.DataQueryRemoteUnitClose(rmkey, false);
                        var result = queryResult.QueryResult;

                        if (result.IsSuccess)
                        {
                            // On success the management-terminal menu is asked to reload so that
                            // it shows the newly cancelled units.
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리 }));
                        }
                        else
                        {
                            errorLog = queryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                        }
                        // Error text is moved into LogStr so that the check after the progress
                        // action can log it and raise an alert.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                            LogStr = errorLog ?? "";
                        //작업 종료
                        progress?.Report(Res.common_End ?? "");
                    }, message: Res.common_OnQuery);
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    // 경고창 출력
                    Invoke(() => DialogManager.Alert(Overlay, LogStr));
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared here whatever the outcome, so text from this query does not
                // carry into the next export.
                LogStr = "";
                IsBusy = false;
            }
        }
    }
}
