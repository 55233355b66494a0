/*
 * Hosts the dialog that moves meter work targets from a chosen base worker to other workers.
 * LoadAsync takes the progress-status view model passed in, totals the joint-worker completed and
 * uncompleted counts, and shares its worker status list with the DTO view model. The apply command
 * checks the DTO view model's selections, asks for confirmation, and then calls QueryAsync with
 * the parent view model. QueryAsync sends the change through the main view model, reports the
 * result, asks the per-worker status menu to reload, and refreshes the parent's company
 * installation status in the background.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio {
    public class MeterUnitWorkManTargetManagementViewModel : DialogViewModel {
        /// <summary>
        /// Starts with the all-work view shown and the per-worker view hidden.
        /// </summary>
        private bool _isAllWorkViewVisible = true;
        private bool _isWorkManViewVisible;
        private MeterUnitWorkManTargetManagementDtoViewModel _meterUnitWorkManTargetManagementDtoVM;
        private MeterUnitWorkerManRegistStatusDtoViewModel _meterUnitWorkerManRegistStatusDtoVM;
        private RelayCommand<object?>? _applyClickCommand;

        /// <summary>
        /// The DTO view model is built with the same parent as this dialog, not with the dialog
        /// itself. MainVM is taken from the shared ViewModelMain instance.
        /// </summary>
        public MeterUnitWorkManTargetManagementViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) {
            WhoAmI = $"계량기 작업자간 대상관리 - 작업자간 대상관리 VM";
            MainVM = ViewModelMain.Instance;
            MeterUnitWorkManTargetManagementDtoVM = new MeterUnitWorkManTargetManagementDtoViewModel(parentViewModel);
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo? UserInfo { get; set; }

        public bool IsAllWorkViewVisible {
            get => _isAllWorkViewVisible;
            set => SetProperty(ref _isAllWorkViewVisible, value);
        }

        public bool IsWorkManViewVisible {
            get => _isWorkManViewVisible;
            set => SetProperty(ref _isWorkManViewVisible, value);
        }

        public MeterUnitWorkManTargetManagementDtoViewModel MeterUnitWorkManTargetManagementDtoVM {
            get => _meterUnitWorkManTargetManagementDtoVM;
            set => SetProperty(ref _meterUnitWorkManTargetManagementDtoVM, value);
        }

        public MeterUnitWorkerManRegistStatusDtoViewModel MeterUnitWorkerManRegistStatusDtoVM {
            get => _meterUnitWorkerManRegistStatusDtoVM;
            set => SetProperty(ref _meterUnitWorkerManRegistStatusDtoVM, value);
        }

        /// <summary>
        /// Created on first read and reused on later reads.
        /// </summary>
        public ICommand ApplyClickCommand => _applyClickCommand ?? (_applyClickCommand = new RelayCommand<object?>(OnApplyClick));

        /// <summary>
        /// Runs the checks in order and stops at the first failure with an important toast: no base
        /// worker list is loaded, joint worker to joint worker, no checked target row, or a
        /// field-worker base with zero uncompleted items. The toasts are not awaited. Only a YES
        /// answer starts QueryAsync. Because the method is async void, its own catch block logs any
        /// exception.
        /// </summary>
        public async void OnApplyClick(object? obj) {
            try {
                LogUtil.AddLog($"작업자간 대상관리 적용");

                if(MeterUnitWorkManTargetManagementDtoVM.DisplayMeterJobWorkerStatusInfos == null) {
                    (ParentViewModel as IOverlay).ToastAsync($"기준작업자가 선택되지 않았습니다.", NotiLevel.IMPORTANT);
                    return;
                }
                if (MeterUnitWorkManTargetManagementDtoVM.SelectedBaseMeterWorkerType == MeterWorkerType.공동작업자 && MeterUnitWorkManTargetManagementDtoVM.SelectedTargetMeterWorkerType == MeterWorkerType.공동작업자) {
                    (ParentViewModel as IOverlay).ToastAsync($"공동작업자 => 공동작업자로의 대상관리는 불가능합니다.", NotiLevel.IMPORTANT);
                    return;
                }
                // A target row counts as selected when IsChecked is true. An empty list fails this
                // check just as an unchecked list does.
                if(MeterUnitWorkManTargetManagementDtoVM.DisplayTargetMeterJobWorkerStatusInfos.Where(c => c.IsChecked).Count() == 0) {
                    (ParentViewModel as IOverlay).ToastAsync($"선택된 항목이 없습니다.", NotiLevel.IMPORTANT);
                    return;
                }
                // This zero-count check applies only when the base type is 현장작업자. A joint-worker
                // base goes ahead whatever its count.
                if(MeterUnitWorkManTargetManagementDtoVM.SelectedBaseMeterWorkerType == MeterWorkerType.현장작업자 && MeterUnitWorkManTargetManagementDtoVM.SelectedDisplayMeterJobWorkerStatusInfos.InCompleteCnt == 0) {
                    (ParentViewModel as IOverlay).ToastAsync($"선택한 기준작업자의 미완료건수는 0건입니다.", NotiLevel.IMPORTANT);
                    return;
                }

                var state = DialogManager.Confirm(Overlay, $"선택한 작업자의 작업대상을 변경하시겠습니까?", null, false, false, false, MessageBoxIconType.INFO);
                switch (state.Value) {
                    case DialogReturnType.YES:
                        // The parent view model is passed as the query parameter. QueryAsync only
                        // acts if it is a MeterUnitWorkManTargetManagementOverallViewModel.
                        await QueryAsync(ParentViewModel);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "") {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// If loadParam is not a MeterUnitWorkerManRegistStatusDtoViewModel, the base load still
        /// runs but no counts or list are set.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "") {
            await base.LoadAsync(loadParam, caller);

            //계량기 작업진행현황 VM에서 넘어온 값.
            var param = loadParam as MeterUnitWorkerManRegistStatusDtoViewModel;
            if (param != null) {
                // Adds the close, change and new counts, each cast to int. For example, 3
                // completed closes, 2 changes and 1 new give 6.
                MeterUnitWorkManTargetManagementDtoVM.CommonWorkerCompleteCount = (int)param.CommonWorkCloseMeterUnitCountLabel.CompletedCount +
                                                                                  (int)param.CommonWorkChangeMeterUnitCountLabel.CompletedCount +
                                                                                  (int)param.CommonWorkNewMeterUnitCountLabel.CompletedCount;

                MeterUnitWorkManTargetManagementDtoVM.CommonWorkerNotCompleteCount = (int)param.CommonWorkCloseMeterUnitCountLabel.NotCompletedCount +
                                                                                     (int)param.CommonWorkChangeMeterUnitCountLabel.NotCompletedCount +
                                                                                     (int)param.CommonWorkNewMeterUnitCountLabel.NotCompletedCount;
                
                // Assigns the caller's list reference, so the DTO view model shares the same
                // status collection as the source view model.
                MeterUnitWorkManTargetManagementDtoVM.MeterJobWorkerStatusInfos = param.MeterJobWorkerStatusInfos;
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "") {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "") {
            base.InitMessaging(caller);
            // QueryAsync sends its reload message through this service, so messaging must be set
            // up before a successful apply.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed() {
            base.Destroyed();
        }

        protected override void OnCloseRequested() {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Sets IsBusy and runs its work inside RunActionInProgressAsync, reporting begin and end.
        /// A null loadParam only reports progress. The finally block clears LogStr and IsBusy
        /// whether the work succeeds or throws.
        /// </summary>
        public async Task QueryAsync(object? loadParam = null, [CallerMemberName] string caller = "") {
            string errorLog = "",
                   errorLog2 = "";
            try {
                IsBusy = true;
                await RunActionInProgressAsync(async (progress) => {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                    progress?.Report(Res.common_Begin);

                    if (loadParam != null) {
                        var dto = loadParam as MeterUnitWorkManTargetManagementOverallViewModel;
                        if (dto != null) {
                            progress?.Report($"작업자간 대상관리");
                            // The false argument is passed unchanged to the main view model's
                            // copy-and-refresh call.
                            var resp = await MainVM.DataQueryMeterUnitMeterJobWorkerCopyAndRefreshSet(dto, false);
                            if (resp.QueryResult.IsSuccess) {
                                var respDto = resp.ResultData;
                                DialogManager.DisplayMessage(Overlay, $"정상적으로 적용되었습니다.");
                                // Asks only the 계량기작업자별작업현황조회 menu to reload its data.
                                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.계량기작업자별작업현황조회 }));
                                //기준, 변경 양쪽 작업자의 회사설치계량기 현황정보 다시 불러옴.
                                
                                _ = Task.Run(async () => {
                                    await dto.CompanyWorkManRegistStatusAsync();
                                });
                            }
                            else {
                                errorLog = resp.ErrorLog;
                                // With no server error log, the text becomes a line break followed
                                // by the result code, the displayed error code and the reason.
                                // Otherwise these are added after a dashed separator line.
                                if (string.IsNullOrWhiteSpace(errorLog)) {
                                    errorLog = $"{errorLog}\r\n- {resp.QueryResult.ResultCode}({Res.common_ErrorCode}: {resp.QueryResult.ResultErrorCodeDisplay})\r\n- {resp.QueryResult.Reason}";
                                }
                                else {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {resp.QueryResult.ResultCode}({Res.common_ErrorCode}: {resp.QueryResult.ResultErrorCodeDisplay})\r\n- {resp.QueryResult.Reason}";
                                }
                            }

                            // errorLog2 is never filled in this method, so LogStr holds only
                            // errorLog plus a trailing line break. On success both stay blank and
                            // no alert is shown.
                            if (!string.IsNullOrWhiteSpace(errorLog)) LogStr = $"{errorLog}";

                            //알림메세지.
                            if (!string.IsNullOrWhiteSpace(LogStr)) LogStr = $"{LogStr}\r\n{errorLog2}";
                            else LogStr = $"{errorLog2}";

                            if (!string.IsNullOrWhiteSpace(LogStr)) DialogManager.Alert(Overlay, LogStr);
                        }
                        else {
                            // Reached when loadParam is set but is not the overall view model. The
                            // alert is queued through BeginInvoke instead of being shown directly.
                            LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                            LogUtil.AddLog(LogStr, LogType.ERROR);
                            BeginInvoke(() => DialogManager.Alert(Overlay, LogStr));
                        }
                    }

                    progress?.Report(Res.common_End);
                }, Res.common_OnQuery);
            }
            catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                // The finally block resets IsBusy again, so this reset only matters before finally
                // runs.
                IsBusy = false;
            }
            finally {
                LogStr = "";
                IsBusy = false;
            }
        }
    }
}
