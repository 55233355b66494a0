/*
 * Hosts two tabs, new registration and registered-cancel, each with its own child view model
 * created in the constructor. The starting tab comes from the main menu type that opened the
 * window. Switching tabs updates the manual link from the main view model's per-menu config,
 * resets the four query filters of the tab being shown and reloads. LoadAsync loads only the
 * visible tab's child, at most once per load cycle, using two flags. The register tab also reloads
 * when the query parameter asks for a project re-register. The flags are cleared whenever the view
 * model is not yet loaded.
 */
using System;
using LanvoRix;
using FensaTia;
using DorleZo;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
namespace NorveVio
{
    // 사업별 수용가 등록/철거 관리
    public class RegisterSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        #region [ Bindable ] ----
        /// <summary>
        /// Child view model for the new-registration tab, created once in the constructor with this
        /// instance as its parent.
        /// </summary>
        private RegisterNewSuyonggaManagementByProjectViewModel _registerNewSuyonggaVM;
        public RegisterNewSuyonggaManagementByProjectViewModel RegisterNewSuyonggaVM { get => _registerNewSuyonggaVM; set => SetProperty(ref _registerNewSuyonggaVM, value); }
        /// <summary>
        /// Set once the register tab's child load has been started. LoadAsync uses it to skip
        /// reloading unless a re-register is requested.
        /// </summary>
        private bool _isLoadedRegisterNewSuyonggaVM = false;
        public bool IsLoadedRegisterNewSuyonggaVM { get => _isLoadedRegisterNewSuyonggaVM; set => SetProperty(ref _isLoadedRegisterNewSuyonggaVM, value); }
        private CancelRegisteredSuyonggaManagementByProjectViewModel _cancelRegisteredSuyonggaVM;
        public CancelRegisteredSuyonggaManagementByProjectViewModel CancelRegisteredSuyonggaVM { get => _cancelRegisteredSuyonggaVM; set => SetProperty(ref _cancelRegisteredSuyonggaVM, value); }
        /// <summary>
        /// Same role for the cancel tab, except that no re-register request bypasses it.
        /// </summary>
        private bool _isLoadedCancelRegisteredSuyonggaVM = false;
        public bool IsLoadedCancelRegisteredSuyonggaVM { get => _isLoadedCancelRegisteredSuyonggaVM; set => SetProperty(ref _isLoadedCancelRegisteredSuyonggaVM, value); }

        #endregion

        #region [ Variable ] ----
        /// <summary>
        /// Defaults to true, but the constructor overwrites the backing field directly. Because of
        /// that, the setter's manual-link and filter-reset steps do not run for the starting tab.
        /// </summary>
        private bool _isRegisterNewSuyonggaTabSelected = true;
        public bool IsRegisterNewSuyonggaTabSelected
        {
            get => _isRegisterNewSuyonggaTabSelected;
            set
            {
                // The body runs only when SetProperty reports a change, so assigning the current
                // value again neither resets filters nor reloads.
                if (SetProperty(ref _isRegisterNewSuyonggaTabSelected, value))
                {
                    // 탭 변경 시 Window 우측 상단 설명서 URL 지정
                    if (_isRegisterNewSuyonggaTabSelected)
                    {
                        // A menu type with no config entry falls back to a new ManualConfigInfo,
                        // and the link state is copied from that instead.
                        var config = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(MenuType.사업별수용가등록관리_신규등록) ?? new ManualConfigInfo();
                        IsManualLinkEnabled = config.IsManualLinkEnabled;
                        ManualLinkUrl = config.ManualLinkUrl;

                        // Both the child and its query parameter are checked for null before the
                        // four filters are reset, since the setter can run before the child has
                        // loaded.
                        if (RegisterNewSuyonggaVM != null
                            && RegisterNewSuyonggaVM.QueryParameterVM != null)
                        {
                            RegisterNewSuyonggaVM.QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter();
                            RegisterNewSuyonggaVM.QueryParameterVM.QueryFilterByProjectVM.ResetFilter();
                            RegisterNewSuyonggaVM.QueryParameterVM.QueryFilterByRemoteUnitVM.ResetFilter();
                            RegisterNewSuyonggaVM.QueryParameterVM.QueryFilterByCancelVM.ResetFilter();
                        }
                    }
                    else
                    {
                        // Leaving the register tab switches the manual link to the cancel menu's
                        // config, with the same fallback for a missing entry.
                        var config = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(MenuType.사업별수용가등록관리_등록취소) ?? new ManualConfigInfo();
                        IsManualLinkEnabled = config.IsManualLinkEnabled;
                        ManualLinkUrl = config.ManualLinkUrl;

                        if (CancelRegisteredSuyonggaVM != null
                            && CancelRegisteredSuyonggaVM.QueryParameterVM != null)
                        {
                            // The cancel tab gets the same four filter resets, so each tab starts
                            // unfiltered every time it is selected.
                            CancelRegisteredSuyonggaVM.QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter();
                            CancelRegisteredSuyonggaVM.QueryParameterVM.QueryFilterByProjectVM.ResetFilter();
                            CancelRegisteredSuyonggaVM.QueryParameterVM.QueryFilterByRemoteUnitVM.ResetFilter();
                            CancelRegisteredSuyonggaVM.QueryParameterVM.QueryFilterByCancelVM.ResetFilter();
                        }
                    }

                    // 설치 시작(등록) 탭이 다시 선택될 때 데이터 갱신
                    ReLoadAsync(null, nameof(IsRegisterNewSuyonggaTabSelected));
                }
            }
        }
        #endregion

        /// <summary>
        /// Set only during construction, from the main view model's singleton. The tab setter reads
        /// the manual config dictionary through it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public RegisterSuyonggaManagementByProjectViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "사업별수용가등록관리  VM";
            MainVM = ViewModelMain.Instance;
            // The current user's info is copied from the main view model's app config at
            // construction.
            UserInfo = MainVM.AppConfig.UserInfo;

            // Both children exist from the start, so the tab setter and LoadAsync can reach either
            // one without creating it.
            RegisterNewSuyonggaVM = new RegisterNewSuyonggaManagementByProjectViewModel(this);
            CancelRegisteredSuyonggaVM = new CancelRegisteredSuyonggaManagementByProjectViewModel(this);

            // The window opens on the tab of the menu that requested it (등록취소: the cancel tab).
            _isRegisterNewSuyonggaTabSelected = IOverlayExtension.MenuViewTypeOfMainMenu != MenuType.사업별수용가등록관리_등록취소;
        }

        #region [ Event ] -------------------

        #region [ Event: VM ] ------------

        #region [ Event: VM - Common Function ] --------

        #endregion

        #region [ Event: VM - Instance Function ] --------
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// Opens the web manual menu with ManualLinkUrl, which the tab setter last assigned from
        /// the per-menu config.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            Overlay.RequestMenu(MenuType.MANUAL_WEB,
                loadParam: ManualLinkUrl);
        }

        #region [ Event: VM - Instance: OnInitializeVM ] --------
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        #endregion

        #region [ Event: VM - Instance: LoadAsync ] --------
        /// <summary>        
        /// ViewModel LoadAsync
        /// </summary> 
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Loading
            if (!IsLoaded)
            {
                // 초기화: IsLoaded 제외 모든 속성 초기화 수행
                ResetVMLoadedStatus();
            }

            // Opened from its menu (no query parameter): the tabs load on a fresh one (first project and company).
            loadParam ??= new SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(this);

            if (loadParam is SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel loadParamVM)
            {
                if (loadParamVM != null)
                {
                    // An id of zero or less is only logged as a warning, and loading still goes
                    // ahead with the same parameter.
                    if (loadParamVM.SelectedProjectId <= 0)
                    {
                        LogUtil.AddLog($"Invalid SelectedProjectId: {loadParamVM.SelectedProjectId}", logType: LogType.WARN, caller: caller);
                    }
                    if (loadParamVM.SelectedProjectCompanyMapId <= 0)
                    {
                        LogUtil.AddLog($"Invalid SelectedProjectCompanyMapId: {loadParamVM.SelectedProjectCompanyMapId}", logType: LogType.WARN, caller: caller);
                    }
                    // Only the visible tab's child is loaded. The other tab loads when it is first
                    // selected, through the setter's reload.
                    if (IsRegisterNewSuyonggaTabSelected)
                    {
                        // Example: on first open the flag is false, so the child loads. A later
                        // LoadAsync with the same flag set is skipped unless IsProjectReRegister
                        // is true.
                        if (!IsLoadedRegisterNewSuyonggaVM || loadParamVM.IsProjectReRegister)
                        {
                            // The child's LoadAsync is started without await, so the flag is set
                            // before the child finishes loading. Any exception it raises does not
                            // surface here.
                            RegisterNewSuyonggaVM?.LoadAsync(loadParamVM);
                            IsLoadedRegisterNewSuyonggaVM = true;
                        }
                    }
                    else
                    {
                        // The cancel tab loads only when its flag is false, whatever the
                        // parameter's re-register setting.
                        if (!IsLoadedCancelRegisteredSuyonggaVM)
                        {
                            CancelRegisteredSuyonggaVM?.LoadAsync(loadParamVM);
                            IsLoadedCancelRegisteredSuyonggaVM = true;
                        }
                    }
                }
            }

            // Any non-blank LogStr is written to the log at error level before the base load runs.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
            }

            // The base load runs last, with the parameter that was possibly created above.
            await base.LoadAsync(loadParam, caller);
        }
        #endregion

        #region [ Event: VM - Instance: ReLoadAsync ] --------
        /// <summary>        
        /// ViewModel ReLoadA
        /// </summary>        
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Loading
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion

        #region [ Event: VM Instance On ..... ] --------
        #endregion

        #region [ Event: VM - Private Function ] --------

        #endregion


        #endregion

        #endregion

        #region [ Event: Common / Content / Frame ] ------------

        #region [ Event: Common/Content/Frame - Instance ] --------
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Replaces the messaging service set by the base with the shared MessagingManager
            // instance. The null-forgiving operator assumes that instance already exists.
            MessagingService = MessagingManager.Instance!;
        }
        #endregion

        #region [ Event: Common/Content/Frame - Destroy ] --------
        public override void Destroyed()
        {
            base.Destroyed();
        }
        #endregion

        #region [ Event: Common/Content/Frame - WindowEvents ] --------
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        #endregion

        #endregion

        #region [ Event: Wpf Control ] ------------

        #region [ Event: Wpf Control - Button ] --------

        #endregion

        #region [ Event: Wpf Control - Grid ] --------


        #endregion

        #region [ Event: Wpf Control - TextBox ] --------

        #endregion

        #region [ Event: Wpf Control - DatePicker ] --------

        #endregion

        #region [ Event: Wpf Control - DataSet ] --------


        #endregion

        #region [ Event: Wpf Control - DateTime ] --------

        #endregion

        #region [ Event: Wpf Control - Editor ] --------

        #endregion
        #endregion

        #endregion

        #region [ EventHandler ] ---------------

        #endregion

        #region [ Helper ] -------
        /// <summary>
        /// Clears both tab flags so the next LoadAsync loads the visible tab's child again.
        /// LoadAsync calls it only while IsLoaded is false.
        /// </summary>
        private void ResetVMLoadedStatus()
        {
            IsLoadedRegisterNewSuyonggaVM = false;
            IsLoadedCancelRegisteredSuyonggaVM = false;
        }
        #endregion
    }
}
