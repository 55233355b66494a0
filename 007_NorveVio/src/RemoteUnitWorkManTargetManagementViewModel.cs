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
    /// <summary>
    /// Child view that applies target changes between workers; it shows its progress through the
    /// shared progress runner.
    /// </summary>
    public class RemoteUnitWorkManTargetManagementViewModel : DialogViewModel
    {
        public RemoteUnitWorkManTargetManagementViewModel(
            ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = $"원격단말기 작업자간 대상관리 - 작업자간 대상관리 VM";

            MainVM = ViewModelMain.Instance;
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }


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
        /// An async void command handler, so failures must be logged here; there is no caller able
        /// to observe them.
        /// </summary>
        public async void OnApplyClick(object obj)
        {
            try
            {
                LogUtil.AddLog("작업자간 대상관리 적용", LogType.INFO);
                
                // The parent view model is passed on as the query parameter, so this child works
                // against the dialog's state.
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
            base.LoadAsync(loadParam, caller);
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The stored LoadParam is passed on rather than the loadParam argument.
            base.ReLoadAsync(LoadParam, caller);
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
                // IsBusy is set without checking whether it is already set, so repeated clicks
                // start overlapping runs.
                IsBusy = true;
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})");


                    progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");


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
                // IsBusy and LogStr are reset in finally on every path, so a failed run never
                // leaves the view stuck in the busy state.
                LogStr = "";
                IsBusy = false;
            }
        }



        #endregion Business code
    }
}
