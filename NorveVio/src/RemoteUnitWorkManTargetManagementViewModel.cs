/*
 * Handles the tab that moves work targets from one remote-unit worker, or the common work, to the
 * checked target workers. LoadAsync receives the worker status list from the dialog. It adds up
 * the incomplete counts of rows without a worker and passes the remaining rows to
 * MeterUnitWorkManTargetManagementDtoVM. OnApplyClick checks the choices, asks for confirmation
 * and calls QueryAsync with the parent dialog, which supplies the project and company map ids for
 * the request. After a successful request the parent dialog's status query runs again, and through
 * the parent's status setter it reloads this tab.
 */
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public class RemoteUnitWorkManTargetManagementViewModel : DialogViewModel
    {
        public RemoteUnitWorkManTargetManagementViewModel(
            ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = $"원격단말기 작업자간 대상관리 - 작업자간 대상관리 VM";

            MainVM = ViewModelMain.Instance;
            // The source worker (or the common work) and the target workers, picked as on the meter screen; the
            // remote-unit worker types are only the common work and field workers.
            MeterUnitWorkManTargetManagementDtoVM = new(parentViewModel) { BaseMeterWorkerTypes = [MeterWorkerType.공동작업자, MeterWorkerType.현장작업자], TargetMeterWorkerTypes = [MeterWorkerType.공동작업자, MeterWorkerType.현장작업자] };
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// Get-only: created once in the constructor, and LoadAsync, OnApplyClick and QueryAsync
        /// all work on this one instance.
        /// </summary>
        public MeterUnitWorkManTargetManagementDtoViewModel MeterUnitWorkManTargetManagementDtoVM { get; }


        #region Buttons Commands

        RelayCommand<object>? _applyClickCommand;

        public ICommand ApplyClickCommand
        {
            get
            {
                return _applyClickCommand
                       ?? (_applyClickCommand = new RelayCommand<object>(
                           OnApplyClick));
            }
        }

        /// <summary>
        /// async void because it is the command's handler; nothing awaits it, so its exceptions
        /// must be caught here.
        /// </summary>
        public async void OnApplyClick(object obj)
        {
            try
            {
                LogUtil.AddLog("작업자간 대상관리 적용", LogType.INFO);
                // As on the meter tab: no common-to-common transfer, and at least one target checked.
                if (MeterUnitWorkManTargetManagementDtoVM.SelectedBaseMeterWorkerType == MeterWorkerType.공동작업자 && MeterUnitWorkManTargetManagementDtoVM.SelectedTargetMeterWorkerType == MeterWorkerType.공동작업자)
                {
                    (ParentViewModel as IOverlay).ToastAsync($"공동작업자 => 공동작업자로의 대상관리는 불가능합니다.", NotiLevel.IMPORTANT);
                    return;
                }
                // Counts the checked rows of the displayed target list; with no checked row the
                // click ends with a toast.
                if (MeterUnitWorkManTargetManagementDtoVM.DisplayTargetMeterJobWorkerStatusInfos.Where(c => c.IsChecked).Count() == 0)
                {
                    (ParentViewModel as IOverlay).ToastAsync($"선택된 항목이 없습니다.", NotiLevel.IMPORTANT);
                    return;
                }
                // Any answer other than YES ends the click without sending a request.
                if (DialogManager.Confirm(Overlay, "선택한 작업자의 작업대상을 변경하시겠습니까?") != DialogReturnType.YES) return;

                // ParentViewModel is passed as the load parameter. QueryAsync sends a request only
                // when it is the overall dialog, because it needs that dialog's project and
                // company map ids.
                await QueryAsync(ParentViewModel);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        #endregion

        #region init load

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // The company's workers (0x1722, from the dialog): the row without a worker is the common work.
            if (loadParam is MeterUnitWorkerManRegistStatusDtoViewModel param)
            {
                // Example: two rows without a worker with InCompleteCnt 3 and 4 give 7; a null
                // list gives 0.
                MeterUnitWorkManTargetManagementDtoVM.CommonWorkerNotCompleteCount = param.MeterJobWorkerStatusInfos?.Where(c => c.WorkerInfo == null).Sum(c => c.InCompleteCnt) ?? 0;
                // With a null list this assigns null, not an empty list.
                MeterUnitWorkManTargetManagementDtoVM.MeterJobWorkerStatusInfos = param.MeterJobWorkerStatusInfos?.Where(c => c.WorkerInfo != null).ToList();
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;

        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        #endregion init load

        #region Business code
        /// <summary>
        /// 조회 검색
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // Set without checking it first; the finally block clears it on every exit,
                // including after an exception.
                IsBusy = true;
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");


                    progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");

                    // Sends 0x1725 from the source worker to the checked target workers, as the meter screen does
                    // (the remote-unit and meter worker types share their values).
                    if (loadParam is RemoteUnitWorkManTargetManagementOverallDialogViewModel dto)
                    {
                        var vm = MeterUnitWorkManTargetManagementDtoVM;
                        // The source worker id is 0 when no display row is selected or the
                        // selected row has no worker. Unchecked rows are left out of DataList, and
                        // a checked row without a UserSeqId sends 0.
                        var resp = await MainVM.DataQueryRemoteUnitWorkerCopyAndRefreshSet(new PellaRen.RmJobWorkerCopySetRequestDTO
                        {
                            RmWorkerMngType = RmWorkerMngType.작업자간_대상관리,
                            ProjectId = dto.SelectedProjectId,
                            ProjectCompanyMapId = dto.SelectedProjectCompanyMapId,
                            TargetMngTypeBetweenWorkers = vm.TargetManagementType,
                            OriRmWorkerType = (RmWorkerType)vm.SelectedBaseMeterWorkerType,
                            OriRmWorkerId = vm.SelectedDisplayMeterJobWorkerStatusInfos?.WorkerInfo?.UserSeqId ?? 0,
                            TgtRmWorkerType = (RmWorkerType)vm.SelectedTargetMeterWorkerType,
                            DataList = vm.DisplayTargetMeterJobWorkerStatusInfos.Where(c => c.IsChecked).Select(c => c.UserSeqId ?? 0).ToList(),
                        });
                        // On failure the response's ErrorLog is shown in an alert and nothing is
                        // refreshed.
                        if (resp.QueryResult.IsSuccess)
                        {
                            DialogManager.DisplayMessage(Overlay, "정상적으로 적용되었습니다.");
                            // The refresh is not awaited, so this query ends and clears IsBusy
                            // while the parent reloads the status and, through its setter, both
                            // tabs.
                            _ = Task.Run(() => dto.ProjectWorkRegistMngStatusAsync());
                        }
                        else
                            DialogManager.Alert(Overlay, resp.ErrorLog);
                    }
                },
                message: FensaTia.Localization.Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared on every exit, so none of this query's text is left behind.
                LogStr = "";
                IsBusy = false;
            }
        }



        #endregion Business code
    }
}
