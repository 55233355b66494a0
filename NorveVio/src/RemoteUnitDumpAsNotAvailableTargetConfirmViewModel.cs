/*
 * Runs a confirmation popup for a batch of SuyonggaTotalInfoDtoViewModel items passed to
 * LoadAsync. Assigning that list to ImportTargetList counts the items by
 * RemoteUnitInfo.AssetStatus into a spare group (예비기기 or 예비기기_회수완료), a hold group (보류기기) and the
 * remaining non-targets, and builds one selectable label per group. The user toggles whole groups,
 * and the toggle command re-raises SelectedItemCount, which is recomputed from the labels on every
 * read. Ok checks the selection and the reason length, asks for confirmation, and exports every
 * item of the selected groups with the reason through MainVM. After any response other than a
 * failed query, it sends a reload message for two menus and hands over to SimpleOk.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using System.Diagnostics;
using System.Dynamic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    //[POPUP] 폐기처리(불용) 대상 재확인
    public class RemoteUnitDumpAsNotAvailableTargetConfirmViewModel : CommonTextContentsInputViewModel
    {
        /// <summary>
        /// Stays null until LoadAsync receives a non-empty list, so the labels and counts below
        /// stay empty until then.
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _importTargetList = null;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _exportTargetSuyonggaList = null;
        /// <summary>
        /// Only a cache: the SelectedItemCount getter overwrites it on every read.
        /// </summary>
        private int _selectedItemCount = 0;

        // 예비기기
        private int _rmUnitSpareTargetCount = 0;
        /// <summary>
        /// Both group labels are null until ImportTargetList is first assigned, and the
        /// selected-count getters treat null as zero.
        /// </summary>
        private LabelValueChangedViewModel? _rmUnitSpareTargetLabel = null;
        private int _rmUnitSpareTargetSelectedCount = 0;
        private bool _isRmUnitSpareTargetLabelSelected = false;

        // 보류기기
        private int _rmUnitHoldTargetCount = 0;
        private LabelValueChangedViewModel? _rmUnitHoldTargetLabel = null;
        private int _rmUnitHoldTargetSelectedCount = 0;
        private bool _isRmUnitHoldTargetLabelSelected = false;

        // 비대상
        private int _rmUnitNonTargetCount = 0;

        // 사유
        private string _reason = null!;


        /// <summary>
        /// The reason input is limited here to 5–200 characters, and Ok enforces the limits only
        /// when some text was entered.
        /// </summary>
        public RemoteUnitDumpAsNotAvailableTargetConfirmViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            #region << 명칭 설정 (PopupWindow 타이틀명) >>
            WhoAmI = "폐기처리(불용) 대상 재확인 VM";
            #endregion
            // Must run before the next line, which reads the user info through MainVM.AppConfig.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            #region << 상단 라벨명 및 입력 문자열 최대 길이 설정 <<
            #region ContentsLabel
            ContentsVM.ContentsLabel = Res.common_Reason;
            #endregion
            #region ContentsMaxLength
            ContentsVM.ContentsMaxLength = 200;
            #endregion
            #region ContentsMinLength
            ContentsVM.ContentsMinLength = 5;
            #endregion
            #endregion
        }
        #region [ComData] -- ⋯


        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        // 폐기처리(불용) 대상 리스트
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ImportTargetList
        {
            get => _importTargetList;
            set
            {
                // SetProperty returns false when the same list reference is assigned again, so
                // re-assigning it neither recounts nor rebuilds the labels.
                if (SetProperty(ref _importTargetList, value))
                {
                    RmUnitSpareTargetCount = 0;
                    RmUnitHoldTargetCount = 0;

                    if (_importTargetList.IsNullOrEmpty() == false)
                    {
                        // Example: 10 items with 3 예비기기, 1 예비기기_회수완료 and 2 보류기기 give a spare count
                        // of 4, a hold count of 2 and, on the next line, a non-target count of 10
                        // − 4 − 2 = 4.
                        RmUnitSpareTargetCount = _importTargetList.Count(x => x.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기 || x.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기_회수완료);
                        RmUnitHoldTargetCount = _importTargetList.Count(x => x.RemoteUnitInfo.AssetStatus == AssetStatus.보류기기);
                        // The non-target count is only the remainder and has no label, so those
                        // items can never be selected or exported.
                        RmUnitNonTargetCount = _importTargetList.Count() - RmUnitSpareTargetCount - RmUnitHoldTargetCount;
                    }

                    // New label objects are created each time the list changes, so a selection
                    // made on the previous labels does not carry over. The label value is the
                    // group count, and the selected-count getters read it back.
                    RmUnitSpareTargetLabel = new LabelValueChangedViewModel("예비기기", RmUnitSpareTargetCount,
                                                             222, null, true,
                                                             "", "%", false,
                                                             false, false, true)
                    {
                        IsValueNumericInteger = true,
                        DataColorType = DataColorType.RmUnitSpare
                    };

                    RmUnitHoldTargetLabel = new LabelValueChangedViewModel("보류기기", RmUnitHoldTargetCount,
                                                            222, null, true,
                                                            "", "%", false,
                                                            false, false, true)
                    {
                        LabelWidth = 70,
                        IsValueNumericInteger = true,
                        DataColorType = DataColorType.RmUnitHold
                    };
                }
            }
        }

        // 선택된(Export 대상) 폐기처리(불용) 처리할 수용가 리스트
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ExportTargetSuyonggaList
        {
            get => _exportTargetSuyonggaList;
            set
            {
                SetProperty(ref _exportTargetSuyonggaList, value);
            }
        }

        /// <summary>
        /// The getter ignores the stored value and sums the selected counts of the two labels.
        /// Example: spare selected with 4 and hold unselected gives 4. Callers see changes only
        /// after OnPropertiesChanged(nameof(SelectedItemCount)) is raised.
        /// </summary>
        public int SelectedItemCount
        {
            get
            {
                _selectedItemCount = RmUnitSpareTargetSelectedCount                
                                    + RmUnitHoldTargetSelectedCount;
                return _selectedItemCount;
            }
            set
            {
                SetProperty(ref _selectedItemCount, value);
            }
        }

        // 예비기기 대상
        public int RmUnitSpareTargetCount
        {
            get => _rmUnitSpareTargetCount;
            set => SetProperty(ref _rmUnitSpareTargetCount, value);
        }
        public LabelValueChangedViewModel? RmUnitSpareTargetLabel
        {
            get => _rmUnitSpareTargetLabel;
            set => SetProperty(ref _rmUnitSpareTargetLabel, value);
        }
        /// <summary>
        /// Returns the label's numeric value when the label is selected and 0 otherwise, so a group
        /// counts all or nothing.
        /// </summary>
        public int RmUnitSpareTargetSelectedCount
        {
            get
            {
                if (RmUnitSpareTargetLabel == null)
                    _rmUnitSpareTargetSelectedCount = 0;
                else
                    _rmUnitSpareTargetSelectedCount = RmUnitSpareTargetLabel.IsSelected ? (int)RmUnitSpareTargetLabel.ValueNumeric.Value : 0;

                return _rmUnitSpareTargetSelectedCount;
            }
            set => SetProperty(ref _rmUnitSpareTargetSelectedCount, value);
        }
        /// <summary>
        /// The getter always reflects the label's IsSelected and stores it in the backing field
        /// without raising a notification. Ok reads it to decide which group is exported.
        /// </summary>
        public bool IsRmUnitSpareTargetLabelSelected
        {
            get => _isRmUnitSpareTargetLabelSelected = RmUnitSpareTargetLabel is not null ? RmUnitSpareTargetLabel.IsSelected : false;
            set => SetProperty(ref _isRmUnitSpareTargetLabelSelected, value);
        }

        // 보류기기 대상
        public int RmUnitHoldTargetCount
        {
            get => _rmUnitHoldTargetCount;
            set => SetProperty(ref _rmUnitHoldTargetCount, value);
        }
        public LabelValueChangedViewModel? RmUnitHoldTargetLabel
        {
            get => _rmUnitHoldTargetLabel;
            set => SetProperty(ref _rmUnitHoldTargetLabel, value);
        }
        public int RmUnitHoldTargetSelectedCount
        {
            get
            {
                if (RmUnitHoldTargetLabel == null)
                    _rmUnitHoldTargetSelectedCount = 0;
                else
                    _rmUnitHoldTargetSelectedCount = RmUnitHoldTargetLabel.IsSelected ? (int)RmUnitHoldTargetLabel.ValueNumeric.Value : 0;

                return _rmUnitHoldTargetSelectedCount;
            }
            set => SetProperty(ref _rmUnitHoldTargetSelectedCount, value);
        }
        public bool IsRmUnitHoldTargetLabelSelected
        {
            get => _isRmUnitHoldTargetLabelSelected = RmUnitHoldTargetLabel is not null ? RmUnitHoldTargetLabel.IsSelected : false;
            set => SetProperty(ref _isRmUnitHoldTargetLabelSelected, value);
        }

        // 비대상
        public int RmUnitNonTargetCount
        {
            // Written only when a non-empty list is assigned.
            get => _rmUnitNonTargetCount;
            set => SetProperty(ref _rmUnitNonTargetCount, value);
        }

        // 사유
        public string Reason
        {
            // Read-only and read fresh from ContentsVM.Contents each time, so Ok sends whatever
            // text is in the input box at that moment.
            get
            {
                _reason = ContentsVM.Contents;
                return _reason;
            }
        }

        // 아이템 토글 -> obj=LabelValueItemViewModel
        public ICommand ItemToggleNotiCommand => _itemToggleNotiCommand ?? (_itemToggleNotiCommand = new RelayCommand<object>(OnItemToggleNoti, CanItemToggleNoti));
        #endregion
        #region [Overrid Method] -- ⋯

        #endregion

        #region [Command Method] -- ⋯
        /// <summary>
        /// Created lazily on the first read of ItemToggleNotiCommand and then reused.
        /// </summary>
        private RelayCommand<object>? _itemToggleNotiCommand;

        /// <summary>
        /// Always true, so the toggle command is never disabled.
        /// </summary>
        private bool CanItemToggleNoti(object obj)
        {
            return true;
        }
        /// <summary>
        /// The argument is only logged. The handler's real work is re-raising SelectedItemCount so
        /// the view re-reads the sum after a label is toggled.
        /// </summary>
        private async void OnItemToggleNoti(object obj)
        {
            try
            {
                if (CanItemToggleNoti(obj))
                {
                    LogUtil.AddLog($"아이템 토글: obj={obj}", LogType.INFO, LogSrcType.PC);

                    // 체크 수용가 카운트
                    OnPropertiesChanged(nameof(SelectedItemCount));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed toggle leaves the count display
                // unchanged.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// 확인 버튼 클릭 이벤트 -> virtual 메서드
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}", LogType.INFO, LogSrcType.PC);

                #region << 선택 항목 없을 시: 선택항목 없습니다. -> Alert 후 강제 리턴 >>
                // Zero when neither label is selected, when a selected group has a count of 0, or
                // when no list was loaded and the labels are still null.
                if (SelectedItemCount <= 0)
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedItems ?? "");
                    return;
                }
                #endregion
                #region << 바이트 수 입력란 데이터 존재하는지 체크 -> 바이트 수 초과, 바이트 수 미만시 리턴 >>
                // IsContentsExists / ContentsMaxLength / ContentsMinLength
                if (ContentsVM.IsContentsExists == true)
                {
                    // Example with the limits set in the constructor: 201 characters or 4
                    // characters raise an alert and stop, while 5 or 200 characters continue. An
                    // empty reason skips both checks.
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
                #endregion

                var infoMessage = "폐기처리(불용) 확인\r\n" +
                                  "선택 단말기를 '폐기처리(불용)' 합니다.\n" +
                                  "폐기처리 목록은 '메뉴: 관리필요 단말기 현황' 에서 확인 가능하나, 현장설치 및 활용이 불가능합니다. \n" +
                                  "통신비 절감을 위해, 해지처리 필요합니다.";

                // The call blocks until the user answers, and only DialogReturnType.YES continues
                // below.
                var confirmResult = DialogManager.Confirm(
                    Overlay,
                    infoMessage);

                Console.WriteLine($"확인메시지 결과={confirmResult}");
                #region << 확인 메시지 Confirm=True일때만 진행 >>
                // Any answer other than YES closes nothing and sends nothing; the dialog stays
                // open.
                if (confirmResult == DialogReturnType.YES)
                {
                    #region << Export 타겟 만들기 <<

                    // Built from ImportTargetList by group, not from per-item selection. Spare
                    // items come first, then hold items.
                    List<SuyonggaTotalInfoDtoViewModel> tempTargetList = new List<SuyonggaTotalInfoDtoViewModel>();
                    if (IsRmUnitSpareTargetLabelSelected == true)
                    {
                        // Uses the same predicate as the spare count in the ImportTargetList
                        // setter, so the number of exported spare items equals the count shown on
                        // the label.
                        var items = ImportTargetList.Where(i => i.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기
                                                                     || i.RemoteUnitInfo.AssetStatus == AssetStatus.예비기기_회수완료);
                        tempTargetList.AddRange(items);
                    }
                    if (IsRmUnitHoldTargetLabelSelected == true)
                    {
                        var items = ImportTargetList.Where(i => i.RemoteUnitInfo.AssetStatus == AssetStatus.보류기기);
                        tempTargetList.AddRange(items);
                    }
                    // A new list instance is assigned on each confirmed Ok, so SetProperty always
                    // notifies here.
                    ExportTargetSuyonggaList = tempTargetList;
                    #endregion

                    // Written inside the progress lambda and checked after the await, which is how
                    // a failure reaches the alert outside the progress run.
                    string? errorLog = null;
                    await RunActionInProgressAsync(
                        async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC);
                            progress?.Report(Res.common_Begin ?? "");
                            #region << 작업처리 >>
                            progress?.Report("폐기처리(불용) 처리 요청");
                            // Sends the export list together with the reason text read at this
                            // moment.
                            var processResult = await MainVM.DataQueryRemoteUnitDumpAsNotAvailableConfirm(ExportTargetSuyonggaList, Reason);
                            var queryResult = processResult.QueryResult;
                            if (queryResult.IsSuccess == true)
                            {
                                var successList = processResult.ResultData.SuccessList;
                                var failList = processResult.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.INFO, LogSrcType.PC);
                                // Success is reported from the overall query result; units in the
                                // fail list are alerted instead, and the reload and close still
                                // follow because the other units are already done.
                                DialogManager.Alert(Overlay, failList.Any() ? $"폐기처리(불용) 처리 실패: {failList.Count()}건 (성공: {successList.Count()}건)" : "정상처리되었습니다.");
                            }
                            else
                            {
                                // On a failed query the message always ends up non-blank because
                                // result-code and reason lines are appended. The check after the
                                // await therefore alerts and returns, skipping the reload message
                                // and SimpleOk.
                                errorLog = processResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog += $"\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})" +
                                                $"\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n" +
                                                $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})" +
                                                $"\r\n- {queryResult.Reason}";
                                }
                            }
                            #endregion
                            progress?.Report(Res.common_End ?? "");
                            return;
                        },
                        Res.common_OnQuery
                    );
                    // Only a failed query sets errorLog. A successful query, even with entries in
                    // the fail list, continues to the reload message.
                    if (string.IsNullOrWhiteSpace(errorLog) == false)
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    #region << Message 보내기: MeasurePointViewModel / RemoteUnitViewModel >>
                    // Asks the screens for MenuType.관리필요단말기현황 and MenuType.원격단말기자산관리 to reload
                    // through the service set up in InitMessaging.
                    MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.관리필요단말기현황, MenuType.원격단말기자산관리 }));
                    #endregion

                    SimpleOk(obj);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The catch and the finally block both clear LogStr and IsBusy, so every exit
                // path, including the early returns, leaves the popup idle.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Only delegates to the base cancel.
        /// </summary>
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }


        /// <summary>
        /// Only delegates to the base initialisation.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 로드(초기화) -> virtual 메서드
        /// </summary>
        /// <param name="loadParam">null</param>
        /// <returns></returns>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string? caller = "")
        {
            try
            {
                // The base load runs before the list is applied, and IsBusy is raised only
                // afterwards.
                await base.LoadAsync(loadParam, caller);
                string errorLog = null!;
                IsBusy = true;
                CancellationTokenSource? cancellationTokenSource = new CancellationTokenSource();
                // Uses MainVM's progress runner, while Ok uses this view model's own
                // RunActionInProgressAsync.
                await MainVM.RunActionInProgressAsync(
                    async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC);
                        progress?.Report(Res.common_Begin ?? "");
                        #region << 특수 로직 구현부 >>
                        // The `as` cast gives null for a null argument or any other type, which
                        // leads to the logged alert in the else branch.
                        var model = loadParam as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                        if (model != null)
                        {
                            // An empty list only alerts and returns, leaving ImportTargetList and
                            // both labels null, so a later Ok stops at the no-selection alert.
                            if (model.IsNullOrEmpty())
                            {
                                DialogManager.Alert(Overlay, Res.common_EmptyValue);
                                return;
                            }
                            else
                            {
                                // Assigning here runs the setter's counting and label building.
                                ImportTargetList = model;
                                if (!string.IsNullOrWhiteSpace(errorLog))
                                {
                                    LogStr = errorLog ?? "";
                                }

                                // Any text already in LogStr is shown to the user once the list is
                                // applied.
                                if (string.IsNullOrWhiteSpace(LogStr) == false)
                                {
                                    DialogManager.Alert(Overlay, LogStr);
                                }
                            }
                        }
                        else
                        {
                            LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                            LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                            // This alert is posted through BeginInvoke, while the other alerts in
                            // this lambda call DialogManager directly.
                            BeginInvoke(() => { DialogManager.Alert(Overlay, LogStr ?? ""); });
                        }
                        #endregion
                        progress?.Report(Res.common_End ?? "");
                        return;
                    },
                    Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                IsBusy = false;
            }
            finally
            {
                // Clears LogStr whether or not the load failed, so a message from this load does
                // not reach a later step.
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        /// <summary>
        /// Only calls the base reload.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string? caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// The base setup runs first, then the MessagingManager singleton is assigned as the
        /// service Ok uses for its reload message.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
        }
        #endregion
    }
}
