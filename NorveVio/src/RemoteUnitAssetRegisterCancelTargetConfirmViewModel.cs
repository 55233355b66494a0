/*
 * Drives a confirm dialog that takes a list of remote units, counts those in a spare asset status,
 * and sends the selected spare units with a typed reason to the server for asset (registration)
 * cancellation. LoadAsync receives the list through its load parameter and assigns
 * ImportTargetList, whose setter recomputes the spare count and rebuilds the selectable label. The
 * toggle command re-raises SelectedItemCount, which is derived on each read from the label's
 * selection and value. Ok checks the selection and the reason length, asks for confirmation, and
 * runs the request under a progress wrapper. It then reports errors or partial failures, asks the
 * parent menu to reload and closes.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// The reason text is edited through the inherited ContentsVM, and every selected count hangs
    /// off the one spare label view model.
    /// </summary>
    public class RemoteUnitAssetRegisterCancelTargetConfirmViewModel : CommonTextContentsInputViewModel
    {
        /// <summary>
        /// Units handed in by LoadAsync; the spare count and label are derived from this list.
        /// </summary>
        IEnumerable<SuyonggaTotalInfoDtoViewModel>? _importTargetList;
        /// <summary>
        /// Only the units actually sent to the server, filled by Ok just before the request.
        /// </summary>
        IEnumerable<SuyonggaTotalInfoDtoViewModel>? _exportTargetSuyonggaList;

        int _selectedItemCount;
        public RemoteUnitAssetRegisterCancelTargetConfirmViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) 
        {
            WhoAmI = "자산취소(등록취소) 대상 재확인 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            ContentsVM.ContentsLabel = Res.common_Reason;
            // These limits feed the length checks in Ok, where a 3-character or 201-character
            // reason is rejected.
            ContentsVM.ContentsMaxLength = 200;
            ContentsVM.ContentsMinLength = 5;
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? ImportTargetList
        {
            get => _importTargetList;
            set
            {
                // The count and label are rebuilt only when SetProperty reports a changed
                // reference, so assigning the same list again keeps the current label and its
                // selection.
                if (SetProperty(ref _importTargetList, value))
                {
                    // Reset first so a null or empty list leaves the count at 0 instead of the
                    // previous list's value.
                    RmUnitSpareTargetCount = 0;

                    if (!_importTargetList.IsNullOrEmpty())
                    {
                        // Both spare statuses count: 5 units with two AssetStatus.예비기기 and one
                        // AssetStatus.예비기기_회수완료 give 3.
                        RmUnitSpareTargetCount = _importTargetList.Count(x => x.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기 || x.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기_회수완료);
                    }

                    // A new label object replaces the old one, so a selection made on the previous
                    // label no longer counts toward SelectedItemCount.
                    RmUnitSpareTargetLabel = new LabelValueChangedViewModel("예비기기", RmUnitSpareTargetCount, 222, null, true, "", "%") { IsValueNumericInteger = true, DataColorType = DataColorType.RmUnitSpare };
                }
            }
        }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel>? ExportTargetSuyonggaList
        {
            get => _exportTargetSuyonggaList;
            set => SetProperty(ref _exportTargetSuyonggaList, value);
        }
        public int SelectedItemCount
        {
            // The getter overwrites the field with the live value on each read, so anything set
            // through the setter is replaced on the next read.
            get => _selectedItemCount = RmUnitSpareTargetSelectedCount;
            set => SetProperty(ref _selectedItemCount, value);
        }

        #region 자산취소(등록취소) 대상 재확인 항목

        int _rmUnitSpareTargetCount;
        public int RmUnitSpareTargetCount
        {
            get => _rmUnitSpareTargetCount;
            set => SetProperty(ref _rmUnitSpareTargetCount, value);
        }
        LabelValueChangedViewModel? _rmUnitSpareTargetLabel;
        public LabelValueChangedViewModel? RmUnitSpareTargetLabel
        {
            get => _rmUnitSpareTargetLabel;
            set => SetProperty(ref _rmUnitSpareTargetLabel, value);
        }
        int _rmUnitSpareTargetSelectedCount;
        public int RmUnitSpareTargetSelectedCount
        {
            // Yields the label's value only while it is selected: with 3 spare units, a selected
            // label gives 3, and an unselected or missing label gives 0.
            get => _rmUnitSpareTargetSelectedCount = RmUnitSpareTargetLabel == null ? 0 : (RmUnitSpareTargetLabel.IsSelected ? (int)RmUnitSpareTargetLabel.ValueNumeric.Value : 0);
            set => SetProperty(ref _rmUnitSpareTargetSelectedCount, value);
        }
        bool _isRmUnitSpareTargetLabelSelected;
        /// <summary>
        /// 예비기기 항목 선택상태
        /// </summary>
        public bool IsRmUnitSpareTargetLabelSelected
        {
            // Mirrors the label's IsSelected at read time; Ok reads it to decide whether spare
            // units go into the export list.
            get => _isRmUnitSpareTargetLabelSelected = RmUnitSpareTargetLabel?.IsSelected ?? false;
            set => SetProperty(ref _isRmUnitSpareTargetLabelSelected, value);
        }
        int _rmUnitNonTargetCount;
        public int RmUnitNonTargetCount
        {
            get => _rmUnitNonTargetCount;
            set => SetProperty(ref _rmUnitNonTargetCount, value);
        }
        #endregion
        /// <summary>
        /// 사유
        /// </summary>
        string? _reason;
        /// <summary>
        /// Read from the editor on each access, so the request in Ok sends the text as it stands
        /// when confirmed.
        /// </summary>
        public string? Reason => _reason = ContentsVM.Contents;


        #region ◆ ICommand
        RelayCommand<object>? _itemToggleNotiCommand;
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public ICommand ItemToggleNotiCommand => _itemToggleNotiCommand ??= new RelayCommand<object>(OnItemToggleNoti, CanItemToggleNoti);
        #endregion

        #region ◆ ICommand 바인딩 이벤트 함수
        bool CanItemToggleNoti(object obj)
        {
            return true;
        }
        void OnItemToggleNoti(object obj)
        {
            try
            {
                // CanItemToggleNoti returns true for every argument, so this guard never stops the
                // handler.
                if (!CanItemToggleNoti(obj))
                    return;

                LogUtil.AddLog($"아이템 토글: obj={obj}", LogType.DEBUG, LogSrcType.PC);
                
                // A notification is enough because the getter recomputes from the label, so
                // bindings and the check in Ok see the toggled state.
                OnPropertiesChanged(nameof(SelectedItemCount));
            }
            catch (Exception ex)
            {
                // 에러 로깅
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion
        #region ◆ 확인/닫기
        /// <summary>
        /// 확인 버튼 클릭
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object obj)
        {
            // Nothing awaits this async void method, so the catch below is where its exceptions
            // end up, and the finally clears LogStr and IsBusy on every exit, the early returns
            // included.
            try
            {
                LogUtil.AddLog($" {OkContents}", LogType.DEBUG, LogSrcType.PC);

                // Zero means the spare label is unselected, missing or holds 0 units, and the
                // dialog stays open after the alert.
                if (SelectedItemCount <= 0)
                {
                    _ = DialogManager.Alert(Overlay, Res.common_NoSelectedItems ?? "");
                    return;
                }
                #region 입력 내용 체크 처리
                // Length rules apply only when reason text exists; with none, both checks are
                // skipped.
                if (ContentsVM.IsContentsExists)
                {
                    if (ContentsVM.ContentsMaxLength < ContentsVM.Contents.Length)
                    {
                        _ = DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}{Environment.NewLine}- {Res.common_MaxLength}: {ContentsVM.ContentsMaxLength}");
                        return;
                    }
                    if (ContentsVM.ContentsMinLength > ContentsVM.Contents.Length)
                    {
                        _ = DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}{Environment.NewLine}- {Res.common_MinLength}: {ContentsVM.ContentsMinLength}");
                        return;
                    }
                }
                #endregion 입력 내용 체크 처리
                string confrimMsg = $"자산취소(목록삭제) 확인{Environment.NewLine}선택 단말기를 '자산취소(목록삭제)' 합니다.";

                // Any answer other than DialogReturnType.YES falls through, sending nothing and
                // leaving the dialog open.
                var confirmResult = DorleZo.DialogManager.Confirm(Overlay, confrimMsg);

                Console.WriteLine($"확인메시지 결과={confirmResult}");

                if (confirmResult == DialogReturnType.YES)
                {
                    List<SuyonggaTotalInfoDtoViewModel> exportTargetTempList = new();
                    // A SelectedItemCount above zero already required the label to be selected, so
                    // the export list normally holds exactly the spare-status units.
                    if (IsRmUnitSpareTargetLabelSelected)
                    {
                        var filterItems = ImportTargetList!.Where(i => i.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기 || i.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기_회수완료);
                        exportTargetTempList.AddRange(filterItems);
                    }

                    // Stored on the property so the request below reads the list just built.
                    ExportTargetSuyonggaList = exportTargetTempList;

                    #region DataQuery
                    // The progress lambda captures this variable and failLog, and both are read
                    // after it completes to choose between stopping, warning and closing.
                    string? errorLog = null;
                    // Set when the request succeeds but some units land in the fail list.
                    string? failLog = null;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                        progress?.Report(Res.common_Begin ?? "");

                        #region 자산취소(등록취소) 처리 요청
                        #region 자산취소(등록취소) => 서버 요청 성공 or 실패
                        progress?.Report($"자산취소(등록취소) 처리 요청");
                        // Sends the export list with the current reason; the result carries a
                        // query status plus success and fail lists.
                        var dataResult = await MainVM.DataQueryRemoteUnitAssetRegisterCancelConfirm(ExportTargetSuyonggaList!, Reason);
                        if (dataResult.QueryResult.IsSuccess)
                        {
                            // Per-item failures do not set errorLog but failLog, which is alerted;
                            // a partial failure still reloads the parent and closes.
                            IEnumerable<SuyonggaTotalInfoDtoViewModel>? successList = dataResult.ResultData!.SuccessList;
                            IEnumerable<SuyonggaTotalInfoDtoViewModel>? failList = dataResult.ResultData!.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.DEBUG, LogSrcType.PC);
                            if (failList.Count() > 0)
                            {
                                // With 4 successes and 1 failure, this message reports 1 failure
                                // and 4 successes, while a run with no failures leaves failLog
                                // null.
                                failLog = $"자산취소(등록취소) 처리 실패: {failList.Count()}건 (성공: {successList.Count()}건)";
                            }
                        }
                        else
                        {
                            errorLog = dataResult.ErrorLog;

                            // Both branches append the result code, error code display and reason,
                            // so errorLog ends up non-blank and any failed query stops at the
                            // check after the wrapper.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}{Environment.NewLine}- {dataResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {dataResult.QueryResult.ResultErrorCodeDisplay}){Environment.NewLine}- {dataResult.QueryResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"{Environment.NewLine}---------------{Environment.NewLine}- {dataResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {dataResult.QueryResult.ResultErrorCodeDisplay}){Environment.NewLine}- {dataResult.QueryResult.Reason}";
                            }
                        }
                        #endregion 자산취소(등록취소) => 서버 요청 성공 or 실패
                        #endregion
                        progress?.Report(Res.common_End ?? "");

                    }, Res.common_OnQuery, true);
                    #endregion DataQuery
                    //// 에러 로그가 있으면 Alert 경고 메시지 표시
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        // The return skips the reload and close, so the dialog stays open for
                        // another try.
                        LogUtil.AddLog($"{errorLog}", LogType.ERROR, LogSrcType.PC);

                        _ = DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    // A partial failure is only reported, and the code goes on to reload the
                    // parent and close as on full success.
                    if (!string.IsNullOrWhiteSpace(failLog))
                    {
                        LogUtil.AddLog(failLog, LogType.ERROR, LogSrcType.PC);
                        _ = DialogManager.Alert(Overlay, failLog);
                    }

                    // 부모창 데이터 리로드 메세지 전송
                    MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>([MenuType.원격단말기자산관리]));

                    // 자신창 닫기
                    base.SimpleOk(obj);
                }
            }
            catch (Exception ex)
            {
                // 에러 로깅
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                // 로그 창 클리어
                LogStr = "";

                // 처리 상태 웨이팅 Off
                IsBusy = false;
            }
            finally
            {
                // 로그 창 클리어
                LogStr = "";

                // 처리 상태 웨이팅 Off
                IsBusy = false;
            }
        }
        /// <summary>
        /// Adds nothing beyond the base close.
        /// </summary>
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }
        #endregion
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // The base load runs before the busy flag is raised and before the list is read.
                await base.LoadAsync(loadParam!, caller);

                string? errorLog = null;

                // 처리 상태 웨이팅 On
                IsBusy = true;

                // Uses MainVM's progress wrapper, whereas Ok uses the one this view model
                // inherits.
                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                    progress?.Report(Res.common_Begin ?? "");

                    // Only a sequence of SuyonggaTotalInfoDtoViewModel is accepted; null or any
                    // other type goes to the else branch.
                    if (loadParam != null && loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoDtoList)
                    {
                        // An empty list alerts and returns from the lambda before the End report,
                        // leaving ImportTargetList unset so the spare count stays 0 and Ok
                        // refuses.
                        if (suyonggaTotalInfoDtoList.IsNullOrEmpty())
                        {
                            _ = DialogManager.Alert(Overlay, Res.common_EmptyValue);
                            return;
                        }
                        // Assigning here triggers the spare count and label rebuild in the setter.
                        ImportTargetList = suyonggaTotalInfoDtoList;
                        if (!string.IsNullOrWhiteSpace(errorLog))
                            LogStr = errorLog ?? "";

                        if (!string.IsNullOrWhiteSpace(LogStr))
                            _ = DialogManager.Alert(Overlay, LogStr);
                    }
                    else
                    {
                        // The message includes loadParam's text form to show what was passed.
                        LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";

                        LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);

                        // This alert goes through BeginInvoke, while the empty-list alert above is
                        // raised directly.
                        BeginInvoke(() => { _ = DialogManager.Alert(Overlay, LogStr); });
                    }
                    progress?.Report(Res.common_End ?? "");

                }, Res.common_OnQuery, true);
            }
            catch (Exception ex)
            {
                // 에러 로깅
                LogUtil.AddLog($"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);

                // 처리 상태 웨이팅 Off
                IsBusy = false;
            }
            finally
            {
                // 오류 정보 초기화
                LogStr = "";

                // 처리 상태 웨이팅 Off
                IsBusy = false;

                LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Passes the stored LoadParam property, not the loadParam argument, to the base
            // reload.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Assigned after the base call; Ok sends its parent-reload message through this
            // MessagingService.
            MessagingService = MessagingManager.Instance;
        }
        
    }
}
