/*
 * Drives the system-settings dialog. The constructor builds one shared query parameter view model
 * and one child view model per settings tab, and each child gets this instance as its parent.
 * LoadAsync takes a SystemConfigQueryParameterDtoViewModel, makes it the shared QueryParameterVM
 * and sets SelectedMenuType from it. That setter then starts loading the child view model for the
 * chosen tab and passes it the shared parameters. The query command goes through QueryAsync and
 * the base progress helper, and problems are gathered in LogStr, which is logged, shown in an
 * alert and then cleared. On close, a reload request can be broadcast through the messaging
 * service.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public class SystemConfigViewModel : DialogViewModel
    {
        #region Properties

        /// <summary>
        /// Taken from the ViewModelMain singleton in the constructor. LoadAsync logs its current
        /// and last-accessed menu items, and IsTechnicalSupportVisible reads its menu list.
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        public UserItemInfo UserInfo { get; set; }

        private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
        {
            get => _selectedSuyonggaInfo;
            set
            {
                // The toast fires only when the value actually changes to null, because
                // SetProperty returns false for an unchanged value, so clearing an already-null
                // selection shows nothing. ToastAsync is not awaited, and nothing is shown when
                // the parent does not implement IOverlay.
                if (SetProperty(ref _selectedSuyonggaInfo, value))
                {
                    if (_selectedSuyonggaInfo == null)
                    {
                        (ParentViewModel as IOverlay)?.ToastAsync(@"대상 수용가가 없습니다!");
                    }
                }
            }
        }

        private bool _isRunCompleted;
        public bool IsRunCompleted { get => _isRunCompleted; set => SetProperty(ref _isRunCompleted, value); }

        private SystemConfigQueryParameterDtoViewModel _queryParameterVM;
        public SystemConfigQueryParameterDtoViewModel QueryParameterVM { get => _queryParameterVM; set => SetProperty(ref _queryParameterVM, value); }

        private MenuType _selectedMenuType;
        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set
            {
                // Only a real change reaches the switch. Re-assigning the current menu type, for
                // example from a load parameter naming the tab already shown, starts no child
                // load.
                if (SetProperty(ref _selectedMenuType, value))
                {
                    var preIsDirty = IsDirty;
                    switch (_selectedMenuType)
                    {
                        // Each of the seven management tabs follows one pattern: skip when its
                        // child view model is null, otherwise load that child with the shared
                        // parameters.
                        case MenuType.환경설정_권한관리:
                            if (AuthorityManagementVM == null) break;
                            var authorityQueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this) { IsDirty = preIsDirty };
                            authorityQueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                            // The child receives the shared QueryParameterVM itself and the caller
                            // name SelectedMenuType. LoadAsync is not awaited, so the setter
                            // returns while the child may still be loading, and a fault in that
                            // task is not observed here.
                            AuthorityManagementVM?.LoadAsync(QueryParameterVM, nameof(SelectedMenuType));
                            break;
                        case MenuType.환경설정_사용자관리:
                            if (UserManagementVM == null) break;
                            var userInfoQueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this) { IsDirty = preIsDirty };
                            userInfoQueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                            UserManagementVM?.LoadAsync(QueryParameterVM, nameof(SelectedMenuType));
                            break;
                        case MenuType.환경설정_사업소관리:
                            if (DivisionManagementVM == null) break;
                            var divisionQueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this) { IsDirty = preIsDirty };
                            divisionQueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                            DivisionManagementVM?.LoadAsync(QueryParameterVM, nameof(SelectedMenuType));
                            break;
                        case MenuType.환경설정_업체관리:
                            if (CompanyManagementVM == null) break;
                            var companyQueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this) { IsDirty = preIsDirty };
                            companyQueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                            CompanyManagementVM?.LoadAsync(QueryParameterVM, nameof(SelectedMenuType));
                            break;
                        case MenuType.환경설정_업체별통신타입관리:
                            if (IspCommTypeByCompanyManagementVM == null) break;
                            var certifyingAuthorityQueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this) { IsDirty = preIsDirty };
                            certifyingAuthorityQueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                            IspCommTypeByCompanyManagementVM?.LoadAsync(QueryParameterVM, nameof(SelectedMenuType));
                            break;
                        case MenuType.환경설정_공통코드관리:
                            if (CommonCodeManagementVM == null) break;
                            var responsibleOrg1ByVendorQueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this) { IsDirty = preIsDirty };
                            responsibleOrg1ByVendorQueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                            CommonCodeManagementVM?.LoadAsync(QueryParameterVM, nameof(SelectedMenuType));
                            break;
                        case MenuType.환경설정_라이선스관리:
                            if (LicenseManagementVM == null) break;
                            var repaireCenterQueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this) { IsDirty = preIsDirty };
                            repaireCenterQueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                            LicenseManagementVM?.LoadAsync(QueryParameterVM, nameof(SelectedMenuType));
                            break;
                        case MenuType.환경설정_기술지원:
                            // The technical-support tab is loaded with a null load parameter and
                            // has no early null check; the null-conditional call alone skips a
                            // missing child.
                            TechnicalSupportManagementVM?.LoadAsync(null, nameof(SelectedMenuType));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each child view model is created once in the constructor with this instance as parent;
        /// replacing one through its setter changes which instance the menu switch loads.
        /// </summary>
        private SystemConfigManagementAuthorityViewModel _authorityManagementVM;
        public SystemConfigManagementAuthorityViewModel AuthorityManagementVM { get => _authorityManagementVM; set => SetProperty(ref _authorityManagementVM, value); }

        private SystemConfigManagementUserViewModel _userManagementVM;
        public SystemConfigManagementUserViewModel UserManagementVM { get => _userManagementVM; set => SetProperty(ref _userManagementVM, value); }

        private SystemConfigManagementDivisionViewModel _divisionManagementVM;
        public SystemConfigManagementDivisionViewModel DivisionManagementVM { get => _divisionManagementVM; set => SetProperty(ref _divisionManagementVM, value); }

        private SystemConfigManagementCompanyViewModel _companyManagementVM;
        public SystemConfigManagementCompanyViewModel CompanyManagementVM { get => _companyManagementVM; set => SetProperty(ref _companyManagementVM, value); }

        private SystemConfigManagementIspCommTypeByCompanyViewModel _ispCommTypeByCompanyManagementVM;
        public SystemConfigManagementIspCommTypeByCompanyViewModel IspCommTypeByCompanyManagementVM { get => _ispCommTypeByCompanyManagementVM; set => SetProperty(ref _ispCommTypeByCompanyManagementVM, value); }

        private SystemConfigManagementCommonCodeViewModel _commonCodeManagementVM;
        public SystemConfigManagementCommonCodeViewModel CommonCodeManagementVM { get => _commonCodeManagementVM; set => SetProperty(ref _commonCodeManagementVM, value); }

        private SystemConfigManagementLicenseViewModel _licenseManagementVM;
        public SystemConfigManagementLicenseViewModel LicenseManagementVM { get => _licenseManagementVM; set => SetProperty(ref _licenseManagementVM, value); }

        private SystemConfigTechnicalSupportViewModel _technicalSupportManagementVM;
        public SystemConfigTechnicalSupportViewModel TechnicalSupportManagementVM { get => _technicalSupportManagementVM; set => SetProperty(ref _technicalSupportManagementVM, value); }

        // The technical-support tab shows only when the user's menus hold it, as the main menu does.
        public bool IsTechnicalSupportVisible => MainVM?.AppConfig?.MenuList?.Any(i => i.MenuType == MenuType.환경설정_기술지원) == true;

        #endregion

        /// <summary>
        /// MainVM.AppConfig is read directly, so the singleton and its AppConfig must already exist
        /// when this view model is built. QueryParameterVM is created before the children, so the
        /// menu switch finds shared parameters even if SelectedMenuType is set before any
        /// LoadAsync.
        /// </summary>
        public SystemConfigViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "환경설정  VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = @"환경설정";

            QueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this);

            AuthorityManagementVM = new SystemConfigManagementAuthorityViewModel(this);
            UserManagementVM = new SystemConfigManagementUserViewModel(this);
            DivisionManagementVM = new SystemConfigManagementDivisionViewModel(this);
            CompanyManagementVM = new SystemConfigManagementCompanyViewModel(this);
            IspCommTypeByCompanyManagementVM = new SystemConfigManagementIspCommTypeByCompanyViewModel(this);
            CommonCodeManagementVM = new SystemConfigManagementCommonCodeViewModel(this);
            LicenseManagementVM = new SystemConfigManagementLicenseViewModel(this);
            TechnicalSupportManagementVM = new SystemConfigTechnicalSupportViewModel(this);
        }

        private ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get
            {
                // Created on first read and then reused, so every binding sees one command
                // instance; CanQuery lets it run in every case.
                return _queryCommand ??= new RelayCommand<object>(OnQuery, CanQuery);
            }
        }
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, the overlay is asked to open the web manual menu with
            // ManualLinkUrl as its load parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        //when query command invoked
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// async void, so nothing can await it; the catch keeps an exception raised here from
        /// escaping to the synchronization context. The shared QueryParameterVM is passed, and if
        /// it is null the type test in QueryAsync fails and a mismatch message with an empty value
        /// is alerted.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                if (!CanQuery(obj)) return;
                LogUtil.AddLog($"조회: obj={obj}", LogType.INFO, LogSrcType.PC);
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            LogUtil.AddLog($"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem} / LastAccessMenuItem = {MainVM.LastAccessMenuItem}", LogType.INFO, LogSrcType.PC);

            // QueryParameterVM is assigned before SelectedMenuType because the menu setter hands
            // QueryParameterVM to the child, so the child loads with the new parameters. If the
            // menu type equals the current one, no child load starts.
            if (loadParam is SystemConfigQueryParameterDtoViewModel loadParamVM)
            {
                QueryParameterVM = loadParamVM;
                if (loadParamVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem != null)
                {
                    QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = loadParamVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                }
                SelectedMenuType = loadParamVM.SelectedMenuType;
            }
            else
            {
                // Any other loadParam, null included, only records a mismatch message.
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            // Whatever LogStr holds at this point, from the mismatch branch or otherwise, is
            // written to the log and shown in an alert on the overlay.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override void ResetVM([CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // MessagingService is assigned here, after the base setup, and OnCloseRequested uses
            // it to send the reload request.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            // IsDirty is set false before the base close runs, so any dirty check made during the
            // close sees a clean dialog.
            IsDirty = false;
            base.OnCloseRequested();
            // With SendUpdateNoti set, a CommonBaseDataReloadRequestMessage carrying MenuType.환경설정
            // and a list with the single entry ALL is sent.
            if (SendUpdateNoti)
            {
                MessagingService.SendMessage(new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.환경설정, new List<CommonBaseDataType>() { CommonBaseDataType.ALL }));
            }
        }

        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // Only a SystemConfigQueryParameterDtoViewModel starts a query. Any other
                // type is recorded as a mismatch.
                if (loadParam is SystemConfigQueryParameterDtoViewModel loadParamVM)
                {
                    // The null test is on the shared QueryParameterVM. When called from OnQuery
                    // the argument is that same object, so a null there has already failed the
                    // type test above.
                    if (QueryParameterVM == null)
                    {
                        LogStr = @"조회 파라미터가 없습니다!";
                    }
                    else
                    {
                        // RunActionInProgressAsync gets the action plus the localized
                        // common_OnQuery text. The action logs the thread id and background flag
                        // to show which thread it runs on, then reports the begin and end texts,
                        // with ?? turning a missing resource into an empty string.
                        await RunActionInProgressAsync(
                           async (progress) =>
                            {
                                LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);
                                progress?.Report(FensaTia.Localization.Res.common_Begin ?? "");
                                progress?.Report(FensaTia.Localization.Res.common_End ?? "");
                                return;
                            },
                        FensaTia.Localization.Res.common_OnQuery);
                    }
                }
                else
                {
                    // A mismatch is appended rather than overwriting. If LogStr holds "A", it
                    // becomes "A", a line break, a dashed separator line, a line break, then
                    // "loadParam type mismatch: X", so earlier messages from the same call are
                    // kept.
                    var logStr = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = logStr;
                    }
                    else
                    {
                        LogStr += "\r\n---------------\r\n" + logStr;
                    }


                }
                // Any message collected above, from the null check or the mismatch, is logged and
                // alerted once, after IsBusy is set false.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the progress run or the alert are only logged; QueryAsync does
                // not rethrow, so callers do not see them.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                IsBusy = false; ;
            }
            finally
            {
                // finally runs on every path, so each call ends with LogStr empty and IsBusy
                // false, and the next call starts with no leftover message to append to.
                LogStr = "";  //초기화
                IsBusy = false;
            }
        }
    }
}
