/*
 * Drives a dialog that shows the change history of one suyongga record. A target comes either from
 * the load parameter or from the embedded search view; it is pushed into the side panel and into
 * QueryParameterVM, and QueryAsync then runs a paged query through the list view model. When a
 * page arrives, ItemsLoaded compares each history entry with the one before it and turns the
 * change flags into the set of DataColumnType values to show. It then selects the last entry and
 * fetches that entry's maintenance-board detail. Commands open that detail in other menus, and
 * Dispose removes each handler and message registration that the constructor and InitMessaging
 * added.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DataColumnItem = LanvoRix.DataColumnItem;

namespace NorveVio {
    /// <summary>
    /// Overlay, LogStr, IsBusy, LoadParam, MessagingService, RunActionInProgressAsync and
    /// disposedValue are inherited through DialogViewModel's chain. The members declared here only
    /// build the child view models, keep them in step through property setters, and react to their
    /// events.
    /// </summary>
    public class SuyonggaInfoChangeHistoryViewModel : DialogViewModel
	{
        #region Constructors
        /// <summary>
        /// The build order matters. MainVM must be set first because every child view model reads
        /// from it. QueryParameterVM must exist before any TargetSuyonggaInfo assignment, and
        /// SubPanelVM must exist before TargetSuyonggaInfo is set, because that setter writes into
        /// both. parentViewModel defaults to null and is passed straight to the base constructor.
        /// </summary>
        public SuyonggaInfoChangeHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {        
            WhoAmI = $"수용가변동이력 VM";

            // MainVM comes from the application-wide singleton. CustomerInfoVM, CustomerSite,
            // AppConfig, the column filter list and the page query delegate are all read from it
            // further down, so this line has to run before them.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "수용가 변동이력";

            // The getter of QueryCommand creates the RelayCommand lazily on first access. Handing
            // it over here therefore makes the parameter view and this view model share one
            // command instance, and both end up in OnQuery.
            QueryParameterVM = new MaintenanceManagementChangeHistoryQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
            };

            // The search view is set up only as a target picker: its result view, title and border
            // are hidden. Its two events, wired just below, feed TargetSuyonggaInfo and then
            // trigger a query.
            SuyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, false)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = null,
                LayoutType = ControlLayoutType.HORIZONTAL,
                Title = "검색대상",
                IsTitleVisible = false,
                IsBorderVisible = false,
                IsResultViewVisible = false, 
            };
            // WeakEventManager looks the event up by the string name, so the name must match the
            // event on SuyonggaSearchViewModel exactly. Dispose removes the same source, event
            // name and handler pairs, so any renamed subscription has to be changed in both
            // places.
            WeakEventManager<SuyonggaSearchViewModel, RunResultEventArgs>.AddHandler(SuyonggaSearchVM, "RunCompleted", RunCompletedBySuyonggaSearch);
            WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.AddHandler(SuyonggaSearchVM, "DataItemSelected", DataItemSelected);

            // The side panel is forced open and its toggle is hidden, so the details of the
            // current target stay visible. TargetSuyonggaInfo's setter supplies the record it
            // shows.
            SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = true,
                IsSubPanelToggleVisible = false,
           };
            // Four sections of the panel are hidden and three are narrowed to a width of 380. The
            // two picture sections are hidden here, but Dispose still walks their attached file
            // lists.
            SubPanelVM.SuyonggaBasicInfoItemVM.PanelItemWidth = 380;
            SubPanelVM.SuyonggaBasicInfoItemVM.IsFunctionLinkEnabled = false;
            SubPanelVM.MeterUnitBasicInfoItemVM.PanelItemWidth = 380;
            SubPanelVM.RemoteUnitManagementInfoItemVM.PanelItemWidth = 380;
            SubPanelVM.DistrictBasicInfoItemVM.IsVisible = false;
            SubPanelVM.ChargeBasicInfoItemVM.IsVisible = false;
            SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.IsVisible = false;
            SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.IsVisible = false;

            // Nothing earlier in the constructor assigns this property, so the block runs whenever
            // the view model is constructed.
            if (SuyonggaTotalInfoListVM is null)
            {
                // In the list, each history row is labelled by its MngReason and grouped by its
                // BaseDateTime text. Paging goes through MainVM's change-history query delegate,
                // which is the path QueryAsync triggers through PageQueryCommand.
                SuyonggaTotalInfoListVM = new ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.HistoryBySuyonggaMaintenance.MngReason,
                    GetItemCategoryDelegate = (item) => item.HistoryBySuyonggaMaintenance.BaseDateTime.ToString(),
                    PageQueryDelegate = MainVM.DataQueryMaintenanceManagementChangeHistoryBySuyongga,
                };
                // The filter lets a null item pass and lets every item pass while SearchKeyword is
                // null or whitespace. Otherwise it does a case-insensitive substring test on
                // SuyonggaTitle by lowering both sides: keyword "Ab" becomes "ab", title "CAB"
                // becomes "cab", and the item is kept. A null SuyonggaInfo or SuyonggaTitle on a
                // non-null item is not guarded.
                SuyonggaTotalInfoListVM.Filter = (obj) =>
                {
                    if (obj != null)
                    {
                        var filter = SuyonggaTotalInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(filter))
                            return true;
                        else
                        {
                            filter = filter.ToLower();
                            return obj.SuyonggaInfo.SuyonggaTitle.ToLower().Contains(filter);
                        }
                    }
                    return true;
                };

                // The list is initialised and its LoadAsync is started without awaiting, so the
                // constructor carries on while that load runs.
                SuyonggaTotalInfoListVM.InitiaizeVM();
                SuyonggaTotalInfoListVM.LoadAsync(null);
                // These five subscriptions are removed one for one at the top of Dispose(bool).
                // ItemsLoaded is the handler that does the column analysis and the auto-selection
                // after each page.
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);

                // This picks up whatever the list already has selected right after its load
                // started, which may be null; afterwards ItemSelectionChanged keeps the value
                // current.
                SelectedSuyonggaInfo = SuyonggaTotalInfoListVM.SelectedItem?.Payload;
            }

            // The empty default means ItemsLoaded's Contains checks can add nothing, and every row
            // type stays hidden, unless a column filter is configured for this screen.
            ListRowTypeList = Enumerable.Empty<DataColumnType>();
            ColumnSelectorVM = new(this)
            {
                DataGridColumnFilterListVM = MainVM.DataGridColumnFilterListVM,
            };
            // The filter list stored under the 수용가_변동이력 target limits which column types can ever
            // reach ListRowTypeVisibleList. It is read once, at construction, so later edits to
            // the configuration are not picked up by this instance.
            var filterList = MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.수용가_변동이력];
            if (!filterList.IsNullOrEmpty())
            {
                // ToList materialises the column types once, so the many Contains calls in
                // ItemsLoaded run against a fixed list instead of re-running the Select.
                ListRowTypeList = filterList.Select(i => i.ColumnType).ToList();
            }
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Init-only, so it stays the instance taken from the singleton in the constructor.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        private SubPanelSuyonggaInfoViewModel _subPanelVM;
        public SubPanelSuyonggaInfoViewModel SubPanelVM
        {
            get => _subPanelVM;
            set => SetProperty(ref _subPanelVM, value);
        }

        private SuyonggaSearchViewModel _suyonggaSearchVM;
        public SuyonggaSearchViewModel SuyonggaSearchVM
        {
            get => _suyonggaSearchVM;
            set => SetProperty(ref _suyonggaSearchVM, value);
        }

        /// <summary>
        /// The single record the dialog is about. It is set from the load parameter, from the
        /// search view's selection, and cleared on a failed search or on Dispose.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;
        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
        {
            get => _targetSuyonggaInfo;
            set
            {
                // The side effects run only when SetProperty reports a real change, so assigning
                // the same record twice does nothing. A null value shows a toast through
                // BeginInvoke, which queues it on the dispatcher because search events may arrive
                // off the UI thread. SubPanelVM is dereferenced without a null check, so it must
                // still be alive whenever this setter changes the value; that is why Dispose
                // clears this property before it releases SubPanelVM.
                if (SetProperty(ref _targetSuyonggaInfo, value))
                {
                    if (_targetSuyonggaInfo is null)
                    {
                        this.BeginInvoke(() =>
                        {
                            Overlay.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
                        });
                    }

                    SubPanelVM.SuyonggaTotalInfo = _targetSuyonggaInfo;
                    // QueryParameterVM.SuyonggaTotalInfo is what LoadAsync and QueryAsync actually
                    // read, so this copy is what ties a newly chosen target to the next query.
                    if (QueryParameterVM is object)
                    {
                        QueryParameterVM.SuyonggaTotalInfo = _targetSuyonggaInfo;
                    }
                }
            }
        }

        private ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoListVM;
        public ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoListVM
        {
            get => _suyonggaTotalInfoListVM;
            set => SetProperty(ref _suyonggaTotalInfoListVM, value);
        }

        /// <summary>
        /// This tracks the row last selected in the history list. It is only stored:
        /// ItemSelectionChanged and the constructor write it, and Dispose clears it.
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
        {
            get => _selectedSuyonggaInfo;
            set => SetProperty(ref _selectedSuyonggaInfo, value);
        }

        /// <summary>
        /// This is reset to null whenever a paged query reports failure in RunCompleted.
        /// </summary>
        private DateTime? _selectedDateColumnDisplayName;
        public DateTime? SelectedDateColumnDisplayName
        {
            get => _selectedDateColumnDisplayName;
            set => SetProperty(ref _selectedDateColumnDisplayName, value);
        }

        private MaintenanceManagementChangeHistoryQueryParameterDtoViewModel _queryParameterVM;
        public MaintenanceManagementChangeHistoryQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        /// <summary>
        /// QueryAsync sets this to the parameter it is about to execute. ItemsLoaded then replaces
        /// it with the list's PageQueryDelegateParameter, when there is one, so it reflects the
        /// page actually loaded.
        /// </summary>
        private PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel> _lastPageQueryParam;
        public PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel> LastPageQueryParam
        {
            get => _lastPageQueryParam;
            set => SetProperty(ref _lastPageQueryParam, value);
        }

        private ColumnSelectorViewModel _columnSelectorVM;
        public ColumnSelectorViewModel ColumnSelectorVM
        {
            get => _columnSelectorVM;
            set => SetProperty(ref _columnSelectorVM, value);
        }

        /// <summary>
        /// These are the column types the configured filter allows. ItemsLoaded adds a changed
        /// column to the visible list only if it appears here.
        /// </summary>
        private IEnumerable<DataColumnType> _listRowTypeList;
        public IEnumerable<DataColumnType> ListRowTypeList
        {
            get => _listRowTypeList;
            set => SetProperty(ref _listRowTypeList, value);
        }

        IEnumerable<DataColumnType> _listRowTypeVisibleList;
        /// <summary>
        /// The setter keeps ListRowTypeVisibleListCount in step. A null or empty list gives 0, and
        /// three distinct types give 3. Because it runs only on a real change, assigning an equal
        /// reference leaves the count untouched.
        /// </summary>
        public IEnumerable<DataColumnType> ListRowTypeVisibleList
        {
            get => _listRowTypeVisibleList;
            set
            {
                if (SetProperty(ref _listRowTypeVisibleList, value))
                {
                    if (_listRowTypeVisibleList.IsNullOrEmpty())
                    {
                        ListRowTypeVisibleListCount = 0;
                    }
                    else
                    {
                        ListRowTypeVisibleListCount = _listRowTypeVisibleList.Count();
                    }
                }
            }
        }

        private int _listRowTypeVisibleListCount;
        public int ListRowTypeVisibleListCount
        {
            get => _listRowTypeVisibleListCount;
            set => SetProperty(ref _listRowTypeVisibleListCount, value);
        }

        private MaintenanceBoardDetailItemDtoViewModel _maintenanceBoardDetailInfo;
        /// <summary>
        /// When a detail record is assigned, its WorkMngType is overwritten with the MngType of the
        /// history entry it wraps, if it has one. A detail without SuyonggaTotalInfo or without
        /// history keeps the WorkMngType it was built with.
        /// </summary>
        public MaintenanceBoardDetailItemDtoViewModel MaintenanceBoardDetailInfo
        {
            get => _maintenanceBoardDetailInfo;
            set
            {
                if (SetProperty(ref _maintenanceBoardDetailInfo, value))
                {
                    if (_maintenanceBoardDetailInfo is not null)
                    {
                        if (_maintenanceBoardDetailInfo.SuyonggaTotalInfo is not null && _maintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance is not null)
                        {
                                // Worked case: OnUpdateMaintenanceManagementDetailView builds a
                                // placeholder with WorkMngType 조회. If its item's history carries
                                // MngType AS요청, this line turns the placeholder's WorkMngType into
                                // AS요청 as soon as the placeholder is assigned.
                                _maintenanceBoardDetailInfo.WorkMngType = _maintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MngType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is only stored and raised for binding; nothing in this class reads it.
        /// </summary>
        private bool _showChangedDataOnly;
        public bool ShowChangedDataOnly
        {
            get => _showChangedDataOnly;
            set => SetProperty(ref _showChangedDataOnly, value);
        }
        #endregion Properties

        #region Commands
        private ICommand _queryCommand;
        /// <summary>
        /// CanQuery returns true unconditionally, so the query button is never disabled by this
        /// command.
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                return _queryCommand
                    ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
            }
        }
        private ICommand _updateMaintenanceManagementDetailViewCommand;
        /// <summary>
        /// This command can execute only when its parameter is a SuyonggaTotalInfoDtoViewModel.
        /// ItemsLoaded executes it with the last row's Payload to fill the detail area after each
        /// load.
        /// </summary>
        public ICommand UpdateMaintenanceManagementDetailViewCommand
        {
            get
            {
                return _updateMaintenanceManagementDetailViewCommand
                    ?? (_updateMaintenanceManagementDetailViewCommand = new RelayCommand<object>(OnUpdateMaintenanceManagementDetailView, CanUpdateMaintenanceManagementDetailView));
            }
        }


        private ICommand _maintenanceManagementDetailViewCommand;
        /// <summary>
        /// This command can execute only for a MaintenanceBoardDetailItemDtoViewModel, which is the
        /// type MaintenanceBoardDetailInfo holds once a detail has been loaded.
        /// </summary>
        public ICommand MaintenanceManagementDetailViewCommand
        {
            get
            {
                return _maintenanceManagementDetailViewCommand
                    ?? (_maintenanceManagementDetailViewCommand = new RelayCommand<object>(OnMaintenanceManagementDetailView, CanMaintenanceManagementDetailView));
            }
        }
        #endregion Commands
        #region Methods
        /// <summary>
        /// Manual availability is left entirely to the base class.
        /// </summary>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        /// <summary>
        /// After the base handling, the manual opens as a web menu, with ManualLinkUrl passed as
        /// its load parameter.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        private bool CanQuery(object obj)
        {
            return true;
        }
        /// <summary>
        /// This is an async void command handler, so nothing can await or catch its failures from
        /// outside. The try/catch logs any exception instead of letting it escape onto the
        /// synchronization context.
        /// </summary>
        private async void OnQuery(object obj)
        {
            try
            {
                // ICommand.Execute can be called without a prior CanExecute call, so the check is
                // repeated here.
                if (!CanQuery(obj))
                {
                    return;
                }

                LogUtil.AddLog($"조회: obj={obj}");

                // The query always uses the shared QueryParameterVM; the command parameter obj is
                // only logged.
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanUpdateMaintenanceManagementDetailView(object obj)
        {
            if (obj is SuyonggaTotalInfoDtoViewModel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flow: show a placeholder detail for the chosen row at once, then query the full
        /// maintenance-board detail by the row's MaintenanceKey, and swap it in on success. A
        /// failure is turned into one error text that is logged and shown once the progress UI has
        /// closed.
        /// </summary>
        private async void OnUpdateMaintenanceManagementDetailView(object obj)
        {
            try
            {
                if (!CanUpdateMaintenanceManagementDetailView(obj))
                {
                    return;
                }

                LogUtil.AddLog($"유지관리 상세내역 갱신: obj={obj}");

                var item = obj as SuyonggaTotalInfoDtoViewModel;
                if (item is not null)
                {
                    // Assigning the placeholder first makes the detail area switch to the new row
                    // before the network call. It also runs the property setter, which copies the
                    // history's MngType into WorkMngType.
                    MaintenanceBoardDetailInfo = new(this)
                    {
                        SuyonggaTotalInfo = item,
                        WorkMngType = MngType.조회,
                    };


                    // Without the history entry there is no MaintenanceKey to query by, so the
                    // user gets an alert and no query is sent.
                    var history = item.HistoryBySuyonggaMaintenance;
                    if (history is object)
                    {
                        var maintenanceKey = history.MaintenanceKey;

                        var queryParam = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel()
                        {
                            MaintenanceKey = maintenanceKey,
                        };

                        // errorLog is written inside the progress lambda and read only after
                        // RunActionInProgressAsync completes. The alert therefore appears after
                        // the progress indicator is gone, not inside it.
                        string? errorLog = null;
                        // The progress reporter may be null, which is why every Report call uses
                        // ?.; the begin and end markers fall back to an empty string when the
                        // resource is null.
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                            progress?.Report($"{Res.common_Begin ?? ""}");

                            progress?.Report($"유지관리 상세내역 조회");
                            // On success the query result replaces the placeholder outright, and
                            // the setter again aligns WorkMngType with the loaded record's
                            // history, if it has one.
                            var result = await MainVM.DataQueryMaintenanceManagementBoardDetail(queryParam);
                            if (result.QueryResult.IsSuccess)
                            {
                                MaintenanceBoardDetailItemDtoViewModel resultData = result.ResultData;
                                MaintenanceBoardDetailInfo = resultData;
                            }
                            else
                            {
                                errorLog = result.ErrorLog;
                                // When ErrorLog is blank, the message starts with that blank text
                                // followed by a code line and a reason line. When it holds text, a
                                // dashed separator comes first. For example, ErrorLog "timeout"
                                // yields "timeout", a line of dashes, "- ResultCode(label:
                                // display)" and "- Reason" on separate lines.
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n- {result.QueryResult.ResultCode}({Res.common_ErrorCode}: {result.QueryResult.ResultErrorCodeDisplay})\r\n- {result.QueryResult.Reason}";
                                }
                            }
                            progress?.Report($"{Res.common_End ?? ""}");
                        }
                        , Res.common_OnQuery);

                        // Nothing is shown when the query succeeded, because errorLog stays null
                        // on that path.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            DialogManager.Alert(Overlay, errorLog);
                        }
                    }
                    else
                    {
                        DialogManager.Alert(Overlay, $"수용가 변경 이력 정보가 없습니다!: HistoryBySuyonggaMaintenance");
                    }
                }
                else
                {
                    // The toast is started without awaiting, so the handler returns right away.
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanMaintenanceManagementDetailView(object obj)
        {
            if (obj is MaintenanceBoardDetailItemDtoViewModel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the full detail of a loaded maintenance record in another menu. The record's
        /// history MngType chooses the target: the five AS types go to the AS board detail, and
        /// every other value goes to the maintenance board detail.
        /// </summary>
        private async void OnMaintenanceManagementDetailView(object obj)
        {
            try
            {
                if (!CanMaintenanceManagementDetailView(obj))
                {
                    return;
                }

                LogUtil.AddLog($"유지관리상세보기: obj={obj}");

                var item = obj as MaintenanceBoardDetailItemDtoViewModel;
                if (item is not null)
                {
                    if (item is object && item.SuyonggaTotalInfo is not null)
                    {
                        // MaintenanceKey and MngType are read from HistoryBySuyonggaMaintenance
                        // without a null check, so a detail whose record lacks history ends up in
                        // the catch block and is only logged.
                        var maintenanceKey = item.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MaintenanceKey;
                        var mngType = item.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MngType;
                        var suyonggaTotalInfo = item.SuyonggaTotalInfo;
                        switch (mngType)
                        {
                            case MngType.AS거절:
                            case MngType.AS승인:
                            case MngType.AS처리:
                            case MngType.AS이력:
                            case MngType.AS요청:
                                {
                                    // The AS detail menu takes a list of targets, so the one
                                    // record is wrapped in a single-element list and also passed
                                    // on its own as TargetSuyonggaInfo.
                                    var suyonggaInfoList = new List<SuyonggaTotalInfoDtoViewModel>()
                                {
                                    suyonggaTotalInfo
                                };

                                    var queryParam = new AfterServiceItemDetailViewQueryParameterDtoViewModel()
                                    {
                                        TargetSuyonggaInfoList = suyonggaInfoList,
                                        TargetSuyonggaInfo = suyonggaTotalInfo,
                                        MaintenanceKey = maintenanceKey,
                                    };
                                    await Overlay.RequestMenu(MenuType.AS요청게시판_상세, loadParam: queryParam);

                                    break;
                                }
                            // Any MngType not listed above falls here, and MngType is passed on so
                            // the board detail opens in the matching mode.
                            default:
                                {
                                    var queryParam = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel()
                                    {
                                        SuyonggaTotalInfo = suyonggaTotalInfo,
                                        MaintenanceKey = maintenanceKey,
                                        MngType = mngType,
                                    };
                                    await Overlay.RequestMenu(MenuType.유지관리게시판_상세보기, loadParam: queryParam);

                                    break;
                                }
                        }
                    }
                    else
                    {
                        // This message goes through MainVM's toast instead of Overlay, so it is
                        // shown at the main-window level.
                        MainVM.ToastAsync("이력정보가 없습니다! HistoryBySuyonggaMaintenance is NULL!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.NORMAL);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// This only forwards to the base initialisation; the caller name is passed through
        /// unchanged.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        // MainWindowViewModel에서 각 페이지 전환 시 페이지 정보와 매개변수에 의해서 실행됨
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Called by the main window on page navigation.
            await base.LoadAsync(loadParam, caller);

            // Flow: copy the menu type and an optional filter from the parameter, take over its
            // target, report a mismatched parameter through LogStr, and query only if a target is
            // known by the end.
            LogUtil.AddLog("메뉴 초기 진입");

            // The pattern match rejects null as well as other types, so a null loadParam takes the
            // mismatch branch below.
            if (loadParam is MaintenanceManagementChangeHistoryQueryParameterDtoViewModel param)
            {
                QueryParameterVM.SelectedMenuType = param.SelectedMenuType;
                // The filter item is copied only when the caller supplied one, so an existing
                // ExtraInfoDeliveryQueryFilterItem is not wiped by a parameter without one.
                if (param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem is not null)
                {
                    QueryParameterVM.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem;
                }

                // With no target in the parameter, QueryParameterVM keeps whatever target it
                // already had, so the check at the end may still query for that earlier target.
                if (param.SuyonggaTotalInfo is null)
                {
                    Overlay.ToastAsync("대상 수용가가 없습니다!", NotiLevel.NORMAL);
                }
                else
                {
                    // The direct assignment and the TargetSuyonggaInfo setter write the same
                    // value. The setter also updates the side panel, and it still writes when the
                    // value equals the current one, because QueryParameterVM was set just before.
                    QueryParameterVM.SuyonggaTotalInfo = param.SuyonggaTotalInfo;
                    TargetSuyonggaInfo = param.SuyonggaTotalInfo;
                }
            }
            else
            {
                // LogStr is not cleared here. It is reset only in QueryAsync's finally block, so
                // the text stays on the instance until a query runs.
                LogStr = $"loadParam type mismatch: {loadParam}";
            }

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);

                DialogManager.Alert(Overlay, LogStr);
            }

            // The query is driven by QueryParameterVM's target rather than by TargetSuyonggaInfo;
            // both hold the same record once either assignment path has run.
            if (QueryParameterVM.SuyonggaTotalInfo is object)
            {
                await QueryAsync(QueryParameterVM);
            }
        }

        /// <summary>
        /// Forwards the stored LoadParam property, not the loadParam argument.
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The message handler passes null here, but the stored LoadParam is what reaches the
            // base reload.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // MessagingService must be set before the registration below and is read again in
            // Dispose to unregister it.
            MessagingService = MessagingManager.Instance;

            //----- 수신자별 메시지 처리 등록: DataReloadRequestMessageWithTarget [S]
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
                // A reload is triggered only when the message names the 수용가_변동이력 menu among its
                // targets, so reload broadcasts aimed at other menus are ignored.
                if (message is not null && message.TargetList.Contains(MenuType.수용가_변동이력))
                {
                    // The reload goes through ReLoadAsync, which re-runs the base reload with the
                    // stored LoadParam instead of any value from the message.
                    await ReLoadAsync(null);
                }
            });
            //----- 수신자별 메시지 처리 등록: DataReloadRequestMessageWithTarget [E]
        }

        /// <summary>
        /// Closing adds nothing beyond the base behaviour; cleanup happens in Destroyed and
        /// Dispose.
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        /// <summary>
        /// Dispose runs before the base Destroyed, so the handlers, child view models and message
        /// registration are released first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        /// <summary>
        /// The disposedValue guard makes the managed cleanup run at most once per instance;
        /// base.Dispose is still called each time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The handlers are removed while SuyonggaTotalInfoListVM and SuyonggaSearchVM
                    // still hold their instances. The properties are nulled only after this block,
                    // so each RemoveHandler gets the same source it was registered on.
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "RunCompleted", RunCompleted);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, EventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemsLoaded", ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCollectionChanged", ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemSelectionChanged", ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(SuyonggaTotalInfoListVM, "ItemCheckedChanged", ItemCheckedChanged);
                    WeakEventManager<SuyonggaSearchViewModel, RunResultEventArgs>.RemoveHandler(SuyonggaSearchVM, "RunCompleted", RunCompletedBySuyonggaSearch);
                    WeakEventManager<SuyonggaSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(SuyonggaSearchVM, "DataItemSelected", DataItemSelected);

                    // TargetSuyonggaInfo is cleared while SubPanelVM is still alive, because its
                    // setter writes into SubPanelVM. Moving this below the SubPanelVM block would
                    // make that setter dereference null. If a target was set, clearing it also
                    // queues the empty-target toast.
                    SuyonggaSearchVM?.Dispose();
                    SuyonggaSearchVM = null;
                    ColumnSelectorVM?.Dispose();
                    ColumnSelectorVM = null;
                    TargetSuyonggaInfo = null;
                    SuyonggaTotalInfoListVM?.Dispose();
                    SuyonggaTotalInfoListVM = null;
                    SelectedSuyonggaInfo = null;
                    // The detail record is disposed and then released, so a later command can't
                    // act on it.
                    MaintenanceBoardDetailInfo?.Dispose();
                    MaintenanceBoardDetailInfo = null;

                    // The two picture sections' attached files are disposed one by one before the
                    // panel itself. Their lists are then set to null, so the panel no longer
                    // refers to the disposed files.
                    if (SubPanelVM is not null)
                    {
                        if (SubPanelVM?.RemoteUnitOnSitePictureInfoItemVM is not null)
                        {
                            var attachedFiles = SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList;
                            if (!attachedFiles.IsNullOrEmpty())
                            {
                                var attachedFileCount = attachedFiles.Count();
                                // The count is read once, and each file is fetched by index with
                                // ElementAtOrDefault, so a missing element shows up as null and is
                                // skipped.
                                for (int i = 0; i < attachedFileCount; i++)
                                {
                                    var attachedFile = attachedFiles.ElementAtOrDefault(i);
                                    if (attachedFile is not null)
                                    {
                                        attachedFile?.Dispose();
                                        attachedFile = null;
                                    }
                                }
                            }
                            SubPanelVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                        }
                        if (SubPanelVM?.MeteringUnitOnSitePictureInfoItemVM is not null)
                        {
                            var attachedFiles = SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList;
                            if (!attachedFiles.IsNullOrEmpty())
                            {
                                var attachedFileCount = attachedFiles.Count();
                                for (int i = 0; i < attachedFileCount; i++)
                                {
                                    var attachedFile = attachedFiles.ElementAtOrDefault(i);
                                    if (attachedFile is not null)
                                    {
                                        attachedFile?.Dispose();
                                        attachedFile = null;
                                    }
                                }
                            }
                            SubPanelVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                        }
                        // The panel is disposed and then its SuyonggaTotalInfo is cleared, so this
                        // line relies on the panel still accepting that assignment after Dispose.
                        SubPanelVM?.Dispose();
                        SubPanelVM.SuyonggaTotalInfo = null;
                        SubPanelVM = null;
                    }

                    // This unregisters the reload message registered in InitMessaging, so a
                    // disposed instance no longer reacts to reload broadcasts.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }
        #endregion Methods       
        #region Events
        /// <summary>
        /// Runs the history query for the current QueryParameterVM target inside the progress UI.
        /// Any problem is collected in LogStr and alerted once. The finally block always resets
        /// LogStr and IsBusy, so the next query starts from a clean state.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                // The parameter is only type-checked. The query itself is built from the
                // QueryParameterVM field, so passing another instance of the same type still
                // queries with QueryParameterVM.
                if (loadParam is MaintenanceManagementChangeHistoryQueryParameterDtoViewModel)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"" +
                            $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin ?? ""}");

                        // AsAsync is false and the query is built from QueryParameterVM, so that
                        // parameter supplies the target and filters for this request.
                        var queryVM = new PaginationQueryItemViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };
                        // LastPageQueryParam is assigned before execution, and the command below
                        // is executed with this property rather than the local variable.
                        LastPageQueryParam = queryVM;

                        // PageQueryCommand runs on a thread-pool thread, so the progress UI can
                        // keep updating. The await makes the end marker appear only after Execute
                        // has returned. Results come back through RunCompleted and ItemsLoaded,
                        // which is why those handlers marshal UI work themselves.
                        await Task.Run(() =>
                        {
                            SuyonggaTotalInfoListVM?.PageQueryCommand.Execute(LastPageQueryParam);
                        });

                        progress?.Report($"{Res.common_End ?? ""}");
                    }
                       , Res.common_OnQuery);
                }
                else
                {
                    var errorLog = $"loadParam type mismatch: {loadParam}";
                    // The mismatch is appended to any text already in LogStr, with a dashed
                    // separator. For example, a LogStr of "loadParam type mismatch: x" from
                    // LoadAsync gets a line of dashes and the new mismatch line added after it.
                    LogStr = string.IsNullOrWhiteSpace(LogStr) ? $"{errorLog}" : $"{LogStr}\r\n---------------\r\n{errorLog}";
                }


                // IsBusy is reset before the alert, so the screen is not left in a busy state
                // while the dialog is up.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    //다른 조회를 누르기 전에 이미 수행 중인 조회에 대해서만 원상 복구하도록 함
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

            }
            catch (Exception ex)
            {
                // The catch block only logs and resets IsBusy. The return still lets the finally
                // block run, so LogStr is cleared on this path too.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                //다른 조회를 누르기 전에 이미 수행 중인 조회에 대해서만 원상 복구하도록 함
                IsBusy = false;
                return;
            }
            finally
            {
                // Clearing LogStr here means text left over from LoadAsync or from a mismatch is
                // alerted at most once by this method.
                LogStr = "";
                IsBusy = false;
            }
        }

        // 페이징쿼리로 반환결과를 받을 때 호출되는 이벤트 핸들러
        private void RunCompleted(object? sender, RunResultEventArgs e)
        {
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;
            if (!result.IsSuccess)
            {
                // errLog is copied into a local first, so the queued alert shows the reason
                // captured at this moment.
                string? errLog = null;
                errLog = result.Reason;
                this.BeginInvoke(() =>
                {
                    DialogManager.Alert(this.Overlay, errLog);
                }
                );
                SelectedDateColumnDisplayName = null;
            }

            SuyonggaTotalInfoListVM.Items.Select(i => i.Payload.HistoryBySuyonggaMaintenance.BaseDateTime).AggregatedPrint(true, "\r\n", 1, "항목");
        }

        /// <summary>
        /// This is async void because it awaits the background scan. It runs after each page load
        /// and does four jobs in order: refresh LastPageQueryParam, mark changes between
        /// consecutive entries, work out which column types changed, and select the last entry and
        /// load its detail.
        /// </summary>
        private async void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            if (SuyonggaTotalInfoListVM is not null)
            {
                // The count is taken before any processing and is shown later in PaginationInfo as
                // the number of newly loaded items.
                int newLoadedItemsCount = SuyonggaTotalInfoListVM.Items.Count();

                // The list's own page parameter replaces the one QueryAsync stored, but only when
                // the list exposes one.
                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter is object)
                {
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }
                if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    var itemCnt = SuyonggaTotalInfoListVM.Items.Count;
                    // Each entry is compared with its predecessor in RawItems, starting at index 1
                    // because the first entry has nothing before it. With three entries the pairs
                    // are (1,0) and (2,1). The IsChangedBy flags read in the scan below come from
                    // these same items.
                    for (int i = 1; i < itemCnt; i++)
                    {
                        var item = SuyonggaTotalInfoListVM.RawItems.ElementAt(i - 1);
                        SuyonggaTotalInfoListVM.RawItems.ElementAt(i).IsDataChangedFrom(item);

                    }

                    // tmpDataList collects every changed column type, repeats included.
                    // targetDataColumnType is a reusable scratch variable, so each step sets it
                    // just before the Contains check.
                    var tmpDataList = new List<DataColumnType>();
                    var targetDataColumnType = DataColumnType.NONE;
                    // The scan reads RawItems and ListRowTypeList on a thread-pool thread and
                    // writes only to tmpDataList, which is local. The UI-bound property is set
                    // after the await, from the collected list.
                    await Task.Run(() =>
                    {
                        foreach (var item in SuyonggaTotalInfoListVM.RawItems)
                        {
                            // Each change flag maps to one or more column types, and a type is
                            // recorded only if the configured filter allows it. A change in a
                            // column that is filtered out therefore never makes that column
                            // visible.
                            if (item.IsChangedByCityCdInfo)
                            {
                                targetDataColumnType = DataColumnType.시군구;
                                if (ListRowTypeList.Contains(targetDataColumnType))
                                {
                                    tmpDataList.Add(targetDataColumnType);
                                }
                            }
                            if (item.IsChangedBySuyonggaInfo)
                            {
                                // When the changed entry has no SuyonggaInfo at all, every
                                // suyongga column is marked as changed, because there are no
                                // per-field flags to narrow it down.
                                if (item.SuyonggaInfo is null)
                                {
                                    targetDataColumnType = DataColumnType.수용가번호;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }

                                    targetDataColumnType = DataColumnType.수용가번호;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }

                                    targetDataColumnType = DataColumnType.관리번호;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.수용가명;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.주소_지번;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.주소_도로명;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.전화_집;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.전화_휴대폰;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.메모;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.가구수;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.정례일;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.검침주기;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.설치현황;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.단말기설치일시;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                }
                                else
                                {
                                    // When SuyonggaInfo exists, its per-field flags choose the
                                    // columns. For example, IsChangedBySuyonggaNumber marks both
                                    // 수용가번호 and 관리번호, while IsChangedBySuyName marks only 수용가명.
                                    if (item.SuyonggaInfo.IsChangedByCustomerNumber)
                                    {
                                        targetDataColumnType = DataColumnType.수용가번호;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedBySuyonggaNumber)
                                    {
                                        targetDataColumnType = DataColumnType.수용가번호;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                        targetDataColumnType = DataColumnType.관리번호;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedBySuyName)
                                    {
                                        targetDataColumnType = DataColumnType.수용가명;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedBySuyAddr2)
                                    {
                                        targetDataColumnType = DataColumnType.주소_지번;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedBySuyAddr1)
                                    {
                                        targetDataColumnType = DataColumnType.주소_도로명;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedBySuyTelNo)
                                    {
                                        targetDataColumnType = DataColumnType.전화_집;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedBySuyPhoneNo)
                                    {
                                        targetDataColumnType = DataColumnType.전화_휴대폰;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedBySuyonggaMemo)
                                    {
                                        targetDataColumnType = DataColumnType.메모;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedByHouseholdCount)
                                    {
                                        targetDataColumnType = DataColumnType.가구수;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedByMeteringDay)
                                    {
                                        targetDataColumnType = DataColumnType.정례일;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedByMeterPeriod)
                                    {
                                        targetDataColumnType = DataColumnType.검침주기;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedByBuildStatus)
                                    {
                                        targetDataColumnType = DataColumnType.설치현황;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.SuyonggaInfo.IsChangedByRemoteUnitInstallDate)
                                    {
                                        targetDataColumnType = DataColumnType.단말기설치일시;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                            // The next four flags each map to exactly one column: 검침원, 구역, 블록 and
                            // 소규모구역.
                            if (item.IsChangedByMeterManInfo)
                            {
                                targetDataColumnType = DataColumnType.검침원;
                                if (ListRowTypeList.Contains(targetDataColumnType))
                                {
                                    tmpDataList.Add(targetDataColumnType);
                                }
                            }
                            if (item.IsChangedByLocGovCodeInfo)
                            {
                                targetDataColumnType = DataColumnType.구역;
                                if (ListRowTypeList.Contains(targetDataColumnType))
                                {
                                    tmpDataList.Add(targetDataColumnType);
                                }
                            }
                            if (item.IsChangedByBlockInfo)
                            {
                                targetDataColumnType = DataColumnType.블록;
                                if (ListRowTypeList.Contains(targetDataColumnType))
                                {
                                    tmpDataList.Add(targetDataColumnType);
                                }
                            }
                            if (item.IsChangedBySmallBlockInfo)
                            {
                                targetDataColumnType = DataColumnType.소규모구역;
                                if (ListRowTypeList.Contains(targetDataColumnType))
                                {
                                    tmpDataList.Add(targetDataColumnType);
                                }
                            }
                            if (item.IsChangedByProjectCompanyInfoByMeterUnit)
                            {
                                // The meter-unit project column is marked either when the project
                                // record is missing altogether or when only its project name
                                // changed.
                                if (item.ProjectCompanyInfoByMeterUnit is null)
                                {
                                    targetDataColumnType = DataColumnType.사업_계량기;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                }
                                else
                                {
                                    if (item.ProjectCompanyInfoByMeterUnit.IsChangedByProjectName)
                                    {
                                        targetDataColumnType = DataColumnType.사업_계량기;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                            if (item.IsChangedByMeterUnitInfo)
                            {
                                // A changed meter unit with no MeterUnitInfo marks the whole set
                                // of meter columns. Otherwise the per-field flags in the else
                                // branch pick individual columns.
                                if (item.MeterUnitInfo is null)
                                {
                                    targetDataColumnType = DataColumnType.계량기번호;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.고유번호;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.수전번호;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.형식;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.종류;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.계량기구분;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.계량기타입;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.구경;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.급수전상태;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.조정코드;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.업종;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.유효년월;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.계량기교체일_죄종_최초;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.하자만료일시_계량기;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.계량기위치;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.물건번호;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }

                                }
                                else
                                {
                                    // Some meter fields drive two columns. A changed serial number
                                    // marks 계량기번호 and 고유번호, a changed type marks 형식 and 종류, a
                                    // changed kind marks 계량기구분 and 계량기타입, and a changed
                                    // calibration code marks 급수전상태 and 조정코드.
                                    if (item.MeterUnitInfo.IsChangedByMeterSerialNumber)
                                    {
                                        targetDataColumnType = DataColumnType.계량기번호;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }

                                        targetDataColumnType = DataColumnType.고유번호;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByFaucetNumber)
                                    {
                                        targetDataColumnType = DataColumnType.수전번호;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByMeterType)
                                    {
                                        targetDataColumnType = DataColumnType.형식;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }

                                        targetDataColumnType = DataColumnType.종류;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }

                                    }
                                    if (item.MeterUnitInfo.IsChangedByMeterKind)
                                    {
                                        targetDataColumnType = DataColumnType.계량기구분;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                        targetDataColumnType = DataColumnType.계량기타입;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByCaliber)
                                    {
                                        targetDataColumnType = DataColumnType.구경;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByCalibrationCode)
                                    {
                                        targetDataColumnType = DataColumnType.급수전상태;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                        targetDataColumnType = DataColumnType.조정코드;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByBusinessSectorCode)
                                    {
                                        targetDataColumnType = DataColumnType.업종;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByMeterExpireDate)
                                    {
                                        targetDataColumnType = DataColumnType.유효년월;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    // A change in either the transfer date or the install date
                                    // marks the one combined replacement-date column.
                                    if (item.MeterUnitInfo.IsChangedByMeterTransferDate || item.MeterUnitInfo.IsChangedByMeterInstallDate)
                                    {
                                        targetDataColumnType = DataColumnType.계량기교체일_죄종_최초;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByDefectExpirationDate)
                                    {
                                        targetDataColumnType = DataColumnType.하자만료일시_계량기;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByNote)
                                    {
                                        targetDataColumnType = DataColumnType.계량기위치;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.MeterUnitInfo.IsChangedByItemNumber)
                                    {
                                        targetDataColumnType = DataColumnType.물건번호;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                            // The model and AS-company changes each map to a single column, with
                            // no inner record to inspect.
                            if (item.IsChangedByMeterModelInfo)
                            {
                                targetDataColumnType = DataColumnType.제조사;
                                if (ListRowTypeList.Contains(targetDataColumnType))
                                {
                                    tmpDataList.Add(targetDataColumnType);
                                }
                            }
                            if (item.IsChangedByMeterUnitAsCompanyInfo)
                            {
                                targetDataColumnType = DataColumnType.계량기업체_AS;
                                if (ListRowTypeList.Contains(targetDataColumnType))
                                {
                                    tmpDataList.Add(targetDataColumnType);
                                }
                            }
                            if (item.IsChangedByProjectCompanyInfo)
                            {
                                // Without ProjectCompanyInfo both project columns are marked.
                                // Otherwise the project-name flag and the build-company flag mark
                                // them separately.
                                if (item.ProjectCompanyInfo is null)
                                {
                                    targetDataColumnType = DataColumnType.사업;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }

                                    targetDataColumnType = DataColumnType.단말기업체_구축사;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                }
                                else
                                {
                                    if (item.ProjectCompanyInfo.IsChangedByProjectName)
                                    {
                                        targetDataColumnType = DataColumnType.사업;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.ProjectCompanyInfo.IsChangedByBuildCompanyName)
                                    {
                                        targetDataColumnType = DataColumnType.단말기업체_구축사;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                            if (item.IsChangedByCompanyTypeDtoInfo)
                            {
                                // The manufacturer column is marked when the company type record
                                // is missing or when its company name changed.
                                if (item.CompanyTypeDtoInfo is null)
                                {
                                    targetDataColumnType = DataColumnType.단말기업체_제조사;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }

                                }
                                else
                                {
                                    if (item.CompanyTypeDtoInfo.IsChangedByCompanyName)
                                    {
                                        targetDataColumnType = DataColumnType.단말기업체_제조사;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                            if (item.IsChangedByRemoteUnitInfo)
                            {
                                // A changed remote unit with no RemoteUnitInfo marks all eight
                                // remote-unit columns, 조정코드 among them. Otherwise each per-field
                                // flag marks its own column.
                                if (item.RemoteUnitInfo is null)
                                {
                                    targetDataColumnType = DataColumnType.단말기타입;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.일련번호;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.IMEI_UUID;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.조정코드;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.DEVICE_LOGGER_KEY;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.CTN;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.하자만료일시_단말기;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.하자만료일시_단말기_적용;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }

                                }
                                else
                                {
                                    if (item.RemoteUnitInfo.IsChangedByDisplayType)
                                    {
                                        targetDataColumnType = DataColumnType.단말기타입;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.RemoteUnitInfo.IsChangedBySerialNumber)
                                    {
                                        targetDataColumnType = DataColumnType.일련번호;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.RemoteUnitInfo.IsChangedByImeiUuid)
                                    {
                                        targetDataColumnType = DataColumnType.IMEI_UUID;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }


                                        // A changed IMEI/UUID also marks 조정코드, the same type the
                                        // meter calibration flag can add. Repeats like this are
                                        // collapsed by the Distinct call after the scan.
                                        targetDataColumnType = DataColumnType.조정코드;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.RemoteUnitInfo.IsChangedByDeviceLoggerKey)
                                    {
                                        targetDataColumnType = DataColumnType.DEVICE_LOGGER_KEY;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.RemoteUnitInfo.IsChangedByCtn)
                                    {
                                        targetDataColumnType = DataColumnType.CTN;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.RemoteUnitInfo.IsChangedByDefectExpirationDate)
                                    {
                                        targetDataColumnType = DataColumnType.하자만료일시_단말기;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.RemoteUnitInfo.IsChangedByDefectExpirationDateByApply)
                                    {
                                        targetDataColumnType = DataColumnType.하자만료일시_단말기_적용;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                            if (item.IsChangedByCompanyInfoDtoInfo)
                            {
                                // Communication type and protocol are marked together when the
                                // company info record is missing, and individually otherwise.
                                if (item.CompanyInfoDtoInfo is null)
                                {
                                    targetDataColumnType = DataColumnType.통신타입;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.프로토콜;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                }
                                else
                                {
                                    if (item.CompanyInfoDtoInfo.IsChangedByIspCommType)
                                    {
                                        targetDataColumnType = DataColumnType.통신타입;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.CompanyInfoDtoInfo.IsChangedByProtocolType)
                                    {
                                        targetDataColumnType = DataColumnType.프로토콜;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                            if (item.IsChangedByHistoryBySuyonggaMaintenance)
                            {
                                // The two note columns, 특이사항 and 특이내용, follow the same rule: both
                                // when the history record is missing, each by its own flag
                                // otherwise.
                                if (item.HistoryBySuyonggaMaintenance is null)
                                {
                                    targetDataColumnType = DataColumnType.특이사항;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                    targetDataColumnType = DataColumnType.특이내용;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                }
                                else
                                {
                                if (item.HistoryBySuyonggaMaintenance.IsChangedByMngNoteIndexDisplayName)
                                    {
                                        targetDataColumnType = DataColumnType.특이사항;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.HistoryBySuyonggaMaintenance.IsChangedByMngNote)
                                    {
                                        targetDataColumnType = DataColumnType.특이내용;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                            if (item.IsChangedByProjectSuyonggaInfo)
                            {
                                // The AS company and worker columns are marked together when the
                                // project-suyongga record is missing, and by their own flags
                                // otherwise.
                                if (item.ProjectSuyonggaInfo is null)
                                {
                                    targetDataColumnType = DataColumnType.단말기업체_AS;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }

                                    targetDataColumnType = DataColumnType.단말기작업자;
                                    if (ListRowTypeList.Contains(targetDataColumnType))
                                    {
                                        tmpDataList.Add(targetDataColumnType);
                                    }
                                }
                                else
                                {
                                    if (item.ProjectSuyonggaInfo.IsChangedByAsCompanyName)
                                    {
                                        targetDataColumnType = DataColumnType.단말기업체_AS;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                    if (item.ProjectSuyonggaInfo.IsChangedByRmUnitUserInfo)
                                    {
                                        targetDataColumnType = DataColumnType.단말기작업자;
                                        if (ListRowTypeList.Contains(targetDataColumnType))
                                        {
                                            tmpDataList.Add(targetDataColumnType);
                                        }
                                    }
                                }
                            }
                        }


                    });

                    // Distinct collapses repeats, so if two history entries both changed 수용가명, the
                    // column appears once. Assigning the result also updates
                    // ListRowTypeVisibleListCount through the property setter.
                    var tmpDataList2 = tmpDataList.Distinct().ToList();
                    ListRowTypeVisibleList = tmpDataList2;

                    // Items is non-empty inside this branch, so Last() has an element. The newest
                    // loaded entry becomes the selection in both the view model and its collection
                    // view.
                    var lastSelectableSuyonggaInfo = SuyonggaTotalInfoListVM.Items.Last();
                    SuyonggaTotalInfoListVM.SelectedItem = lastSelectableSuyonggaInfo;
                    // Moving the collection view to the last item keeps the grid's current row in
                    // line with SelectedItem. The command executed next then loads that entry's
                    // maintenance detail, just as if the user had picked it.
                    SuyonggaTotalInfoListVM.ItemCollectionView.MoveCurrentToLast();

                    //전체 조회 후 마지막 결과 상세내역을 갱신하도록 선택내역 지정
                    UpdateMaintenanceManagementDetailViewCommand?.Execute(lastSelectableSuyonggaInfo.Payload);
                }

                // PaginationInfo is rewritten after every load, even an empty one, with the count
                // captured at the start of this handler.
                SuyonggaTotalInfoListVM.PaginationInfo = $"신규 데이터 로드: {newLoadedItemsCount}항목 / {(SuyonggaTotalInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }
        }

        // 리스트의 모든 멤버가 변경되면 발생함
        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Logs only, and only when the collection view exists; it changes no state.
            var lcv = SuyonggaTotalInfoListVM.ItemCollectionView;
            if (lcv is object)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {lcv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            }
        }

        // DataGrid 콘트롤 SelectedItem 값을 포함하여, 선택된 항목의 컬렉션이 변경되면 발생함
        private void ItemSelectionChanged(object? sender, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
            // Only the first item of the event's collection is used. An empty selection leaves
            // SelectedSuyonggaInfo and PaginationInfo as they were.
            var lastSelectable = e.Items.FirstOrDefault();
            if (lastSelectable is not null)
            {
                // The status line shows the selected entry's title and meter-reader id, separated
                // by a slash. SuyonggaInfo is used without a null check here.
                SuyonggaTotalInfoListVM.PaginationInfo = $"{lastSelectable.Payload.SuyonggaInfo.SuyonggaTitle}/{lastSelectable.Payload.SuyonggaInfo.MeterManId}";
                SelectedSuyonggaInfo = lastSelectable.Payload;
            }
        }

        // DataGrid 콘트롤 IsChecked==true 항목들의 컬렉션이 변경되면 발생함
        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");
            // The status line becomes the titles of all checked rows, joined with commas, so
            // checking two rows lists both titles.
            SuyonggaTotalInfoListVM.PaginationInfo =
                SuyonggaTotalInfoListVM.CheckedItems.
                Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle)
                .AggregatedPrint(false, ",", 1, "항목");
        }

        //아이템 선택 가능한 DataGrid에서 선택된 셀의 컬렉션이 변경되면 발생함
        private void SelectedCellCollectionChanged(object? sender, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        // 더블클릭 이벤트 발생 시 CellDoubleClick 발생
        private async void CellDoubleClick(object? sender, ItemsControlViewModel<MaintenanceManagementChangeHistoryQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
        }

        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
        }

        // 수용가 검색 결과를 받을 때 호출되는 이벤트 핸들러
        private void RunCompletedBySuyonggaSearch(object? sender, RunResultEventArgs e)
        {
            // Handles the end of a suyongga search. A failed search clears the target, which
            // through the setter shows the empty-target toast and empties the side panel and the
            // query target. The reason is then logged, or an empty string if there is none.
            LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            var result = e.RunResult;
            if (!result.IsSuccess)
            {
                TargetSuyonggaInfo = null;

                LogUtil.AddLog(result.Reason ?? "", LogType.ERROR);
            }
        }

        private async void DataItemSelected(object? sender, DataItemSelectedEventArgs e)
        {
            // The setter copies the picked record into the side panel and into QueryParameterVM,
            // so the QueryAsync call below sees the new target without further assignments.
            TargetSuyonggaInfo = SuyonggaSearchVM.SelectedSuyongga;

            // Clearing the detail right away stops the previous target's maintenance record from
            // staying on screen; ItemsLoaded fills it again for the new target's last history
            // entry.
            MaintenanceBoardDetailInfo = null;

            // After a 200 ms pause the handler checks the target again, so the decision to query
            // or to warn uses whatever TargetSuyonggaInfo holds at that point rather than the
            // value read at the start.
            await Task.Delay(200);
            if (TargetSuyonggaInfo is object)
            {
                await QueryAsync(QueryParameterVM);
            }
            else
            {
                // With no target after the pause, no query is started and only a toast is shown,
                // started without awaiting.
                Overlay.ToastAsync("선택 수용가 정보가 없습니다!", NotiLevel.NORMAL);
            }
        }
        #endregion Events
    }
}
