/*
 * Drives the remote-unit overall information screen by turning the side panel's checked filter
 * items into a filter type plus an id list and querying the main view model for a
 * RemoteUnitOverallDtoViewModel summary. Checked-item changes run the filter handler, which stores
 * IDs and calls QueryAsync; LoadAsync first sets the filter choices and then runs the handler and
 * a query of its own. QueryAsync replaces the summary, copies per-period counts into RmUnitStatus
 * and alerts on failure. The other commands open menus through Overlay. The shared instance lives
 * in a lazy static field that ResetVM replaces.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DialogManager = DorleZo.DialogManager;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 종합정보 VM
    /// </summary>
    public class RemoteUnitOverallViewModel : BaseOverallViewModel
    {
        /// <summary>
        /// Backs Instance; the view model is built on the first read of Instance, and ResetVM swaps
        /// in a new Lazy so the next read builds a fresh one.
        /// </summary>
        private static Lazy<RemoteUnitOverallViewModel> _instance = new Lazy<RemoteUnitOverallViewModel>(() => new RemoteUnitOverallViewModel());
        
        /// <summary>
        /// Builds an empty summary and the per-period status list; the summary is filled only later
        /// by QueryAsync.
        /// </summary>
        public RemoteUnitOverallViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 종합정보화면 VM";
            // A parent that is not a ViewModelMain, or the parameterless call from Instance, falls
            // back to the shared main view model.
            MainVM = parentViewModel as ViewModelMain ?? ViewModelMain.Instance;
            // Takes the user info from the main view model's configuration, so MainVM must be
            // resolved before this line.
            UserInfo = MainVM.AppConfig.UserInfo;

            //단말정보 종합현황 초기화
            RemoteUnitOverallDtoVM = new RemoteUnitOverallDtoViewModel(this);

            //RmUnitStatus 초기화
            if (RmUnitStatus.IsNullOrEmpty())
            {
                // Makes one filter entry per CommFailTimePeriod value, with ItemId set to the
                // enum's integer value; QueryAsync later matches query results to these entries by
                // that ItemId.
                RmUnitStatus = Enum.GetValues<CommFailTimePeriod>().Select(c => new FilterStatusInfo
                {
                    ItemName = c.GetDisplayAttributeInfo(DisplayAttrType.NAME), ItemCode = c.ToString(), ItemType = ItemType.Enum, ItemId = (int)c
                }).ToList();
                
                // Checks the first period entry by default; First throws if the enum has no
                // values.
                RmUnitStatus.First().IsChecked = true;
            }
        }

        //instance
        public static RemoteUnitOverallViewModel Instance => _instance.Value;

        
        //프로퍼티
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// Starts as an empty list, so a query run before any filter change sends the current
        /// filter type with no ids.
        /// </summary>
        private IEnumerable<int> _ids = new List<int>();
        /// <summary>
        /// Ids of the checked filter items, set by the filter handler and sent as the second tuple
        /// element to QueryAsync.
        /// </summary>
        public IEnumerable<int> IDs
        {
            get => _ids;
            set
            {
                SetProperty(ref _ids, value);
            }
        }

        /// <summary>
        /// Side panel whose target filter supplies the checked items this view model queries with.
        /// </summary>
        private RemoteUniitManagementSidePanelViewModel _sidePanelVM;
        public RemoteUniitManagementSidePanelViewModel SidePanelVM
        {
            get => _sidePanelVM;
            set
            {
                // Detaches the handler from the outgoing panel first, so a replaced panel no
                // longer triggers queries on this view model.
                if (_sidePanelVM is not null)
                {
                    _sidePanelVM.TargetFilterVM.CheckedItemCollectionChanged -= TargetFilterVM_CheckedItemCollectionChanged;
                }
                
                // The handler is attached only after the field holds the new panel, because the
                // handler reads SidePanelVM when it runs.
                SetProperty(ref _sidePanelVM, value);
                
                if (_sidePanelVM is not null)
                {
                    _sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(TargetFilterVM_CheckedItemCollectionChanged);
                }
            }
        }
        /// <summary>
        /// Recomputes IDs from the checked items and queries, or shows an empty summary when
        /// nothing usable is checked. It is async void, so callers such as LoadAsync do not wait
        /// for the query it starts; sender and e are not read, which lets LoadAsync call it with
        /// nulls.
        /// </summary>
        private async void TargetFilterVM_CheckedItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LogUtil.AddLog($"TargetFilterVM_CheckedItemCollectionChanged");
            // With no checked items the else branch resets the summary instead of querying.
            if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
            {
                // Each filter type keeps items of a different tree-item class, so only items of
                // the class matching the selected type are used.
                switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                {
                    case TargetFilterType.사업_단말기업체:
                        {
                            IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> selItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                            // Checked items of another class leave selItems empty, which also
                            // resets the summary.
                            if (selItems.Count() != 0)
                            {
                                // IDs holds a deferred LINQ query over the checked items, so it is
                                // evaluated each time it is enumerated, including inside
                                // QueryAsync.
                                IDs = selItems.Select(c => c.Payload.ProjectCompanyMapId);
                                LogUtil.AddLog($"selItems count: {selItems?.Count()}");
                                await QueryAsync((SidePanelVM.TargetFilterVM.SelectedTargetFilterType, IDs));
                            }
                            else
                            {
                                RemoteUnitOverallDtoVM = new RemoteUnitOverallDtoViewModel(this);
                            }
                            break;
                        }
                    // Groups checked company/communication-type items by company before taking
                    // ids.
                    case TargetFilterType.업체_통신타입:
                        {
                            IEnumerable<TreeViewItemByIspCommTypeInfoViewModel> selItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                            if (selItems.Count() != 0)
                            {
                                // For example, checked items (company 3, type A), (company 3, type
                                // B) and (company 5, type A) give two entries: company 3 with [A,
                                // B] and company 5 with [A].
                                SelectedCompanyType = selItems.GroupBy(i => i.Payload.CompanyTypeId).Select(c => new CompanyIspCommType
                                {
                                    CompanyId = c.Key, IspCommType = c.Select(i => i.Payload.IspCommType).ToList()
                                }).ToList();
                                // One id per company, so the example above yields IDs [3, 5]
                                // rather than three ids.
                                IDs = SelectedCompanyType.Select(c => c.CompanyId);
                                
                                LogUtil.AddLog($"selItems count: {selItems?.Count()}");
                                await QueryAsync((SidePanelVM.TargetFilterVM.SelectedTargetFilterType, IDs));
                            }
                            else
                            {
                                RemoteUnitOverallDtoVM = new RemoteUnitOverallDtoViewModel(this);
                            }
                            break;
                        }
                    // Any other filter type leaves IDs and the summary unchanged and runs no
                    // query.
                    default:
                        break;
                }
            }
            else
            {
                RemoteUnitOverallDtoVM = new RemoteUnitOverallDtoViewModel(this);            
            }
        }

        /// <summary>
        /// Company-to-communication-type grouping from the last company/communication-type
        /// selection; only the filter handler writes it.
        /// </summary>
        private IEnumerable<CompanyIspCommType> _selectedCompanyType;
        private IEnumerable<CompanyIspCommType> SelectedCompanyType
        {
            get => _selectedCompanyType;
            set
            {
                SetProperty(ref _selectedCompanyType,value);
            }
        }

        private List<FilterStatusInfo> _rmUnitStatus;
        /// <summary>
        /// Per-period communication-failure entries; Cnt1 on each entry receives the count from the
        /// latest successful query.
        /// </summary>
        public List<FilterStatusInfo> RmUnitStatus
        {
            get => _rmUnitStatus;
            set => SetProperty(ref _rmUnitStatus, value);
        }
                
        /// <summary>
        /// Replaced as a whole, by a query result or a new empty summary, rather than updated in
        /// place.
        /// </summary>
        private RemoteUnitOverallDtoViewModel _remoteUnitOverallDtoVM;
        public RemoteUnitOverallDtoViewModel RemoteUnitOverallDtoVM
        {
            get => _remoteUnitOverallDtoVM;
            set => SetProperty(ref _remoteUnitOverallDtoVM, value);
        }

        //커맨드

        #region command: AbnormalRmunitStatusCheckCommand

        private RelayCommand<object> _abnormalRmunitStatusCheckCommand;
        public ICommand AbnormalRmunitStatusCheckCommand
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                _abnormalRmunitStatusCheckCommand = _abnormalRmunitStatusCheckCommand ?? new RelayCommand<object>(OnAbnormalRmunitStatusCheck, CanAbnormalRmunitStatusCheck);
                return _abnormalRmunitStatusCheckCommand;
            }
        }

        public bool CanAbnormalRmunitStatusCheck(object obj)
        {
            return true;
        }

        /// <summary>
        /// Reruns the query with the current filter type and IDs; a null SidePanelVM throws here
        /// and the exception is only logged.
        /// </summary>
        public async void OnAbnormalRmunitStatusCheck(object obj)
        {
            try
            {
                // The tuple is boxed as object so QueryAsync can pattern-match it as an ITuple of
                // length 2.
                object loadParam = (SidePanelVM.TargetFilterVM.SelectedTargetFilterType, IDs);
                if (!CanAbnormalRmunitStatusCheck(obj))
                {
                    return;
                }
                await QueryAsync(loadParam);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region command: RemoteUnitExpanderCommand

        private RelayCommand<object> _remoteUnitExpanderCommand;
        public ICommand RemoteUnitExpanderCommand
        {
            get
            {
                _remoteUnitExpanderCommand = _remoteUnitExpanderCommand ?? new RelayCommand<object>(OnRemoteUnitExpander);
                return _remoteUnitExpanderCommand;
            }
        }

        /// <summary>
        /// Opens the asset management menu with the side panel attached, so the target screen
        /// receives this screen's filter state.
        /// </summary>
        public async void OnRemoteUnitExpander(object obj)
        {
            try
            {
                LogUtil.AddLog($"OnRemoteUnitExpander Click");
                RemoteUnitAssetManagementQueryParameterDtoViewModel loadParam = new RemoteUnitAssetManagementQueryParameterDtoViewModel()
                {
                    FilterSidePanel = SidePanelVM
                };
                // Errors from the menu request are caught below and logged only, since an async
                // void method has no caller to receive them.
                await Overlay.RequestMenu(MenuType.원격단말기자산관리, loadParam: loadParam);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region command: RemoteUnitRegistManagementCommand

        private RelayCommand<object> _remoteUnitRegistManagementCommand;
        public ICommand RemoteUnitRegistManagementCommand
        {
            get
            {
                _remoteUnitRegistManagementCommand = _remoteUnitRegistManagementCommand ?? new RelayCommand<object>(OnRemoteUnitRegistManagement, CanRemoteUnitRegistManagement);
                return _remoteUnitRegistManagementCommand;
            }
        }
        
        public bool CanRemoteUnitRegistManagement(object obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the registration management menu without a load parameter.
        /// </summary>
        public async void OnRemoteUnitRegistManagement(object obj)
        {
            try
            {
                if (!CanRemoteUnitRegistManagement(obj))
                {
                    return;
                }
                LogUtil.AddLog($"OnRemoteUnitRegistManagement Click");
                await Overlay.RequestMenu(MenuType.원격단말기등록관리);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region command: CloseRemoteUnitCommand

        private RelayCommand<object> _closeRemoteUnitCommand;
        public ICommand CloseRemoteUnitCommand
        {
            get
            {
                _closeRemoteUnitCommand = _closeRemoteUnitCommand ?? new RelayCommand<object>(OnCloseRemoteUnit, CanCloseRemoteUnit);
                return _closeRemoteUnitCommand;
            }
        }

        public bool CanCloseRemoteUnit(object obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the communication termination target menu, naming this screen as the menu it came
        /// from.
        /// </summary>
        public async void OnCloseRemoteUnit(object obj)
        {
            try
            {
                if (!CanCloseRemoteUnit(obj))
                {
                    return;
                }
                LogUtil.AddLog($"OnCloseRemoteUnit Click");
                await Overlay.RequestMenu(MenuType.원격단말기통신해지대상관리, fromMenu: MenuType.원격단말기종합정보);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region command: DisuseRemoteUnitCommand

        private RelayCommand<object> _disuseRemoteUnitCommand;
        public ICommand DisuseRemoteUnitCommand
        {
            get
            {
                _disuseRemoteUnitCommand = _disuseRemoteUnitCommand ?? new RelayCommand<object>(OnDisuseRemoteUnit, CanDisuseRemoteUnit);
                return _disuseRemoteUnitCommand;
            }
        }

        public bool CanDisuseRemoteUnit(object obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the same asset management menu as the expander command, but with no side panel
        /// parameter and with this screen named as the source menu.
        /// </summary>
        public async void OnDisuseRemoteUnit(object obj)
        {
            try
            {
                if (!CanDisuseRemoteUnit(obj))
                {
                    return;
                }
                LogUtil.AddLog($"OnDisuseRemoteUnit Click");
                await Overlay.RequestMenu(MenuType.원격단말기자산관리, fromMenu: MenuType.원격단말기종합정보);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region command: CommChargeAnalyzeCommand

        private RelayCommand<object> _commChargeAnalyzeCommand;
        public ICommand CommChargeAnalyzeCommand
        {
            get
            {
                _commChargeAnalyzeCommand = _commChargeAnalyzeCommand ?? new RelayCommand<object>(OnCommChargeAnalyze);
                return _commChargeAnalyzeCommand;
            }
        }

        /// <summary>
        /// Opens the communication charge trend analysis menu with no parameter.
        /// </summary>
        public async void OnCommChargeAnalyze(object obj)
        {
            try
            {
                LogUtil.AddLog($"OnCommChargeAnalyze Click");
                await Overlay.RequestMenu(MenuType.통신비트렌드분석);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region command: CommChargeManagementCommand

        private RelayCommand<object> _commChargeManagementCommand;
        public ICommand CommChargeManagementCommand
        {
            get
            {
                _commChargeManagementCommand = _commChargeManagementCommand ?? new RelayCommand<object>(OnCommChargeManagement);
                return _commChargeManagementCommand;
            }
        }
        
        /// <summary>
        /// Opens the communication charge unit price menu with no parameter.
        /// </summary>
        public async void OnCommChargeManagement(object obj)
        {
            try
            {
                LogUtil.AddLog($"CommChargeManagement Click");
                await Overlay.RequestMenu(MenuType.통신비단가관리);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region command: DeviceAlarmAnalyzeCommand

        private RelayCommand<object> _deviceAlarmAnalyzeCommand;
        public ICommand DeviceAlarmAnalyzeCommand
        {
            get
            {
                _deviceAlarmAnalyzeCommand = _deviceAlarmAnalyzeCommand ?? new RelayCommand<object>(OnDeviceAlarmAnalyze);
                return _deviceAlarmAnalyzeCommand;
            }
        }

        /// <summary>
        /// Asks for confirmation before leaving for the alarm analysis view of the metering history
        /// overview.
        /// </summary>
        public async void OnDeviceAlarmAnalyze(object obj)
        {
            try
            {
                LogUtil.AddLog($"OnDeviceAlarmAnalyze Click");
                DialogReturnType? res =
                    DialogManager.Confirm("[메뉴: 검침이력 종합정보]의 “경보/이상/알림 분석현황” 메뉴로 이동하시겠습니까?");
                // Only a YES answer navigates; any other result, including null, does nothing.
                if(res == DialogReturnType.YES)
                {
                    await Overlay.RequestMenu(MenuType.검침관리종합정보_경보이상알람분석현황, fromMenu: MenuType.원격단말기종합정보);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        #region command: CommErrorRmUnitStatusCommand

        private RelayCommand<object> _commErrorRmUnitStatusCommand;
        public ICommand CommErrorRmUnitStatusCommand
        {
            get
            {
                _commErrorRmUnitStatusCommand = _commErrorRmUnitStatusCommand ?? new RelayCommand<object>(OnCommErrorRmUnitStatus);
                return _commErrorRmUnitStatusCommand;
            }
        }

        /// <summary>
        /// Builds a query parameter for the communication status analysis menu from the checked
        /// filter items and opens that menu.
        /// </summary>
        public async void OnCommErrorRmUnitStatus(object obj)
        {
            try
            {
                LogUtil.AddLog($"OnDeviceAlarmAnalyze Click");
                // A new parameter per call, so ids and texts from an earlier click never carry
                // over.
                CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel loadParam = new CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel();

                // With nothing checked, only TargetFilter is set below and the id list and texts
                // keep their initial values.
                if (!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty())
                {
                    switch (SidePanelVM.TargetFilterVM.SelectedTargetFilterType)
                    {
                        case TargetFilterType.사업_단말기업체:
                            {
                                IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> selItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!selItems.IsNullOrEmpty())
                                {
                                    // One id per checked item; under the
                                    // company/communication-type filter below, a company with two
                                    // checked types contributes its id twice.
                                    loadParam.TargetIdList = selItems.Select(i => i.Payload.ProjectCompanyMapId);
                                }
                                // The short display text is built from distinct company names
                                // passed through AggregatedPrint; empty when no ids were set.
                                loadParam.TargetDisplayText = loadParam.TargetIdList.Count() == 0 ? string.Empty : string.Join(",", selItems.Select(i => i.Payload.CompanyName).Distinct().ToList().AggregatedPrint());
                                // The tooltip joins every distinct company name with commas, e.g.
                                // names A, A, B give "A,B".
                                loadParam.TargetDisplayTooltipText = loadParam.TargetIdList.Count() == 0 ? string.Empty : string.Join(",", selItems.Select(i => i.Payload.CompanyName).Distinct().ToList());
                                break;
                            }
                        case TargetFilterType.업체_통신타입:
                            {
                                IEnumerable<TreeViewItemByIspCommTypeInfoViewModel> selItems = SidePanelVM.TargetFilterVM.CheckedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                                if (!selItems.IsNullOrEmpty())
                                {
                                    // Uses company ids here, matching how the filter handler
                                    // builds IDs for this filter type.
                                    loadParam.TargetIdList = selItems.Select(i => i.Payload.CompanyTypeId);
                                }
                                // For this filter the display texts list distinct communication
                                // types instead of company names.
                                loadParam.TargetDisplayText = loadParam.TargetIdList.Count() == 0 ? string.Empty : string.Join(",", selItems.Select(i => i.Payload.IspCommType).Distinct().ToList().AggregatedPrint());
                                loadParam.TargetDisplayTooltipText = loadParam.TargetIdList.Count() == 0 ? string.Empty : string.Join(",", selItems.Select(i => i.Payload.IspCommType).Distinct().ToList());
                                break;
                            }
                        default:
                            break;
                    }
                }

                // Set in every case, so the target menu always knows which filter type the ids
                // belong to.
                loadParam.TargetFilter = SidePanelVM.TargetFilterVM.SelectedTargetFilterType;

                await Overlay.RequestMenu(MenuType.통신현황분석, loadParam: loadParam);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion
        
        #region command: ShowMemoCommand

        private RelayCommand<object> _showMemoCommand;
        public ICommand ShowMemoCommand
        {
            get
            {
                _showMemoCommand = _showMemoCommand ?? new RelayCommand<object>(OnShowMemo, CanShowMemo);
                return _showMemoCommand;
            }
        }

        private bool CanShowMemo(object obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the memo detail for a clicked alarm row when its consumer has a valid memo; any
        /// other parameter type is ignored without feedback.
        /// </summary>
        private async void OnShowMemo(object obj)
        {
            try
            {
                if (!CanShowMemo(obj))
                {
                    return;
                }
                
                if (obj is HisDailyCommStatusAlarmDtoViewModel model)
                {
                    // A row without a valid memo gets a toast instead of an empty detail view.
                    if (model.SuyonggaTotalInfoDtoVM.SuyonggaInfo.SuyonggaMemo.IsValidSuyonggaMemo)
                    {
                        await Overlay.RequestMenu(MenuType.수용가메모게시판_상세보기, loadParam: model.SuyonggaTotalInfoDtoVM);
                    }
                    else
                    {
                        // The toast is not awaited, so the handler returns without waiting for it.
                        Overlay.ToastAsync("등록된 메모가 없습니다!");
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        
        /// <summary>
        /// 화면 Load시 종합정보 최신화
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs before the filter is configured and queried.
            await base.LoadAsync(loadParam, caller);

            // Filter setup is skipped when no side panel or target filter is attached.
            if (SidePanelVM is not null && SidePanelVM.TargetFilterVM is not null)
            {
                SidePanelVM.TargetFilterVM.ExpandAllTreeItems();

                // Empties the current list before a new two-entry list replaces it.
                SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();

                List<TargetFilterType> targetFilterTypeList = new List<TargetFilterType>
                {
                    TargetFilterType.업체_통신타입,
                    TargetFilterType.사업_단말기업체
                };
                SidePanelVM.TargetFilterVM.TargetFilterTypeList = targetFilterTypeList;
                // Selecting the company/communication-type filter means the handler below reads
                // items of that tree-item class.
                SidePanelVM.TargetFilterVM.SelectedTargetFilterType = TargetFilterType.업체_통신타입;
                
                // Allows several company nodes to be checked at once, which the grouping in the
                // filter handler relies on.
                SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
            }
            // Captures the filter type and IDs as they stand before the handler recomputes IDs.
            object param = (SidePanelVM.TargetFilterVM.SelectedTargetFilterType, IDs);
            // Runs the filter handler directly; when matching items are checked it starts its own
            // query, which is not awaited here.
            TargetFilterVM_CheckedItemCollectionChanged(null, null);
            // Queries with the captured parameter, so this query uses the ids from before the
            // handler ran.
            await QueryAsync(param);            
        }

        /// <summary>
        /// Replaces the lazy singleton so the next read of Instance builds a new view model;
        /// existing references keep the old one.
        /// </summary>
        public override void ResetVM([CallerMemberName] string caller = "")
        {
            if (Instance is not null)
            {
                // The check above reads Instance, so it creates the current instance if none
                // existed yet.
                _instance = new Lazy<RemoteUnitOverallViewModel>(() => new RemoteUnitOverallViewModel());
            }

            base.ResetVM(caller);
        }

        /// <summary>
        /// Subscribes this view model to reload requests from the shared messaging service.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;

            // Any message of this type triggers a reload; the MenuType target it carries is not
            // checked here.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message is not null)
                {
                    // Calls the base LoadAsync, not this class's override, so the filter setup and
                    // QueryAsync in the override are not rerun.
                    await base.LoadAsync();
                }
            });
        }

        /// <summary>
        /// Tears down the base first and then stops reload messages to this instance.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }
        
        /// <summary>
        /// Expects a boxed (TargetFilterType, IEnumerable&lt;int&gt;) tuple, queries the summary
        /// inside the main view model's progress runner, and reports failures in an alert.
        /// </summary>
        public async Task QueryAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            string errorLog = null;
            string errorLog2 = null;
            try
            {
                // Marks the view model busy for the whole query; the finally block clears it on
                // every path.
                IsBusy = true;
                CancellationTokenSource cts = new CancellationTokenSource();
                // The action receives a progress reporter, and Res.common_OnQuery is passed
                // alongside it.
                await MainVM.RunActionInProgressAsync(async progress =>
                {
                    try
                    {
                        LogUtil.AddLog(
                            $"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        // Waits Global.LoadingDelayMilliSec before the first progress report.
                        await Task.Delay(Global.LoadingDelayMilliSec);
                        progress?.Report(Res.common_Begin ?? "");

                        // Matches any boxed two-element tuple, e.g. (업체_통신타입, [3, 5]); null or any
                        // other shape goes to the error branch.
                        if (loadParam is ITuple {Length: 2} t &&
                            t[0] is TargetFilterType typeFilterId &&
                            t[1] is IEnumerable<int> idList)
                        {
                            progress?.Report("원격단말기 자산현황 조회");
                            DataQueryResult<RemoteUnitOverallDtoViewModel> res =
                                await MainVM.DataQueryRemoteUnitAllInfomation(typeFilterId, idList);

                            // Only a successful result replaces the summary; on failure the
                            // previous summary stays shown.
                            if (res.QueryResult.IsSuccess)
                            {
                                RemoteUnitOverallDtoVM = res.ResultData;
                                // Copies each returned period count into the status entry with the
                                // same ItemId.
                                foreach (FilterStatusInfo item in RemoteUnitOverallDtoVM.CommFailStatus?.RmUnitStatusAlarm)
                                {
                                    // Result items whose ItemId has no entry are skipped, and
                                    // entries without a returned item keep their previous Cnt1.
                                    FilterStatusInfo found = RmUnitStatus.Where(c => c.ItemId == item.ItemId).FirstOrDefault();
                                    if (found is not null)
                                        found.Cnt1 = item.Cnt1;
                                }
                                // Assigns a new list with the same entries, so the property
                                // receives a different reference after the counts changed in
                                // place.
                                RmUnitStatus = RmUnitStatus.ToList();
                            }
                            else
                            {
                                // Builds the alert text from the query's own error log plus result
                                // code, error code display and reason.
                                errorLog = res.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                    errorLog +=
                                        $"\r\n- {res.QueryResult.ResultCode}({Res.common_ErrorCode}: {res.QueryResult.ResultErrorCodeDisplay})\r\n- {res.QueryResult.Reason}";
                                else
                                    errorLog +=
                                        $"\r\n---------------\r\n{errorLog}\r\n- {res.QueryResult.ResultCode}({Res.common_ErrorCode}: {res.QueryResult.ResultErrorCodeDisplay})\r\n- {res.QueryResult.Reason}";
                            }

                            // LogStr takes the error text only when there is one, so a successful
                            // query leaves it as it was.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogStr = errorLog ?? "";
                            }

                            // Appends errorLog2 after existing text, or uses it alone when LogStr
                            // is blank.
                            if (!string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr += "\r\n" + errorLog2;
                            }
                            else
                            {
                                LogStr = errorLog2 ?? "";
                            }
                            // The alert appears only when some text was gathered.
                            if (!string.IsNullOrWhiteSpace(LogStr))
                            {
                                DialogManager.Alert(Overlay, LogStr);
                            }
                        }
                        else
                        {
                            // A parameter of the wrong shape is logged as an error and shown to
                            // the user; no query runs.
                            LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
                            LogUtil.AddLog(LogStr, LogType.ERROR);
                            // Here the alert is queued through BeginInvoke rather than shown
                            // inline as in the branch above.
                            this.BeginInvoke(() => DialogManager.Alert(Overlay, LogStr));
                        }


                        // The end report is skipped when an exception reaches the inner catch.
                        progress?.Report(Res.common_End ?? "");
                    }
                    catch (Exception ex)
                    {
                        // Exceptions inside the action are logged here and do not reach the outer
                        // catch.
                        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                    }
                }, Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                // Catches failures of RunActionInProgressAsync itself.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // Clears LogStr on every path, so text from this query never carries into the next
                // one.
                LogStr = "";
                IsBusy = false;
            }
        }
    }
}
