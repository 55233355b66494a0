/*
 * Shows a confirmation step before remote units are disposed of as lost, where the user picks
 * whole status groups and enters a reason. LoadAsync takes the unit list from its load parameter
 * and assigns ImportTargetList. That setter counts spare, hold and other units and builds one
 * selectable label per group. Toggling a label runs ItemToggleNotiCommand, which makes the view
 * re-read SelectedItemCount; that value is computed from the two labels on each read. Ok checks
 * the selection and the reason, asks for confirmation, sends the selected groups with the reason
 * through MainVM, then either alerts the error or requests a reload of two menus and closes.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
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
    ///  폐기처리(분실) 대상 재확인 View  모델
    /// </summary>
    public class RemoteUnitDumpAsLostTargetConfirmViewModel : CommonTextContentsInputViewModel
    {
        #region 필드
        /// <summary>
        /// Units received through LoadAsync; the ImportTargetList setter derives every group count
        /// and both labels from this list.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _importTargetList;
        /// <summary>
        /// Units of the selected groups, rebuilt in Ok just before the request; the request lambda
        /// reads them through ExportTargetSuyonggaList.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _exportTargetSuyonggaList;

        /// <summary>
        /// Backing value only: the SelectedItemCount getter overwrites it with the sum of the two
        /// group selections on every read.
        /// </summary>
        private int _selectedItemCount;

        /// <summary>
        /// Units whose status is 예비기기 or 예비기기_회수완료; both statuses count as one spare group.
        /// </summary>
        private int _rmUnitSpareTargetCount;
        private LabelValueChangedViewModel _rmUnitSpareTargetLabel;
        /// <summary>
        /// Like the hold fields below, the selected count and the selected flag are refreshed from
        /// the label by their getters and are not kept apart from it.
        /// </summary>
        private int _rmUnitSpareTargetSelectedCount;
        private bool _isRmUnitSpareTargetLabelSelected;

        private int _rmUnitHoldTargetCount;
        private LabelValueChangedViewModel _rmUnitHoldTargetLabel;
        private int _rmUnitHoldTargetSelectedCount;
        private bool _isRmUnitHoldTargetLabelSelected;

        /// <summary>
        /// Units in neither group; they are counted for display but are never sent in Ok.
        /// </summary>
        private int _rmUnitNonTargetCount;

        /// <summary>
        /// Cache of the reason text, filled from ContentsVM each time Reason is read.
        /// </summary>
        private string _reason;

        #endregion

        #region 속성 정의

        /// <summary>
        /// UI Thread에서 작동하는 Command > 동기화 문제 예방
        /// </summary>
        private RelayCommand<object> _itemToggleNotiCommand;

        public RemoteUnitDumpAsLostTargetConfirmViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = " 폐기처리(분실) 대상 재확인  VM";
            // MainVM is init-only, so the singleton set here is the one that runs the dump request
            // in Ok and the progress runner in LoadAsync.
            MainVM = ViewModelMain.Instance;
            UserInfo = this.MainVM.AppConfig.UserInfo;

            // The reason box allows 5 to 200 characters; Ok enforces these same bounds before its
            // confirmation dialog, but only when text has been entered.
            ContentsVM.ContentsLabel = Res.common_Reason;
            ContentsVM.ContentsMaxLength = 200;
            ContentsVM.ContentsMinLength = 5;
        }

        /// <summary>
        ///  메인  ViewModel
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        ///  접속자  정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        ///  폐기처리(분실) 대상 목록
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ImportTargetList
        {
            get => _importTargetList;
            set
            {
                // Counts and labels are rebuilt only when a different list is assigned, because
                // SetProperty returns false for an equal value.
                if (SetProperty(ref _importTargetList, value))
                {
                    // Resetting first leaves both group counts at zero when a null or empty list
                    // is assigned.
                    RmUnitSpareTargetCount = 0;
                    RmUnitHoldTargetCount = 0;

                    if (_importTargetList.IsNullOrEmpty() == false)
                    {
                        // Example: 10 units with 3 예비기기, 1 예비기기_회수완료 and 2 보류기기 give a spare count
                        // of 4, a hold count of 2 and a non-target count of 10 - 4 - 2 = 4.
                        RmUnitSpareTargetCount = _importTargetList.Where(x => x.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기 || x.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기_회수완료).Count();
                        RmUnitHoldTargetCount = _importTargetList.Where(x => x.RemoteUnitInfo.AssetStatus == AssetStatus.보류기기).Count();
                        RmUnitNonTargetCount = _importTargetList.Count() - RmUnitSpareTargetCount - RmUnitHoldTargetCount;
                    }

                    // A new label object replaces the old one on every list change and is built
                    // with its group count; the selected-count getters read ValueNumeric of a
                    // selected label as the number of units it stands for.
                    RmUnitSpareTargetLabel = new LabelValueChangedViewModel("예비기기", RmUnitSpareTargetCount, 222, null, true, "", "%", false, false, false, true)
                    {
                        IsValueNumericInteger = true,
                        DataColorType = DorleZo.DataColorType.RmUnitSpare
                    };

                    RmUnitHoldTargetLabel = new LabelValueChangedViewModel("보류기기", RmUnitHoldTargetCount, 222, null, true, "", "%", false, false, false, true)
                    {
                        LabelWidth = 70,
                        IsValueNumericInteger = true,
                        DataColorType = DorleZo.DataColorType.RmUnitHold,
                    };
                }
            }
        }

        /// <summary>
        ///  전송(export)할 가스검침기 공통 목록 (SuyonggaTotalInfo 기준)
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ExportTargetSuyonggaList
        {
            get => _exportTargetSuyonggaList;
            set => SetProperty(ref _exportTargetSuyonggaList, value);
        }

        /// <summary>
        ///  선택한 항목 개수
        /// </summary>
        public int SelectedItemCount
        {
            get
            {
                // Recomputed on every read, so a value stored through the setter never reaches
                // callers. With 4 spare and 2 hold units and only the spare label selected, this
                // returns 4 + 0 = 4.
                _selectedItemCount = RmUnitSpareTargetSelectedCount + RmUnitHoldTargetSelectedCount;
                return _selectedItemCount;
            }
            set => SetProperty(ref _selectedItemCount, value);
        }

        /// <summary>
        /// 예비기기 개수
        /// </summary>
        public int RmUnitSpareTargetCount
        {
            get => _rmUnitSpareTargetCount;
            set => SetProperty(ref _rmUnitSpareTargetCount, value);
        }

        /// <summary>
        ///  예비기기  LabelValue
        /// </summary>
        public LabelValueChangedViewModel RmUnitSpareTargetLabel
        {
            get => _rmUnitSpareTargetLabel;
            set => SetProperty(ref _rmUnitSpareTargetLabel, value);
        }

        /// <summary>
        ///  예비기기  선택 개수
        /// </summary>
        public int RmUnitSpareTargetSelectedCount
        {
            get
            {
                // Selection is all-or-nothing per group: a selected label adds its whole numeric
                // value, while an unselected or missing label adds 0.
                if (RmUnitSpareTargetLabel == null)
                {
                    _rmUnitSpareTargetSelectedCount = 0;
                }
                else
                {
                    _rmUnitSpareTargetSelectedCount = RmUnitSpareTargetLabel.IsSelected ? (int)RmUnitSpareTargetLabel.ValueNumeric.Value : 0;
                }

                return _rmUnitSpareTargetSelectedCount;
            }
            set => SetProperty(ref _rmUnitSpareTargetSelectedCount, value);
        }

        /// <summary>
        ///  예비기기  LabelValue  IsSelected
        /// </summary>
        public bool IsRmUnitSpareTargetLabelSelected
        {
            get
            {
                // The assignment inside the return refreshes the backing field from the label on
                // every read; before any list has been set there is no label and this reads false.
                return _isRmUnitSpareTargetLabelSelected = RmUnitSpareTargetLabel?.IsSelected ?? false;
            }
            set => SetProperty(ref _isRmUnitSpareTargetLabelSelected, value);
        }

        /// <summary>
        /// 보류기기 개수
        /// </summary>
        public int RmUnitHoldTargetCount
        {
            get => _rmUnitHoldTargetCount;
            set => SetProperty(ref _rmUnitHoldTargetCount, value);
        }

        /// <summary>
        ///  보류기기  LabelValue
        /// </summary>
        public LabelValueChangedViewModel RmUnitHoldTargetLabel
        {
            get => _rmUnitHoldTargetLabel;
            set => SetProperty(ref _rmUnitHoldTargetLabel, value);
        }

        /// <summary>
        ///  보류기기  선택 개수
        /// </summary>
        public int RmUnitHoldTargetSelectedCount
        {
            get
            {
                if (RmUnitHoldTargetLabel == null)
                {
                    _rmUnitHoldTargetSelectedCount = 0;
                }
                else
                {
                    // Same rule as the spare group: a selected hold label counts all of its units.
                    _rmUnitHoldTargetSelectedCount = RmUnitHoldTargetLabel.IsSelected ? (int)RmUnitHoldTargetLabel.ValueNumeric.Value : 0;
                }

                return _rmUnitHoldTargetSelectedCount;
            }
            set => SetProperty(ref _rmUnitHoldTargetSelectedCount, value);
        }

        /// <summary>
        ///  보류기기  LabelValue  IsSelected
        /// </summary>
        public bool IsRmUnitHoldTargetLabelSelected
        {
            get
            {
                return _isRmUnitHoldTargetLabelSelected = RmUnitHoldTargetLabel?.IsSelected ?? false;
            }
            set => SetProperty(ref _isRmUnitHoldTargetLabelSelected, value);
        }



        /// <summary>
        /// 비대상 개수
        /// </summary>
        public int RmUnitNonTargetCount
        {
            get => _rmUnitNonTargetCount;
            set => SetProperty(ref _rmUnitNonTargetCount, value);
        }

        /// <summary>
        ///  사유
        /// </summary>
        public string Reason
        {
            get
            {
                // Reads the live text of ContentsVM on every access, so Ok sends whatever the box
                // holds when the request runs; the property has no setter.
                _reason = ContentsVM.Contents;
                return _reason;
            }
        }

        /// <summary>
        /// UI Thread에서 작동하는 Command > 동기화 문제 예방
        /// </summary>
        public ICommand ItemToggleNotiCommand => _itemToggleNotiCommand ?? (_itemToggleNotiCommand =
            new RelayCommand<object>(OnItemToggleNoti, CanItemToggleNoti));

        /// <summary>
        ///  아이템 토글  명령  사용  가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanItemToggleNoti(object obj)
        {
            // No condition blocks the toggle, so the check in OnItemToggleNoti never returns
            // early.
            return true;
        }

        /// <summary>
        /// 아이템 토글 알림 처리 > 선택 항목 개수 갱신
        /// </summary>
        async private void OnItemToggleNoti(object obj)
        {
            try
            {
                if (CanItemToggleNoti(obj) == false) return;

                LogUtil.AddLog($"아이템 토글: obj={obj}");

                // SelectedItemCount raises no change notice of its own because it is computed;
                // raising it here makes the view re-read the sum after a label toggles.
                OnPropertiesChanged(nameof(SelectedItemCount));
            }
            catch (Exception ex)
            {
                // The handler is async void, so any exception must stop here; it is only logged
                // and the selected count is not re-announced.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }
        #endregion

        #region 기능 정의

        /// <summary>
        ///  ok / 조회 버튼 처리 루틴
        /// </summary>
        public override async void Ok(object obj)
        {
            string errorLog;

            try
            {
                LogUtil.AddLog($" {OkContents}");

                // Zero means neither group label is selected, or only empty groups are selected.
                if (SelectedItemCount <= 0)
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedItems ?? "");
                    return;
                }

                // Length bounds apply only when text exists, so an empty reason passes. A
                // 3-character reason fails the 5-character minimum, and a 201-character reason
                // fails the 200 maximum.
                if (ContentsVM.IsContentsExists)
                {
                    if (ContentsVM.ContentsMaxLength < ContentsVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsVM.ContentsMaxLength}");
                        return;
                    }

                    if (ContentsVM.ContentsMinLength > ContentsVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsVM.ContentsMinLength}");
                        return;
                    }
                }

                string confirmMsg = $"폐기처리(분실) 확인\r\n" +
                                    $"선택 단말기를 '폐기처리(분실)' 합니다.\n" +
                                    $"폐기처리 목록은 '메뉴: 관리필요 단말기 현황' 에서 확인 가능하나, 현장설치 및 활용이 불가능합니다. \n" +
                                    $"통신비 절감을 위해, 해지처리 필요합니다.";

                // Any answer other than YES, including a null result, skips the request and leaves
                // the window open.
                DialogReturnType? result = DialogManager.Confirm(Overlay, confirmMsg, iconType: MessageBoxIconType.INFO);

                Console.WriteLine($"확인메시지 결과={result}");

                if (result is DialogReturnType.YES)
                {
                    List<SuyonggaTotalInfoDtoViewModel> totalTargetList = new();

                    // 예비기기
                    if (IsRmUnitSpareTargetLabelSelected)
                    {
                        // Uses the same status test as the spare count, so the number of units
                        // sent matches the label; spare units are added before hold units.
                        IEnumerable<SuyonggaTotalInfoDtoViewModel> tempList = ImportTargetList.Where(
                            i => i.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기 || i.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기_회수완료
                            );

                        totalTargetList.AddRange(tempList);
                    }

                    // 보류기기
                    if (IsRmUnitHoldTargetLabelSelected)
                    {
                        IEnumerable<SuyonggaTotalInfoDtoViewModel> tempList = ImportTargetList.Where(
                            i => i.RemoteUnitInfo.AssetStatus == AssetStatus.보류기기
                            );

                        totalTargetList.AddRange(tempList);
                    }

                    // Assigned before the request because the lambda passes this property, not the
                    // local list.
                    ExportTargetSuyonggaList = totalTargetList;


                    // Cleared before the run; only the error branch inside the lambda sets it.
                    // After the await, it decides whether to alert and stop, or to reload and
                    // close.
                    errorLog = null;

                    // Ok resumes only after the whole lambda, including the request and its alert,
                    // has finished.
                    await RunActionInProgressAsync(async (IProgress<string> progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        progress?.Report("폐기처리(분실) 처리 요청");

                        // The reason is taken from ContentsVM at this moment through Reason.
                        DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> queryResult = await MainVM.DataQueryRemoteUnitDumpAsLostConfirm(ExportTargetSuyonggaList,
                                                                                                                                                              Reason);
                        // On success the counts of the success and fail lists are logged. Units in
                        // the fail list are alerted instead of the done message; the reload and
                        // close still follow because the other units are already done.
                        if (queryResult.QueryResult.IsSuccess)
                        {
                            // SUCCESS
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = queryResult.ResultData.SuccessList;
                            IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = queryResult.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                            DialogManager.Alert(Overlay, failList.Any() ? $"폐기처리(분실) 처리 실패: {failList.Count()}건 (성공: {successList.Count()}건)" : $"정상처리되었습니다.");


                        }
                        else
                        {
                            // ERROR
                            errorLog = queryResult.ErrorLog;

                            RunResult qr = queryResult.QueryResult;

                            // With no error text from the query, the message is built from the
                            // result code, its display code and the reason; otherwise these lines
                            // are appended after a separator line.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                            }
                        }


                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // An error skips both the reload request and the close, so the user stays in
                    // the same window with the same selection.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LanvoRix.LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);

                        return;
                    }

                    // Asks the two menus to reload their data so they reflect the dump request.
                    MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.원격단말기자산관리, // 단말기자산관리 메뉴
                                                                                                                          MenuType.관리필요단말기현황 // 단말기자산관리 메뉴
                    }));

                    // Closing happens only on the success path after the reload request has been
                    // sent.
                    SimpleOk(obj); // 창 닫기
                }

                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                // Runs on every exit, including the early returns after alerts, so the busy flag
                // and status text are reset each time.
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// 기본 취소 처리  루틴
        /// </summary>
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }

        /// <summary>
        /// VM 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 폐기처리(분실) 대상 목록 로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                string errorLog = null;

                // Set before the background run; the finally block clears it again however the
                // load ends.
                IsBusy = true;

                // 배경 작업
                var cts = new CancellationTokenSource();

                await MainVM.RunActionInProgressAsync(async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    // Only a sequence of SuyonggaTotalInfoDtoViewModel is accepted; null or any
                    // other type falls to the error branch below.
                    IEnumerable<SuyonggaTotalInfoDtoViewModel>? resultData = loadParam as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                    if (resultData != null)
                    {
                        // An empty list alerts and returns from the lambda before ImportTargetList
                        // is assigned, so the earlier list and counts stay, and the end progress
                        // report is skipped.
                        if (resultData.IsNullOrEmpty()) 
                        {
                            DialogManager.Alert(Overlay, Res.common_EmptyValue);
                            return;
                        }

                        // 목록 표시
                        ImportTargetList = resultData;

                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogStr = errorLog ?? "";
                        }

                        // Any status text in LogStr at this point is shown to the user after the
                        // list is set.
                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        }
                    }
                    else
                    {
                        // A null or mismatched parameter is logged as an error and alerted through
                        // BeginInvoke; the list stays as it was.
                        LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                        LogUtil.AddLog(LogStr, LogType.ERROR);

                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        });
                    }

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // The busy flag is reset on every exit, and LogStr is cleared so old status text
                // is not shown again.
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        /// <summary>
        /// 폐기처리(분실) 대상 목록 재 로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base reload receives the LoadParam property, so the loadParam argument passed to
            // this method is not used.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// 메시징 초기화
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // Ok sends its reload request through the MessagingService assigned here, after the
            // base setup has run.
            base.InitMessaging(caller);

            // 메신저 초기화
            MessagingService = MessagingManager.Instance;
        }
        #endregion
    }
}
