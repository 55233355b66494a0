/*
 * Exposes the main window's child view models and its many query filter view models as bindable
 * properties, and supplies the window-level commands such as close, logout, mini view toggle and
 * screen move. Each property setter stores into its backing field through SetProperty so bindings
 * are notified, and each command is built on first read and cached in its backing field. Close and
 * logout both show a confirmation on the overlay through DialogManager and, on YES, stamp
 * MachineOffTime and UpTime. Close then hands off to OnCloseRequested, while logout saves the
 * config, relaunches the app module and shuts the current process down. The close, logout, mini
 * view and screen move handlers catch exceptions and log the type, message and stack trace instead
 * of letting them escape.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region 공용 ViewModel 및 Model 등의 프로퍼티
        /// <summary>
        /// Setting any property in this region goes through SetProperty, so bound views are
        /// notified of the new value.
        /// </summary>
        public BaseOverallViewModel MainWindowCenterPanelVM { get { return _mainWindowCenterPanelVM; } set { SetProperty(ref _mainWindowCenterPanelVM, value); } }
        public SidePanelViewModel MainWindowSidePanelVM { get { return _mainWindowSidePanelVM; } set { SetProperty(ref _mainWindowSidePanelVM, value); } }
        public SubPanelViewModel MainWindowSubPanelVM { get { return _mainWindowSubPanelVM; } set { SetProperty(ref _mainWindowSubPanelVM, value); } }
        public ColumnSelectorViewModel ColumnSelectorVM { get { return _columnSelectorVM; } set { SetProperty(ref _columnSelectorVM, value); } }
        public ObservableCollection<DataColumnItem> DataColumnByDistrictList { get { return _dataColumnByDistrictList; } set { SetProperty(ref _dataColumnByDistrictList, value); } }
        public SuyonggaSearchViewModel SuyonggaSearchVM { get { return _suyonggaSearchVM; } set { SetProperty(ref _suyonggaSearchVM, value); } }
        /// <summary>
        /// Has the same type as SuyonggaSearchVM but its own backing field, so the mini view and
        /// the main view can hold separate search instances.
        /// </summary>
        public SuyonggaSearchViewModel MiniViewSuyonggaSearchVM { get { return _miniViewSuyonggaSearchVM; } set { SetProperty(ref _miniViewSuyonggaSearchVM, value); } }
        public SuyonggaSearchResultViewModel SuyonggaSearchResultVM { get { return _suyonggaSearchResultVM; } set { SetProperty(ref _suyonggaSearchResultVM, value); } }

        // [231123_HighFreq]
        public IEnumerable<BookMarkGroupViewModel> InterestGroupList
        {
            get { return _interestGroupList; }

            // Besides storing the value, the setter mirrors the groups into
            // QueryFilterBySuyonggaInfoVM.InterestGroupList, so that filter's list is rebuilt on
            // every assignment.
            set
            {
                // The value is stored first because the copy below reads _interestGroupList, not
                // the incoming value.
                SetProperty(ref _interestGroupList, value);

                // If the filter view model is not set yet, nothing is mirrored, and a filter view
                // model assigned later does not receive this list from this setter.
                if (QueryFilterBySuyonggaInfoVM != null)
                {
                    // This placeholder entry is built with a null second argument and always goes
                    // first, ahead of the real groups.
                    var item = new BookMarkGroupViewModel("-----", null);

                    // Clearing before adding keeps repeated assignments from piling up: assigning
                    // a list of 3 groups twice leaves 4 items (placeholder plus 3), not 8.
                    QueryFilterBySuyonggaInfoVM.InterestGroupList.Clear();
                    QueryFilterBySuyonggaInfoVM.InterestGroupList.Add(item);

                    // A null or empty list leaves the filter holding only the placeholder.
                    if (_interestGroupList.IsNullOrEmpty() == false)
                    {
                        QueryFilterBySuyonggaInfoVM.InterestGroupList.AddRange(_interestGroupList);
                    }
                }
            }
        }

        // [231123_HighFreq]
        public bool IsInterestGroupListEmpty
        {
            // Evaluated on each read from InterestGroupList; true for both a null list and a list
            // with no items.
            get => InterestGroupList.IsNullOrEmpty();
        }

        /// <summary>
        /// Each query filter property holds the filter view model for one kind of query; bindings
        /// reach the filter fields through these.
        /// </summary>
        public QueryFilterByDateTimeBeginEndWithAbnormalSignDtoViewModel QueryFilterByDateTimeBeginEndWithAbnormalSignDtoVM { get { return _queryFilterByDateTimeBeginEndWithAbnormalSignDtoVM; } set { SetProperty(ref _queryFilterByDateTimeBeginEndWithAbnormalSignDtoVM, value); } }
		public QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignDtoViewModel QueryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignVM { get { return _queryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignVM; } set { SetProperty(ref _queryFilterByDateTimeBeginEndWithRecentWeeksAndAbnormalSignVM, value); } }
		public QueryFilterByDateTimeBeginEndWithDivisionAndMetermanDtoViewModel QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM { get { return _queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM; } set { SetProperty(ref _queryFilterByDateTimeBeginEndWithDivisionAndMetermanVM, value); } }
		public QueryFilterByRemoteUnitDtoViewModel QueryFilterByRemoteUnitVM { get { return _queryFilterByRemoteUnitVM; } set { SetProperty(ref _queryFilterByRemoteUnitVM, value); } }
        public QueryFilterByDistrictAndBlockDtoViewModel QueryFilterByDistrictAndBlockVM { get { return _queryFilterByDistrictAndBlockVM; } set { SetProperty(ref _queryFilterByDistrictAndBlockVM, value); } }
        public QueryFilterByMeterUnitDtoViewModel QueryFilterByMeterUnitVM { get { return _queryFilterByMeterUnitVM; } set { SetProperty(ref _queryFilterByMeterUnitVM, value); } }
		public QueryFilterBySuyonggaInfoDtoViewModel QueryFilterBySuyonggaInfoVM { get { return _queryFilterBySuyonggaInfoVM; } set { SetProperty(ref _queryFilterBySuyonggaInfoVM, value); } }
		public QueryFilterByInstallTransferRequestManagementDtoViewModel QueryFilterByInstallTransferRequestManagementVM { get { return _queryFilterByInstallTransferRequestManagementVM; } set { SetProperty(ref _queryFilterByInstallTransferRequestManagementVM, value); } }
		public QueryFilterByChangeListBatchRegisterUploadHistoryDtoViewModel QueryFilterByChangeListBatchRegisterUploadHistoryVM { get { return _queryFilterByChangeListBatchRegisterUploadHistoryVM; } set { SetProperty(ref _queryFilterByChangeListBatchRegisterUploadHistoryVM, value); } }
		public QueryFilterByInstallStatusDetailDtoViewModel QueryFilterByInstallStatusDetailVM { get { return _queryFilterByInstallStatusDetailVM; } set { SetProperty(ref _queryFilterByInstallStatusDetailVM, value); } }
		public QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel QueryFilterByAsCompanyStatusOnRemoteUnitVM { get { return _queryFilterByAsCompanyStatusOnRemoteUnitVM; } set { SetProperty(ref _queryFilterByAsCompanyStatusOnRemoteUnitVM, value); } }
		public QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel QueryFilterByAsCompanyStatusOnMeterUnitVM { get { return _queryFilterByAsCompanyStatusOnMeterUnitVM; } set { SetProperty(ref _queryFilterByAsCompanyStatusOnMeterUnitVM, value); } }
		/// <summary>
		/// This property and the next share the same filter type but use separate backing fields,
		/// so each can hold its own instance.
		/// </summary>
		public QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel QueryFilterByRegisterSuyonggaWithSuyonggaVM { get { return _queryFilterByRegisterSuyonggaWithSuyonggaVM; } set { SetProperty(ref _queryFilterByRegisterSuyonggaWithSuyonggaVM, value); } }
		public QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel QueryFilterByRegisterMeterUnitWithSuyonggaVM { get { return _queryFilterByRegisterMeterUnitWithSuyonggaVM; } set { SetProperty(ref _queryFilterByRegisterMeterUnitWithSuyonggaVM, value); } }
		public QueryFilterByIRegisterSuyonggaWithProjectDtoViewModel QueryFilterByIRegisterSuyonggaWithProjectVM { get { return _queryFilterByIRegisterSuyonggaWithProjectVM; } set { SetProperty(ref _queryFilterByIRegisterSuyonggaWithProjectVM, value); } }
        public QueryFilterByIRegisterMeterUnitWorkWithProjectDtoViewModel QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM { get { return _queryFilterByIRegisterMeterUnitWorkWithProjectDtoVM; } set { SetProperty(ref _queryFilterByIRegisterMeterUnitWorkWithProjectDtoVM, value); } }
		public QueryFilterByICancelRegisteredSuyonggaDtoViewModel QueryFilterByICancelRegisteredSuyonggaVM { get { return _queryFilterByICancelRegisteredSuyonggaVM; } set { SetProperty(ref _queryFilterByICancelRegisteredSuyonggaVM, value); } }
		public QueryFilterByICancelRegisteredMeterUnitWorkDtoViewModel QueryFilterByICancelRegisteredMeterUnitWorkDtoVM { get { return _queryFilterByICancelRegisteredMeterUnitWorkDtoVM; } set { SetProperty(ref _queryFilterByICancelRegisteredMeterUnitWorkDtoVM, value); } }
        public QueryFilterByChargeInfoDtoViewModel QueryFilterByChargeInfoDtoVM { get { return _queryFilterByChargeInfoDtoVM; } set { SetProperty(ref _queryFilterByChargeInfoDtoVM, value); } }

        public LabelValueItemViewModel LabelValueVM { get { return _labelValueVM; } set { SetProperty(ref _labelValueVM, value); } }
        public TextInputViewModel TextInputVM { get { return _textInputVM; } set { SetProperty(ref _textInputVM, value); } }
        #endregion

        #region 윈도우 프로퍼티
        /// <summary>
        /// The main window instance used by the mini view toggle and the screen move command; those
        /// paths read it through null checks or directly.
        /// </summary>
        public MainWindow MainWnd
        {
            get { return _mainWnd; }
            set { SetProperty(ref _mainWnd, value); }
        }

        public WindowBase AuthWnd { get { return _authWnd; } set { SetProperty(ref _authWnd, value); } }

        public bool IsFileSizeShrinkDisabled { get { return _isFileSizeShrinkDisabled; } set { SetProperty(ref _isFileSizeShrinkDisabled, value); } }
        #endregion

        #region 커맨드
        /// <summary>
        /// The command is created on first read and cached in _closeCommand, so every binding gets
        /// the same instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand<object>(OnExcuteCloseCommand, CanExcuteCloseCommand));
        /// <summary>
        /// Always returns true, so the close command is always enabled.
        /// </summary>
        private bool CanExcuteCloseCommand(object obj)
        {
            return true;
        }
        private void OnExcuteCloseCommand(object obj)
        {
            try
            {
                // Repeats the CanExecute check inside the handler so a direct call gets the same
                // guard as a bound invocation.
                if (CanExcuteCloseCommand(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"App Shutdown Try...from MainVM", LogType.INFO);

                // The prompt, the uptime update and the close request all run inside the delegate
                // passed to base.BeginInvoke.
                base.BeginInvoke(() =>
                {
                    // With ExtraShutdownMessage set to "Unsaved edits", the prompt becomes
                    // "Unsaved edits", a line break, then the exit question; a null, empty or
                    // whitespace-only message leaves just the exit question.
                    string template = string.IsNullOrWhiteSpace(ExtraShutdownMessage) ? Res.common_ExitAsk : ExtraShutdownMessage + "\r\n" + Res.common_ExitAsk;

                    // Only a YES result proceeds; any other result leaves the application running.
                    var rt = DialogManager.Confirm(this.Overlay, template); // IDialogService 삭제

                    Console.WriteLine($"확인메시지 결과={rt}");

                    if (rt == DialogReturnType.YES)
                    {
                        // 종료시간 및 업타임계산
                        MachineOffTime = DateTime.Now;
                        // Uptime is the span between start and this moment; a start at 09:00 and a
                        // confirm at 17:30 gives 8 hours 30 minutes.
                        UpTime = MachineOffTime - MachineOnTime;

                        // Raised only after the uptime fields are set, so anything handling the
                        // close request sees the final values.
                        OnCloseRequested();
                    }

                });
            }
            catch (Exception ex) // 종료 try-catch
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Built as an AsyncRelayCommand, so the handler returns a Task and the command awaits it.
        /// </summary>
        public ICommand LogOutCommand => _logOutCommand ?? (_logOutCommand = new AsyncRelayCommand<object>(OnExcuteLogOutCommand, CanExcuteLogOutCommand));
        private bool CanExcuteLogOutCommand(object obj)
        {
            return true;
        }
        /// <summary>
        /// Logout is implemented as a restart: on YES the current process starts a new copy of the
        /// app module and then shuts itself down.
        /// </summary>
        private async Task OnExcuteLogOutCommand(object obj)
        {
            try
            {
                if (CanExcuteLogOutCommand(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"로그아웃: obj={obj}", LogType.INFO);

                // Built the same way as the close prompt: an optional extra message, a line break,
                // then the logout question.
                string template = string.IsNullOrWhiteSpace(ExtraLogOutMessage) ? Res.common_LogoutAsk : ExtraLogOutMessage + "\r\n" + Res.common_LogoutAsk;

                var rt = DialogManager.Confirm(this.Overlay, template); // IDialogService 삭제

                Console.WriteLine($"확인메시지 결과={rt}");

                if (rt == DialogReturnType.YES)
                {
                    // 종료시간 및 업타임계산
                    MachineOffTime = DateTime.Now;
                    UpTime = MachineOffTime - MachineOnTime;

                    // The configuration is saved before the new process is started, so the save
                    // happens while this process is still running normally.
                    App.Current.AppSaveConfig(false);

                    // Waits 300 ms between saving the config and starting the new process.
                    await Task.Delay(300);

                    // 새로운 프로세스 시작
                    ProcessStartInfo startInfo = new ProcessStartInfo
                    {
                        UseShellExecute = true,
                        FileName = AppModuleName,
                        WorkingDirectory = Environment.CurrentDirectory,
                        Arguments = $"{Start.RESTART_NORMAL}"
                    };
                    // Starts AppModuleName through the shell in the current working directory with
                    // Start.RESTART_NORMAL as its argument; the current process then calls
                    // Shutdown with exit code 2.
                    Process.Start(startInfo);
                    
                    // 현재 프로세스 종료
                    App.Current.Shutdown(2);
                }
            }
            catch (Exception ex) // 로그아웃 try-catch
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// RelayCommand wraps an async void handler here, so the command returns as soon as the
        /// first await is reached.
        /// </summary>
        public ICommand MiniViewCommand => _miniViewCommand ?? (_miniViewCommand = new RelayCommand<object>(OnExcuteMiniViewCommand, CanExcuteMiniViewCommand));
        private bool CanExcuteMiniViewCommand(object obj)
        {
            return true;
        }
        /// <summary>
        /// Because the method is async void, the try-catch inside is what keeps a failure after the
        /// await from escaping as an unhandled exception.
        /// </summary>
        private async void OnExcuteMiniViewCommand(object obj)
        {
            try
            {
                if (CanExcuteMiniViewCommand(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"미니뷰 토글", LogType.INFO);

                // The flag is flipped first and the branch below follows the new value: false
                // becomes true shows the mini view, true becomes false restores the main window.
                IsMiniViewVisible = !IsMiniViewVisible;

                if (IsMiniViewVisible == true)
                {
                    // The main window is hidden before the mini view is shown, so the two are not
                    // visible together.
                    MainWnd?.HideWindow();
                    // The mini view window opens on its first use.
                    if (MiniViewVM?.MiniViewWnd == null)
                    {
                        // The menu request is awaited before the show calls; if it leaves
                        // MiniViewWnd null, the null-conditional calls below do nothing.
                        await Overlay.RequestMenu(MenuType.MINI_VIEW);
                    }
                    MiniViewVM?.MiniViewWnd?.ShowWindow();
                    MiniViewVM?.MiniViewWnd?.ActivateWindow();
                }
                else
                {
                    // The reverse path hides the mini view before bringing the main window back.
                    MiniViewVM?.MiniViewWnd?.HideWindow();
                    MainWnd?.ShowWindow();
                    MainWnd?.ActivateWindow();

                    // A main window that is minimized when restored comes back maximized, not at
                    // its earlier size.
                    if (MainWnd?.WindowStateEx == WindowStateEx.Minimized)
                    {
                        MainWnd.WindowStateEx = WindowStateEx.Maximized;
                    }
                    // Activated again after the state change so the maximized window takes focus.
                    MainWnd?.ActivateWindow();
                }
            }
            catch (Exception ex) // 미니뷰 토글 try-catch
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// The parameter decides the direction; see the handler for how values other than bool are
        /// treated.
        /// </summary>
        public ICommand MoveToScreenCommand => _moveToScreenCommand ?? (_moveToScreenCommand = new RelayCommand<object>(OnExcuteMoveToScreenCommand, CanExcuteMoveToScreenCommand));
        private bool CanExcuteMoveToScreenCommand(object obj)
        {
            return true;
        }
        // obj 는 true 이면 다음 스크린, false 이면 이전 스크린으로 화면 위치 조정
        private void OnExcuteMoveToScreenCommand(object obj)
        {
            try
            {
                if (CanExcuteMoveToScreenCommand(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"스크린 이동 obj = {obj}", LogType.INFO);

                // Works through the ViewModelMain.Instance singleton and its MainWnd rather than
                // through this instance.
                var vmMain = ViewModelMain.Instance;

                var state = vmMain.MainWnd.WindowStateEx;
                // The window is put into the Normal state before moving, so a maximized window is
                // moved as a normal window.
                vmMain.MainWnd.WindowStateEx = WindowStateEx.Normal;

                // A null or non-bool parameter skips the move, leaving only the state change
                // above.
                if (obj is bool)
                {
                    bool moveToNext = (bool)obj;

                    if (moveToNext)
                    {
                        vmMain.MainWnd.MoveToNextScreen();
                    }
                    else
                    {
                        vmMain.MainWnd.MoveToPreviousScreen();
                    }
                }
            }
            catch (Exception ex) // 스크린 이동 try-catch
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// The parameter is typed as MenuType, so a binding must supply a MenuType value.
        /// </summary>
        public ICommand OverviewDataRefreshCommand => _overviewDataRefreshCommand ?? (_overviewDataRefreshCommand = new AsyncRelayCommand<MenuType>(OnExcuteOverviewDataRefreshCommand, CanExcuteOverviewDataRefreshCommand));
        private bool CanExcuteOverviewDataRefreshCommand(MenuType obj)
        {
            return true;
        }

        public ICommand ShowSystemMessagesCommand => _showSystemMessagesCommand ?? (_showSystemMessagesCommand = new RelayCommand<object>(OnExcuteShowSystemMessagesCommand, CanExcuteShowSystemMessagesCommand));

        /// <summary>
        /// No CanExecute delegate is passed, so RelayCommand treats this command as always
        /// executable.
        /// </summary>
        public ICommand MenuPopupVisibleChangedCommand => _menuPopupVisibleChangedCommand ?? (_menuPopupVisibleChangedCommand = new RelayCommand<object>(OnMenuPopupVisibleChanged));

        public ICommand ShowManualCommand => _showManualCommand ?? (_showManualCommand = new RelayCommand<object>(OnExcuteShowManualCommand, CanExcuteShowManualCommand));

        public ICommand ShowManualByWebCommand => _showManualByWebCommand ?? (_showManualByWebCommand = new RelayCommand<object>(OnExcuteShowManualByWebCommand, CanExcuteShowManualByWebCommand));

        /// <summary>
        /// Both the command and its backing field are static, so every instance shares one theme
        /// change command, and its handlers must be static too.
        /// </summary>
        public static ICommand ThemeChangeCommand => _themeChangeCommand ?? (_themeChangeCommand = new RelayCommand<Uri>(OnExcuteThemeChangeCommand, CanExcuteThemeChangeCommand));

        public ICommand OpenLinkCommand => _openLinkCommand ?? (_openLinkCommand = new RelayCommand<object>(OnOpenLink, CanOpenLink));

        public ICommand CaptureQueryCommand => _captureQueryCommand ?? (_captureQueryCommand = new RelayCommand<object>(OnExcuteCaptureQueryCommand, CanExcuteCaptureQueryCommand));

        public ICommand KakaoTalkQueryCommand => _kakaoTalkQueryCommand ?? (_kakaoTalkQueryCommand = new RelayCommand<object>(OnExcuteKakaoTalkQueryCommand, CanExcuteKakaoTalkQueryCommand));

        public ICommand TestCommand => _testCommand ?? (_testCommand = new RelayCommand<object>(OnExcuteTestCommand, CanExcuteTestCommand));

        /// <summary>
        /// RelayCommand&lt;object&gt; takes an Action, so the async lambdas in this and the
        /// following commands are turned into async void delegates.
        /// </summary>
        public ICommand TestLoginWinCommand => _testLoginWinCommand ?? (_testLoginWinCommand = new RelayCommand<object>(
            async (obj) =>
            {
                return;
            }
        ));

        public ICommand TestCommand2 => _testCommand2 ?? (_testCommand2 = new RelayCommand<object>(
            async (obj) =>
            {
                try
                {
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                }
            }
        ));
		
		public ICommand TestACommand => _testACommand ?? (_testACommand = new RelayCommand<object>(
            async (obj) =>
            {
            }
        ));
		#endregion
	}
}
