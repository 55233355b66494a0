/*
 * Runs a two-pane WPF screen for remote-terminal AS-company targets. The upper list holds
 * project/company records. The lower maintenance list is requeried for whichever upper row is
 * selected. The constructor builds a query-parameter VM and an ItemsControlViewModel for each
 * pane, points their paging delegates at MainVM data queries and attaches handlers through
 * WeakEventManager; Dispose removes those same handlers. Selection flows from the upper list's
 * ItemSelectionChanged into SelectedProjectCompanyInfo, which copies itself into both query VMs
 * before QueryByMaintenanceAsync runs, while LogStr is shared error text that the query methods
 * append to, show and then clear.
 */
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using FenteTro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;



namespace NorveVio {
    /// <summary>
    /// Dialog view model that owns both list panes, their query parameters and selections. It reads
    /// the shared ViewModelMain singleton and its user info at construction. It must be disposed to
    /// drop its weak-event subscriptions and its reload message registration.
    /// </summary>
    public class ASCompanyManagementByRemoteUnitViewModel : DorleZo.DialogViewModel {
        #region IViewModelMain - Manager(@[Service] & @[Model]), Global Property


        #region ------- Properties -------


        /// <summary>
        /// Backing field for MainVM; the init accessor lets only object initialisers and
        /// constructors set it, and here the constructor assigns ViewModelMain.Instance.
        /// </summary>
        private ViewModelMain mainVM;


        /// <summary>
        /// Service및 VM Constructor에서 정의한 전역변수/객체에 대한 Property
        /// </summary>
        public ViewModelMain MainVM {
            get {return mainVM;}
            init {mainVM = value;}
        }
        #endregion

        //
        // --------------------------------------------------
        // User Info Property 정의
        // --------------------------------------------------
        //

        #region IViewModelMain - User Info
        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        #endregion
        #endregion






        #region ASCompanyManagementByRemoteUnitViewModel - Contructor(생성자), Initialize(초기화), Load(화면 데이터 로딩)


        /// <summary>
        /// parentViewModel goes straight to the DialogViewModel base and defaults to null;
        /// everything after it relies on ViewModelMain.Instance and its AppConfig being ready.
        /// </summary>
        public ASCompanyManagementByRemoteUnitViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {

            WhoAmI = "단말기 AS업체 대상관리 VM";

            // 상위에서 가져다 쓰기 ..
            MainVM = ViewModelMain.Instance;
            // UserInfo is read through MainVM, so MainVM must be assigned first; the file hooks
            // later stamp UserID and UserSeqId from this object onto every file they send.
            UserInfo = MainVM.AppConfig.UserInfo;


            // 페이지 타이틀 설정 ...
            TitleText = "단말기 AS업체 대상관리";
            
            // 처리 상태 설정 ...
            ProgressStatusList = Enum.GetValues<ProgressStatus>();
            // Enum.GetValues lists members in order of their underlying values, so the starting
            // status is the member with the lowest value; the ProgressStatus setter runs its
            // copy-and-filter body only when SetProperty reports a real change.
            ProgressStatus = ProgressStatusList.FirstOrDefault();

            //진행상태 예정,진행중
            IEnumerable<ProjectType> listProjectType = new List<ProjectType> { ProjectType.원격단말_신규, ProjectType.원격단말_유지보수 };

            // 
            // -----------------------------------------------------------------------------
            // 단말기 AS업체 대상관리
            // -----------------------------------------------------------------------------
            //

            #region 단말기 AS업체 대상관리
            QueryParameterVM = new(this) {

                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,


                ProgressStatus = ProgressStatus,
                ProgressStatusList = ProgressStatusList,

                ProjectTypeList = listProjectType,
            };

            //
            // ASCompanyManagementProjectList
            //
            if (ProjectCompanyInfoListVM == null) {
                // Upper pane: each row shows ProjectName as its display name and
                // ProjectCompanyMapId as its category, and page requests are served by
                // MainVM.DataQueryASCompanyManagementProjectList through PageQueryDelegate; the
                // title strip is hidden.
                ProjectCompanyInfoListVM = new(this) {

                    IsTitleVisible = false,


                    GetItemDisplayNameDelegate = (ASCompanyProjectCompanyInfoDtoViewModel item) => {

                        return item.ProjectCompanyInfo.ProjectName;
                    },


                    GetItemCategoryDelegate = (ASCompanyProjectCompanyInfoDtoViewModel item) => {

                        // The category is the map id as text, e.g. id 42 gives "42"; a null id
                        // interpolates to an empty string rather than throwing.
                        return $"{item.ProjectCompanyInfo.ProjectCompanyMapId}";
                    },


                    PageQueryDelegate = MainVM.DataQueryASCompanyManagementProjectList,
                };

                // 페이지 Parameter가 변경된 경우 안 변경된 Parameter를 가져오게 ...
                ProjectCompanyInfoListVM.Filter = (obj) => {
                    // The upper filter tests the keyword against each row's ProgressStatus name,
                    // not its project name. A null row or a blank keyword always passes. Because
                    // the ProgressStatus setter and LoadAsync both write the status name into
                    // SearchKeyword, choosing a status narrows this list to rows whose status name
                    // contains it; being a substring test, a status whose name contains another
                    // status's name matches both.
                    if (obj != null) {
                        var keyword = ProjectCompanyInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword)) {
                            return true;
                        }
                        // Both keyword and status name are lower-cased with the current culture,
                        // which makes the comparison case-insensitive.
                        keyword = keyword.ToLower();

                        return obj.ProjectCompanyInfo.ProgressStatus.ToString().ToLower().Contains(keyword);
                    }
                    return true;
                };

                // 화면이 나오면 준비 완료되었으니 데이터 요청...
                ProjectCompanyInfoListVM.InitiaizeVM();
                // LoadAsync is started without awaiting, so the constructor continues while the
                // first load may still be running, and the handlers below are attached after it
                // has begun.
                ProjectCompanyInfoListVM.LoadAsync();

                // WeakEventManager holds this VM only weakly, so the list VM's events do not keep
                // the screen alive; each AddHandler here has a matching RemoveHandler in Dispose
                // with the same manager type, nameof event name and handler.
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, RunResultEventArgs>.AddHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.RunCompleted), RunCompleted);
                // ItemsLoaded copies the paging parameter the list actually used into
                // LastPageQueryParam and writes a row count into PaginationInfo.
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, EventArgs>.AddHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.ItemsLoaded), ItemsLoaded);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                // Selection changes in the upper list are what requery the lower maintenance pane.
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                // Checked-state changes reuse the ItemSelectionChangedEventArgs type, so this line
                // shares the manager type of the previous one and differs only in the event name
                // and handler.
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                // Current-cell changes alter the selection only when the grid's SelectionUnit is
                // Cell.
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.CellDoubleClick), CellDoubleClick);
                // The bookmark handler has an empty body; it is subscribed here and unsubscribed
                // in Dispose like the rest.
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);


                // Seeds the selection from any item already selected at this point; with none,
                // null is assigned and SetProperty sees no change, so nothing is copied.
                SelectedProjectCompanyInfo = ProjectCompanyInfoListVM.SelectedItem?.Payload;
            }

            //
            // ASCompanyManagementMaintenanceList
            //
            QueryParameterByMaintenanceVM = new(this) {

                QueryCommand = QueryByMaintenanceCommand,


                ProgressStatus = ProgressStatus,
                ProgressStatusList = ProgressStatusList,
                ProjectTypeList = listProjectType,
            };
            // Lower pane, built like the upper one but paged through
            // MainVM.DataQueryASCompanyManagementMaintenanceList; its query VM was created just
            // above, so later SelectedProjectCompanyInfo assignments can copy into it.
            if (ProjectCompanyInfoListByMaintenanceVM == null) {
                ProjectCompanyInfoListByMaintenanceVM = new(this) {

                    IsTitleVisible = false,


                    GetItemDisplayNameDelegate = (ASCompanyProjectCompanyInfoDtoViewModel item) => {

                        // Display name and category are taken from the same fields as in the upper
                        // pane.
                        return item.ProjectCompanyInfo.ProjectName;
                    },


                    GetItemCategoryDelegate = (ASCompanyProjectCompanyInfoDtoViewModel item) => {

                        return $"{item.ProjectCompanyInfo.ProjectCompanyMapId}";
                    },


                    PageQueryDelegate = MainVM.DataQueryASCompanyManagementMaintenanceList,
                };

                // 페이지 Parameter가 변경된 경우 안 변경된 Parameter를 가져오게 ...
                ProjectCompanyInfoListByMaintenanceVM.Filter = (obj) => {
                    // This filter matches the lower-cased keyword against ProjectName instead of
                    // the status; a null row or blank keyword keeps the row.
                    if (obj != null) {
                        var keyword = ProjectCompanyInfoListByMaintenanceVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword)) {
                            return true;
                        }
                        keyword = keyword.ToLower();

                        return obj.ProjectCompanyInfo.ProjectName.ToLower().Contains(keyword);
                    }
                    return true;
                };

                // 화면이 나오면 준비 완료되었으니 데이터 요청...
                ProjectCompanyInfoListByMaintenanceVM.InitiaizeVM();
                // The lower list's first load also starts without being awaited.
                ProjectCompanyInfoListByMaintenanceVM.LoadAsync();

                // These subscriptions use the ByMaintenance handlers; swapping them with the upper
                // pane's would make events in one list act on the other list's properties.
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, RunResultEventArgs>.AddHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.RunCompleted), RunCompletedByMaintenance);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, EventArgs>.AddHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.ItemsLoaded), ItemsLoadedByMaintenance);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.AddHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.ItemCollectionChanged), ItemCollectionChangedByMaintenance);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.ItemSelectionChanged), ItemSelectionChangedByMaintenance);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.AddHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.ItemCheckedChanged), ItemCheckedChangedByMaintenance);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.AddHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.SelectedCellCollectionChanged), SelectedCellCollectionChangedByMaintenance);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.AddHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.CellDoubleClick), CellDoubleClickByMaintenance);
                WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.AddHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.BookMarkStatusChanged), BookMarkStatusChangedByMaintenance);

                // Seeds the lower selection, which OnASCompanyHistory later reads to choose the
                // row whose history is shown.
                SelectedProjectCompanyInfoByMaintenance = ProjectCompanyInfoListByMaintenanceVM.SelectedItem?.Payload;
            }
            #endregion
        }
        #endregion







        #region 단말기 AS업체 대상관리 - Property, Command, OnCommand, CanCommand

        #region -------- Property --------
        //
        // Property 변수 선언, 속성명은 [_Property명] ...
        //   --> 1) Property 필드변수 설정
        private ASCompanyManagementQueryParameterDtoViewModel _queryParameterVM;
        /// <summary>
        /// Upper list VM; each entry is a SelectableItemViewModel whose Payload is an
        /// ASCompanyProjectCompanyInfoDtoViewModel.
        /// </summary>
        private ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> _projectCompanyInfoListVM;
        /// <summary>
        /// Row chosen in the upper list; its setter fans the value out to both query VMs and to the
        /// display-name text.
        /// </summary>
        private ASCompanyProjectCompanyInfoDtoViewModel _selectedProjectCompanyInfo;
        /// <summary>
        /// Paging parameter for the upper list; QueryAsync creates it and ItemsLoaded replaces it
        /// with the one the list reports.
        /// </summary>
        private PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> _lastPageQueryParam;
        /// <summary>
        /// Text "project / company" for the current upper selection, rebuilt by the
        /// SelectedProjectCompanyInfo setter.
        /// </summary>
        private string _selectedSelectedProjectCompanyDisplayName;

        /// <summary>
        /// Query conditions for the lower pane; QueryByMaintenanceAsync always pages with this
        /// object.
        /// </summary>
        private ASCompanyManagementQueryParameterDtoViewModel _queryParameterByMaintenanceVM;
        /// <summary>
        /// Lower list VM, typed exactly like the upper one so the same WeakEventManager types serve
        /// both.
        /// </summary>
        private ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> _projectCompanyInfoListByMaintenanceVM;
        /// <summary>
        /// Row chosen in the lower list; the history command opens its popup for this row.
        /// </summary>
        private ASCompanyProjectCompanyInfoDtoViewModel _selectedProjectCompanyInfoByMaintenance;
        /// <summary>
        /// Paging parameter for the lower list, paired with QueryByMaintenanceAsync and
        /// ItemsLoadedByMaintenance like its upper counterpart.
        /// </summary>
        private PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> _lastPageQueryParamByMaintenance;

        /// <summary>
        /// Backs ProjectTypeList, which the register and history commands copy into the popup query
        /// parameters.
        /// </summary>
        private IEnumerable<ProjectType> _projectTypeList;
        /// <summary>
        /// Status choices; the constructor fills this with every ProgressStatus member and hands
        /// the same sequence to both query VMs.
        /// </summary>
        private IEnumerable<ProgressStatus> _progressStatusList;
        /// <summary>
        /// Current status; its setter keeps both query VMs and the upper filter keyword in step.
        /// </summary>
        private ProgressStatus _progressStatus;


        //
        // 첨부파일 관련 변수들
        //
        private bool _isAttatchedFileManagerVisible;
        /// <summary>
        /// Maintenance row whose attachments the file manager panel shows; OnFileManagement sets it
        /// together with the visibility toggle.
        /// </summary>
        private ASCompanyProjectCompanyInfoDtoViewModel _attatchedFileSelectedProjectCompanyInfoByMaintenance;


        // ----------------------------------------------------------
        //   --> 2) Property 정의, getter, setter [공통: PropertyChanged 발생 WPF 처리(SetProperty(ref 필드변수, value) '_Property명))]
        /// <summary>
        /// // 단말기 AS업체 대상관리 - 조회조건 VM
        /// </summary>
        public ASCompanyManagementQueryParameterDtoViewModel QueryParameterVM {
            get { return _queryParameterVM; }
            // SetProperty raises PropertyChanged only when a different reference is stored.
            set {SetProperty(ref _queryParameterVM, value);}
        }
        public ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> ProjectCompanyInfoListVM {
            get { return _projectCompanyInfoListVM; }
            set {SetProperty(ref _projectCompanyInfoListVM, value);}
        }
        public ASCompanyProjectCompanyInfoDtoViewModel SelectedProjectCompanyInfo {
            get { return _selectedProjectCompanyInfo; }
            set {
                // SetProperty returns true only on an actual change, so reselecting the same row
                // neither re-copies parameters nor rebuilds the display text.
                if (SetProperty(ref _selectedProjectCompanyInfo, value)) {
                    // --------------------------------------------------
                    // 조회 DTO 파라미터 복사
                    // --------------------------------------------------
                    if (QueryParameterVM != null) {
                        // The upper query VM keeps the selection so any later upper query carries
                        // it.
                        QueryParameterVM.ASCompanyProjectCompanyInfo = _selectedProjectCompanyInfo;
                    }
                    // The null checks matter during construction: the first assignment at the end
                    // of the upper-pane setup happens before QueryParameterByMaintenanceVM exists.
                    if(QueryParameterByMaintenanceVM != null) {
                        QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = _selectedProjectCompanyInfo;
                    }
                    // Builds "ProjectName / AggregatedCompanyName", e.g. project "P1" with company
                    // text "A,B" gives "P1 / A,B"; a null selection or a selection without
                    // ProjectCompanyInfo yields null.
                    SelectedSelectedProjectCompanyDisplayName = _selectedProjectCompanyInfo?.ProjectCompanyInfo == null ? null : _selectedProjectCompanyInfo.ProjectCompanyInfo.ProjectName + " / " + _selectedProjectCompanyInfo.ProjectCompanyInfo.AggregatedCompanyName;
                }
            }
        }
        public PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> LastPageQueryParam {
            get { return _lastPageQueryParam; }
            // ItemsLoaded overwrites this with the list's PageQueryDelegateParameter after each
            // load, so it can differ from the object QueryAsync built.
            set {SetProperty(ref _lastPageQueryParam, value);}
        }
        public string SelectedSelectedProjectCompanyDisplayName {
            get { return _selectedSelectedProjectCompanyDisplayName; }
            set {SetProperty(ref _selectedSelectedProjectCompanyDisplayName, value);}
        }

        // ASCompanyManagementMaintenanceList
        public ASCompanyManagementQueryParameterDtoViewModel QueryParameterByMaintenanceVM {
            get { return _queryParameterByMaintenanceVM; }
            // Replacing this object would detach it from what the setters above copy into, since
            // they write through the property each time.
            set {SetProperty(ref _queryParameterByMaintenanceVM, value);}
        }
        public ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> ProjectCompanyInfoListByMaintenanceVM {
            get { return _projectCompanyInfoListByMaintenanceVM; }
            set {SetProperty(ref _projectCompanyInfoListByMaintenanceVM, value);}
        }
        public ASCompanyProjectCompanyInfoDtoViewModel SelectedProjectCompanyInfoByMaintenance {
            get { return _selectedProjectCompanyInfoByMaintenance; }
            // Unlike the upper selection this setter copies nothing onward; callers read it
            // directly.
            set {SetProperty(ref _selectedProjectCompanyInfoByMaintenance, value);}
        }
        public PaginationQueryItemViewModel<ASCompanyManagementQueryParameterDtoViewModel> LastPageQueryParamByMaintenance {
            get { return _lastPageQueryParamByMaintenance; }
            // ItemsLoadedByMaintenance refreshes this from the lower list after each load.
            set {SetProperty(ref _lastPageQueryParamByMaintenance, value);}
        }

        public IEnumerable<ProjectType> ProjectTypeList {
            get { return _projectTypeList; }
            set {SetProperty(ref _projectTypeList, value);}
        }
        public IEnumerable<ProgressStatus> ProgressStatusList {
            get { return _progressStatusList; }
            // Holds the sequence of statuses; consumers see whatever sequence instance is
            // assigned.
            set { SetProperty(ref _progressStatusList, value); }
        }
        public ProgressStatus ProgressStatus {
            get { return _progressStatus; }
            set {
                // Change-guarded: assigning the current status again leaves the query VMs and the
                // filter keyword untouched.
                if (SetProperty(ref _progressStatus, value)) {
                    // --------------------------------------------------
                    // 조회 DTO 파라미터 복사
                    // --------------------------------------------------
                    if (QueryParameterVM != null) {
                        // Both query VMs receive the same status so the two panes query under one
                        // condition.
                        QueryParameterVM.ProgressStatus = _progressStatus;
                    }
                    if (QueryParameterByMaintenanceVM != null) {
                        QueryParameterByMaintenanceVM.ProgressStatus = _progressStatus;
                    }
                    // Writing the status name into SearchKeyword drives the upper list's status
                    // filter; the lower list's keyword is left alone. ProjectCompanyInfoListVM
                    // must exist whenever this line is reached.
                    ProjectCompanyInfoListVM.SearchKeyword = $"{_progressStatus.ToString()}";
                }
            }
        }


        // 첨부파일 관련 Property
        public bool IsAttatchedFileManagerVisible {
            get { return _isAttatchedFileManagerVisible; }
            // Set by OnFileManagement as a toggle and forced back to false whenever the upper
            // selection changes.
            set { SetProperty(ref _isAttatchedFileManagerVisible, value); }
        }
        public ASCompanyProjectCompanyInfoDtoViewModel AttatchedFileSelectedProjectCompanyInfoByMaintenance {
            get { return _attatchedFileSelectedProjectCompanyInfoByMaintenance; }
            // Records which maintenance row the file manager was last opened for.
            set {SetProperty(ref _attatchedFileSelectedProjectCompanyInfoByMaintenance, value);}
        }

        #endregion

        #region -------- Command --------

        // Command 선언:

        #region 단말기 AS업체 대상관리
        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand {
            get {
                // Created on first read and reused afterwards, so every binding and both query VMs
                // share one command instance; its parameter must be the list VM to export.
                return _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));
            }
        }


        private ICommand _queryCommand;
        public ICommand QueryCommand {
            get {
                // Lazily created; the command parameter is only logged, since OnQuery always pages
                // with QueryParameterVM.
                return _queryCommand ?? (_queryCommand = new RelayCommand<object>(OnQuery, CanQuery));
            }
        }
        private ICommand _queryByMaintenanceCommand;
        public ICommand QueryByMaintenanceCommand {
            get {
                // Lower-pane query command, given to QueryParameterByMaintenanceVM in the
                // constructor.
                return _queryByMaintenanceCommand ?? (_queryByMaintenanceCommand = new RelayCommand<object>(OnQueryByMaintenance, CanQueryByMaintenance));
            }
        }



        private ICommand _registerASCompanyCommand;
        public ICommand RegisterASCompanyCommand {
            get {
                // Enabled only for a non-empty sequence of row payloads, as CanRegisterASCompany
                // decides.
                return _registerASCompanyCommand ?? (_registerASCompanyCommand = new RelayCommand<object>(OnRegisterASCompany, CanRegisterASCompany));
            }
        }

        private ICommand _aSCompanyHistoryCommand;
        public ICommand ASCompanyHistoryCommand {
            get {
                // Same enabling rule as registration, but the popup targets the lower pane's
                // selection.
                return _aSCompanyHistoryCommand ?? (_aSCompanyHistoryCommand = new RelayCommand<object>(OnASCompanyHistory, CanASCompanyHistory));
            }
        }

        #region [Maintenance 부분 파일 다운로드/삭제]
        private ICommand _fileManagementCommand;
        public ICommand FileManagementCommand {
            get {
                // Always enabled; the parameter must be a row payload for anything to happen.
                return _fileManagementCommand ?? (_fileManagementCommand = new RelayCommand<object>(OnFileManagement, CanFileManagement));
            }
        }
        #endregion



        #endregion

        #endregion


        #region -------- Command에 따른 Execute 메소드 ...: MenuType별 OnCommand, OnPasteCommand, OnInsertCommand, OnUpdateCommand, OnDeleteCommand ...등은 화면에서는 같은 역할을 하므로 초기화면에서 OnCommand쪽에서 각 Command처리용 메소드 호출 ...")


        /// <summary>
        /// 매뉴얼 보기 가능 여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CanManualView(object obj) {
            // Defers entirely to the base rule for whether the manual can be opened.
            return base.CanManualView(obj);
        }

        /// <summary>
        /// 매뉴얼 보기 메뉴 호출
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj) {
            // Base handling runs first; afterwards the overlay is asked for the MANUAL_WEB menu
            // with ManualLinkUrl as its load parameter.
            base.OnManualView(obj);
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }


        #region [단말기 AS업체 대상관리 - OnCommand]

        /// <summary>
        /// 무조건 조회 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExcelExport(object obj) {
            // Only a null parameter disables export; the type test happens in OnExcelExport, so
            // any non-null object enables the button.
            if (obj == null) {
                return false;
            }
            return true;
        }
        private async void OnExcelExport(object obj) {
            try {
                // Repeats the CanExecute rule because Execute can be invoked without consulting
                // it.
                if (!CanExcelExport(obj)) {
                    return;
                }
                // The parameter is logged before any type check, so unexpected parameters still
                // leave a trace.
                LogUtil.AddLog($"{Res.common_Excel} 내보내기: {"obj"}={obj}");

                 // Only a list VM of exactly this generic type is exported; any other parameter
                 // ends the method quietly.
                 if (obj is ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel> currentVM) {
                    // Asks for a target path with a default name; a null or empty result stops the
                    // export before any work is done.
                    string filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("단말기AS업체대상관리", false);
                    if (filepath.IsNullOrEmpty()) {
                        return;
                    }
                    // RunActionInProgressAsync는 실제 실행할 비동기함수를 Delegate로 넘겨주면 화면에 "잠시만 기다려주세요." 애니메이션 추가를 담당 함수임
                    await RunActionInProgressAsync(async (progress) => {

                         // The thread id and background flag are logged to show which thread runs
                         // the export delegate.
                         LogUtil.AddLog($"RunActionInProgressAsync: {$" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})"}", LogType.INFO);
                         progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");
                        var dics = new List<Dictionary<string, string>>();
                        // Each row payload in currentVM.Items becomes one dictionary whose columns
                        // ExcelConvertManager.FixColumnAdd fills for the MenuType.AS업체_대상관리_단말기
                        // layout, so three rows give three dictionaries in row order.
                        foreach (var row in currentVM.Items.Select(c => c.Payload)) {
                            var dic = new Dictionary<string, string>();
                            ExcelConvertManager.FixColumnAdd(MenuType.AS업체_대상관리_단말기, dic, row);
                            dics.Add(dic);
                        }
                        // The dictionaries are converted to a DataTable and written to filepath
                        // under the same sheet name; the End report only follows once this await
                        // completes.
                        await ObvoTo.UtilExcel.PagingExcelExport(filepath, "단말기AS업체대상관리", null, ObvoTo.UtilExcel.ConvertToDataTable(dics), true);
                        progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                    }, $"{Res.common_Excel}");

                }


            } catch (Exception ex) {
                // Every failure, from the dialog, the conversion or the write, is logged and
                // swallowed here; an exception escaping an async void method would otherwise be
                // rethrown on the synchronization context.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }







        #region 단말기 AS업체 대상관리

        private bool CanQuery(object obj) {
            // Always true, so the upper query command is never disabled.
            return true;
        }
        private async void OnQuery(object obj) {
            try {
                if (!CanQuery(obj)) {
                    return;
                }
                LogUtil.AddLog($"조회: {"obj"}={obj}");

                // The command parameter is only logged; the query always uses QueryParameterVM,
                // whose selection and status fields the property setters keep current.
                await QueryAsync(QueryParameterVM);

            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        private bool CanQueryByMaintenance(object obj) {
            // Always true, so the lower query command is never disabled.
            return true;
        }
        private async void OnQueryByMaintenance(object obj) {
            try {
                if (!CanQueryByMaintenance(obj)) {
                    return;
                }
                LogUtil.AddLog($"조회: {"obj"}={obj}");

                // Always pages the lower list with QueryParameterByMaintenanceVM, whatever the
                // parameter was.
                await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);

            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }






        /// <summary>
        /// AS업체 대상관리 등록 팝업
        /// 파라미터로 사업현황만 판단 - 단수도 / 단/스 프로젝트 선택 X AS업체 대상관리 등록 팝업X
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterASCompany(object obj) {
            // A null parameter, a single payload object or an empty sequence disables
            // registration; only a sequence with at least one payload enables it.
            if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> items) {
                if (!items.IsNullOrEmpty()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// AS업체 대상관리 > 우측 상단 '등록' 버튼 클릭시 'AS업체 대상관리 등록' 팝업 호출
        /// 파라미터로 사업현황만 판단 - 단수도 / 단/스 프로젝트 선택 X AS업체 대상관리 등록 팝업X
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegisterASCompany(object obj) {
            try {
                // Repeats the enabling rule so a direct Execute call with a bad parameter returns
                // early.
                if (!CanRegisterASCompany(obj)) {
                    return;
                }

                LogUtil.AddLog($"AS업체 대상관리 - 등록: {"obj"}={obj}");

                if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> listParam) {
                    if (listParam.IsNullOrEmpty()) {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // Count() above one rejects multi-selection: two checked rows give a toast
                    // asking for a single item and no popup opens.
                    if (listParam.Count() > 1) {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // The popup gets a fresh parameter object built from this VM's
                    // ProjectTypeList, ProgressStatus and SelectedProjectCompanyInfo, not from the
                    // element inside listParam, so the upper-list selection decides which record
                    // the popup works on.
                    var queryParameterVM = new ASCompanyManagementQueryParameterDtoViewModel {
                        ProjectTypeList = ProjectTypeList,
                        ProgressStatus = ProgressStatus,
                        ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfo,
                    };
                    // Awaited so that a failure while opening the popup reaches the catch block
                    // below.
                    await this.Overlay.RequestMenu(MenuType.AS업체_대상관리_단말기_등록수정, null, false, null, MenuType.NONE, queryParameterVM);

                } else {
                    // Reached only when the parameter is not a sequence of payloads.
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }

            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// AS업체 대상 관리 > 상단 '유지보수 이력'버튼 클릭시 'AS업체 유지보수 이력 팝업' 호출
        /// 파라미터로 사업현황만 판단 - 단수도 / 단/스 프로젝트 선택 X AS업체 유지보수 이력 팝업X
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanASCompanyHistory(object obj) {
            // Same rule as registration: enabled only for a non-empty sequence of row payloads.
            if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> items) {
                if (!items.IsNullOrEmpty()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// AS업체 대상 관리 > 상단 '유지보수 이력'버튼 클릭시 'AS업체 유지보수 이력 팝업' 호출
        /// 파라미터로 사업현황만 판단 - 단수도 / 단/스 프로젝트 선택 X AS업체 유지보수 이력 팝업X
        /// </summary>
        /// <param name="obj"></param>
        private async void OnASCompanyHistory(object obj) {
            try {
                if (!CanASCompanyHistory(obj)) {
                    return;
                }

                LogUtil.AddLog($"AS업체 유지관리 이력: {"obj"}={obj}");

                if (obj is IEnumerable<ASCompanyProjectCompanyInfoDtoViewModel> listParam) {
                    if (listParam.IsNullOrEmpty()) {
                        Overlay.ToastAsync(Res.common_NoSelectedItems);
                        return;
                    }
                    // With more than one item the user is told to pick one and no popup opens.
                    if (listParam.Count() > 1) {
                        Overlay.ToastAsync(Res.common_SelectSingleItemOnly);
                        return;
                    }

                    // Built from SelectedProjectCompanyInfoByMaintenance, the lower pane's
                    // selection, so the history shown follows that row rather than the list passed
                    // in.
                    var queryParameterVM = new ASCompanyManagementQueryParameterDtoViewModel {
                        ProjectTypeList = ProjectTypeList,
                        ProgressStatus = ProgressStatus,
                        ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfoByMaintenance,
                    };
                    // Awaited so errors from opening the history popup are logged by the catch.
                    await this.Overlay.RequestMenu(MenuType.AS업체_유지관리이력_단말기, null, false, null, MenuType.NONE, queryParameterVM);

                } else {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }

            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion
        #region [Maintenance 부분 파일 다운로드/삭제]

        private bool CanFileManagement(object obj) {
            // Always true; the real checks are the type and null tests inside OnFileManagement.
            return true;
        }

        /// <summary>
        /// 파일 관리(추가/삭제/다운로드)
        /// </summary>
        /// <param name="obj"></param>
        private void OnFileManagement(object obj) {
            try {
                if (!CanFileManagement(obj)) {
                    return;
                }
                LogUtil.AddLog($"파일 관리(추가/삭제/다운로드)");

                // logStr is captured by every hook lambda below, so all six hooks share and
                // overwrite one string across their calls.
                string logStr = default;

                // Only a row payload is handled; any other parameter does nothing.
                if (obj is ASCompanyProjectCompanyInfoDtoViewModel selectedItem) {
                    var projectCompanyInfo = selectedItem.ProjectCompanyInfo;
                    if (projectCompanyInfo != null) {
                        // Remembers the row, then flips visibility, so invoking the command twice
                        // on the same row hides the manager again.
                        AttatchedFileSelectedProjectCompanyInfoByMaintenance = selectedItem;
                        IsAttatchedFileManagerVisible = !IsAttatchedFileManagerVisible;

                        // Hooks are attached only when the row has a file manager VM, and they are
                        // reassigned on each invocation, replacing any set by an earlier call.
                        if (projectCompanyInfo.AttatchedFileItemsVM != null) {
                            //
                            // 파일 추가 전처리/후처리
                            //
                            projectCompanyInfo.AttatchedFileItemsVM.IsFileAddPreActionEnabled = true;
                            // Add pre-action: normalise the argument to a list, stamp each file
                            // with the row's key and user data, save them as INSERT on the server,
                            // then set IsFileAddPreActionDone and requery the lower pane on
                            // success.
                            projectCompanyInfo.AttatchedFileItemsVM.FileAddPreActionCommand = new AsyncRelayCommand<object>(async (fileObj) => {
                                logStr = "파일 추가 전처리!";
                                LogUtil.AddLog(logStr);

                                var fileList = new List<FileInfoViewModel>();
                                // Accepts a single FileInfoViewModel or a sequence of them;
                                // anything else clears the Done flag, toasts the mismatch and
                                // stops before any server call.
                                if (fileObj is FileInfoViewModel singleFile) {
                                    fileList.Add(singleFile);
                                } else if (fileObj is IEnumerable<FileInfoViewModel> files) {
                                    fileList.AddRange(files);
                                } else {
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileAddPreActionDone = false;
                                    logStr = $"obj Type Mismatch:{fileObj}";
                                    LogUtil.AddLog(logStr);
                                    Overlay.ToastAsync(logStr);
                                    return;
                                }

                                string errorLog = null;
                                // One timestamp serves the whole batch, so every file in one call
                                // carries the same DML time.
                                var dtNow = DateTime.Now;
                                if (!fileList.IsNullOrEmpty()) {
                                    foreach (var fileItem in fileList) {
                                        // Each file is tied to the row through CustomKey =
                                        // ProjectMaintenanceMapKey and stamped with the current
                                        // user's id, sequence id and the batch time.
                                        fileItem.CustomKey = projectCompanyInfo.ProjectMaintenanceMapKey;
                                        fileItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtNow, UserInfo, false);
                                    }
                                }

                                await RunActionInProgressAsync(async (progress) => {
                                    LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.INFO);
                                    progress?.Report($"{Res.common_Begin}");

                                    var setType = SetType.INSERT;
                                    // The whole batch goes to the server in one call with
                                    // SetType.INSERT, inside the progress overlay.
                                    var queryResult = await MainVM.DataQueryASCompanyManagementMaintenanceSetAttatchedFiles(fileList, setType, true, true, false);
                                    var runResult = queryResult.QueryResult;
                                    // Two levels of success: runResult says whether the call ran,
                                    // ResultData.IsSuccess whether the save worked; anything other
                                    // than true there counts as failure and uses the server
                                    // ErrorLog, or a fixed message when that is blank.
                                    if (runResult.IsSuccess) {
                                        LogUtil.AddLog($"isSuccess={queryResult.ResultData.IsSuccess} / fileItem={queryResult.ResultData.Data}", LogType.INFO);
                                        if (queryResult.ResultData.IsSuccess != true) {
                                            errorLog = string.IsNullOrWhiteSpace(queryResult.ErrorLog) ? "첨부파일 저장에 실패했습니다." : queryResult.ErrorLog;
                                        }
                                    } else {
                                        // A failed run builds errorLog from the server ErrorLog
                                        // plus result code and reason, and appends it to logStr.
                                        errorLog = BuildErrorLog(queryResult.ErrorLog, runResult);
                                        logStr = $"{logStr}\r\n{errorLog}";
                                    }
                                    progress?.Report($"{Res.common_End}");
                                }, $"{Res.common_OnQuery}");

                                // A non-blank errorLog is the only failure signal here; it is set
                                // when the server run fails or the save itself reports failure.
                                if (!string.IsNullOrWhiteSpace(errorLog)) {
                                    // Failure clears the Done flag and shows the details twice: as
                                    // a toast of logStr and as an alert of errorLog.
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileAddPreActionDone = false;
                                    logStr = $"파일 추가 전처리 실패! obj={fileObj}";
                                    LogUtil.AddLog(logStr);
                                    Overlay.ToastAsync(logStr);
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    DialogManager.Alert(Overlay, errorLog);
                                } else {
                                    // Success sets the Done flag, then copies
                                    // SelectedProjectCompanyInfo into the lower query VM and
                                    // requeries, so the list reflects the saved files.
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileAddPreActionDone = true;
                                    logStr = $"파일 추가 전처리 성공! obj={fileObj}";
                                    LogUtil.AddLog(logStr);

                                    QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfo;
                                    await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);
                                }
                            });
                            // Post-action hooks only log and toast, and are disabled here.
                            projectCompanyInfo.AttatchedFileItemsVM.IsFileAddPostActionEnabled = false;
                            projectCompanyInfo.AttatchedFileItemsVM.FileAddPostActionCommand = new AsyncRelayCommand<object>(async (fileObj) => {
                                logStr = "파일 추가 후처리!";
                                LogUtil.AddLog(logStr);
                                Overlay.ToastAsync(logStr);
                            });

                            //
                            // 파일 삭제 전처리/후처리
                            //
                            projectCompanyInfo.AttatchedFileItemsVM.IsFileDeletePreActionEnabled = true;
                            // Delete pre-action mirrors the add hook step for step but sends the
                            // files with SetType.DELETE.
                            projectCompanyInfo.AttatchedFileItemsVM.FileDeletePreActionCommand = new AsyncRelayCommand<object>(async (fileObj) => {
                                logStr = "파일 삭제 전처리!";
                                LogUtil.AddLog(logStr);

                                var fileList = new List<FileInfoViewModel>();
                                // Same argument normalisation as the add hook; a mismatch clears
                                // IsFileDeletePreActionDone.
                                if (fileObj is FileInfoViewModel singleFile) {
                                    fileList.Add(singleFile);
                                } else if (fileObj is IEnumerable<FileInfoViewModel> files) {
                                    fileList.AddRange(files);
                                } else {
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileDeletePreActionDone = false;
                                    logStr = $"obj Type Mismatch:{fileObj}";
                                    LogUtil.AddLog(logStr);
                                    Overlay.ToastAsync(logStr);
                                    return;
                                }

                                string errorLog = null;
                                var dtNow = DateTime.Now;
                                if (!fileList.IsNullOrEmpty()) {
                                    foreach (var fileItem in fileList) {
                                        fileItem.CustomKey = projectCompanyInfo.ProjectMaintenanceMapKey;
                                        fileItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtNow, UserInfo, false);
                                    }
                                }

                                await RunActionInProgressAsync(async (progress) => {
                                    LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.INFO);
                                    progress?.Report($"{Res.common_Begin}");

                                    var setType = SetType.DELETE;
                                    var queryResult = await MainVM.DataQueryASCompanyManagementMaintenanceSetAttatchedFiles(fileList, setType, true, true, false);
                                    var runResult = queryResult.QueryResult;
                                    if (runResult.IsSuccess) {
                                        LogUtil.AddLog($"isSuccess={queryResult.ResultData.IsSuccess} / fileItem={queryResult.ResultData.Data}", LogType.INFO);
                                        if (queryResult.ResultData.IsSuccess != true) {
                                            // A delete reported as failed falls back to a fixed
                                            // delete-failure message when ErrorLog is blank.
                                            errorLog = string.IsNullOrWhiteSpace(queryResult.ErrorLog) ? "첨부파일 삭제에 실패했습니다." : queryResult.ErrorLog;
                                        }
                                    } else {
                                        errorLog = BuildErrorLog(queryResult.ErrorLog, runResult);
                                        logStr = $"{logStr}\r\n{errorLog}";
                                    }
                                    progress?.Report($"{Res.common_End}");
                                }, $"{Res.common_OnQuery}");

                                if (!string.IsNullOrWhiteSpace(errorLog)) {
                                    // Failure path for delete, handled exactly like the add
                                    // failure path.
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileDeletePreActionDone = false;
                                    logStr = $"파일 삭제 전처리 실패! obj={fileObj}";
                                    LogUtil.AddLog(logStr);
                                    Overlay.ToastAsync(logStr);
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    DialogManager.Alert(Overlay, errorLog);
                                } else {
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileDeletePreActionDone = true;
                                    logStr = $"파일 삭제 전처리 성공! obj={fileObj}";
                                    LogUtil.AddLog(logStr);

                                    // After a successful delete the lower list is requeried for
                                    // the upper selection.
                                    QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfo;
                                    await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);
                                }
                            });
                            // The delete post-action is disabled and, like the others, only logs
                            // and toasts.
                            projectCompanyInfo.AttatchedFileItemsVM.IsFileDeletePostActionEnabled = false;
                            projectCompanyInfo.AttatchedFileItemsVM.FileDeletePostActionCommand = new AsyncRelayCommand<object>(async (fileObj) => {
                                logStr = "파일 삭제 후처리!";
                                LogUtil.AddLog(logStr);
                                Overlay.ToastAsync(logStr);
                            });

                            //
                            // 파일 다운로드 전처리/후처리
                            //
                            projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionEnabled = true;
                            // Download pre-action: fetch file content by key only when the
                            // requested files have no data yet, then swap the fetched entries into
                            // the manager's FileRawDataList.
                            projectCompanyInfo.AttatchedFileItemsVM.FileDownloadPreActionCommand = new AsyncRelayCommand<object>(async (fileObj) => {
                                logStr = "파일 다운로드 전처리!";
                                LogUtil.AddLog(logStr);

                                var fileList = new List<FileInfoViewModel>();
                                if (fileObj is FileInfoViewModel singleFile) {
                                    fileList.Add(singleFile);
                                } else if (fileObj is IEnumerable<FileInfoViewModel> files) {
                                    fileList.AddRange(files);
                                } else {
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;
                                    logStr = $"obj Type Mismatch:{fileObj}";
                                    LogUtil.AddLog(logStr);
                                    Overlay.ToastAsync(logStr);
                                    return;
                                }

                                var dtNow = DateTime.Now;
                                // An empty file list, for example an empty sequence argument, is a
                                // failure: the Done flag is cleared and nothing is fetched.
                                if (fileList.IsNullOrEmpty()) {
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;
                                    logStr = $"파일 다운로드 전처리 실패! 파일목록이 없습니다!\r\n-{fileList}";
                                    LogUtil.AddLog(logStr);
                                    Overlay.ToastAsync(logStr);
                                    return;
                                }
                                // The loop stops at the first file whose data already exists and
                                // marks the pre-action done without any query; files before it
                                // have been stamped, files after it are never looked at.
                                foreach (var fileItem in fileList) {
                                    // 이미 데이터가 있으면 다운로드 불필요
                                    if (fileItem.IsFileDataExists) {
                                        projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = true;
                                        logStr = $"파일 다운로드 전처리 성공! 이미 데이터가 있습니다!\r\n-{fileList}";
                                        LogUtil.AddLog(logStr);
                                        return;
                                    }
                                    fileItem.CustomKey = projectCompanyInfo.ProjectMaintenanceMapKey;
                                    fileItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, dtNow, UserInfo, false);
                                }

                                // Only the first file's key is queried, so a multi-file request
                                // fetches by that single key.
                                string fileKey = fileList.FirstOrDefault()?.FileKey;
                                IEnumerable<FileInfoViewModel> resultFileList = null;
                                int resultFileCount = 0;
                                int resultTotalFileCount = 0;
                                string errorLog = null;

                                await RunActionInProgressAsync(async (progress) => {
                                    LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.INFO);
                                    progress?.Report($"{Res.common_Begin}");

                                    // Asks the server for attachments matching fileKey using
                                    // FileSearchType.FILE_KEY, inside the progress overlay.
                                    var queryResult = await MainVM.DataQueryASCompanyManagementMaintenanceGetAttatchedFiles(FileSearchType.FILE_KEY, fileKey, 0, SetType.INSERT, true, true, false);
                                    var runResult = queryResult.QueryResult;
                                    if (runResult.IsSuccess) {
                                        // ToList fixes the result once so the count and the loop
                                        // see the same items; a missing ResultData or Items gives
                                        // zero files.
                                        resultFileList = queryResult.ResultData?.Items?.ToList();
                                        resultFileCount = resultFileList?.Count() ?? 0;
                                        resultTotalFileCount = queryResult.ResultData?.TotalItemsCount ?? 0;
                                        LogUtil.AddLog($"resultTotalFileCount={resultTotalFileCount} / resultFileCount={resultFileCount}", LogType.INFO);

                                        if (!resultFileList.IsNullOrEmpty()) {
                                            foreach (var item in resultFileList) {
                                                // Each fetched file replaces the FileRawDataList
                                                // entry with the same FileKey at that same index; a
                                                // fetched file with no matching key only produces a
                                                // toast.
                                                var rawItem = projectCompanyInfo.AttatchedFileItemsVM.FileRawDataList.Where(i => i.FileKey == item.FileKey).FirstOrDefault();
                                                int rawIndex = projectCompanyInfo.AttatchedFileItemsVM.FileRawDataList.IndexOf(rawItem);
                                                if (rawItem != null) {
                                                    // rawIndex can be negative only if IndexOf fails to
                                                    // find the item just returned by Where, in which
                                                    // case nothing is replaced.
                                                    if (rawIndex < 0) {
                                                        logStr = $"다운로드한 파일이 원본 목록에 없습니다!\r\n- {rawIndex} / {rawItem}";
                                                        LogUtil.AddLog(logStr);
                                                        Overlay.ToastAsync(logStr);
                                                    } else {
                                                        projectCompanyInfo.AttatchedFileItemsVM.FileRawDataList[rawIndex] = item;
                                                    }
                                                } else {
                                                    logStr = $"다운로드한 파일이 원본 목록에 없습니다!\r\n- {rawItem}";
                                                    LogUtil.AddLog(logStr);
                                                    Overlay.ToastAsync(logStr);
                                                }
                                            }
                                        }
                                    } else {
                                        // A failed fetch run is turned into errorLog through
                                        // BuildErrorLog and added to logStr.
                                        errorLog = BuildErrorLog(queryResult.ErrorLog, runResult);
                                        logStr = $"{logStr}\r\n{errorLog}";
                                    }
                                    progress?.Report($"{Res.common_End}");
                                }, $"{Res.common_OnQuery}");

                                // A non-blank errorLog clears the Done flag and alerts the user
                                // with the details.
                                if (!string.IsNullOrWhiteSpace(errorLog)) {
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = false;
                                    logStr = $"파일 다운로드 전처리 실패! obj={fileObj}";
                                    LogUtil.AddLog(logStr);
                                    Overlay.ToastAsync(logStr);
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    DialogManager.Alert(Overlay, errorLog);
                                } else {
                                    projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPreActionDone = true;
                                    logStr = $"파일 다운로드 전처리 성공! obj={fileObj}";
                                    LogUtil.AddLog(logStr);
                                    // A successful run that returned no files still counts as done
                                    // but toasts that the list is empty.
                                    if (resultFileCount == 0) {
                                        Overlay.ToastAsync("파일 목록이 없습니다!");
                                    }
                                }
                            });
                            // The download post-action is disabled and only logs and toasts.
                            projectCompanyInfo.AttatchedFileItemsVM.IsFileDownloadPostActionEnabled = false;
                            projectCompanyInfo.AttatchedFileItemsVM.FileDownloadPostActionCommand = new AsyncRelayCommand<object>(async (fileObj) => {
                                logStr = "파일 다운로드 후처리!";
                                LogUtil.AddLog(logStr);
                                Overlay.ToastAsync(logStr);
                            });
                        }
                        // Returns after wiring, so the message below appears only for a row whose
                        // ProjectCompanyInfo is null.
                        return;
                    }

                    // This sets the shared LogStr, not the local logStr, and toasts it through the
                    // parent view model when that parent is an IOverlay.
                    LogStr = "유지관리 정보가 없습니다!";
                    (ParentViewModel as IOverlay)?.ToastAsync(LogStr);
                }

            } catch (Exception ex) {
                // Errors raised while wiring the hooks are logged and swallowed; the hooks
                // themselves run later and are outside this try.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }

        /// <summary>
        /// 서버 처리 실패시 에러 로그 구성
        /// </summary>
        /// <param name="errorLog"></param>
        /// <param name="runResult"></param>
        /// <returns></returns>
        private static string BuildErrorLog(string errorLog, RunResult runResult) {
            // detail always begins with errorLog. For errorLog "E" the result is
            // "E\r\n---------------\r\nE\r\n- code(...)\r\n- reason", so a non-blank errorLog
            // appears twice. A blank errorLog returns detail alone, which then starts with an
            // empty line.
            var detail = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
            if (string.IsNullOrWhiteSpace(errorLog)) {
                return detail;
            }
            return $"{errorLog}\r\n---------------\r\n{detail}";
        }








        #endregion
        #endregion

        


        #endregion



        #endregion


        #region 단말기 AS업체 대상관리 - Initialize(초기화), Load(화면 데이터 로딩), ReLoad(Data 핸들링, 데이터 재로딩)

        /// <summary>
        /// 초기화 ...
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = null) {
            // 기본처리 - 로그 기록 등
            base.InitiaizeVM(caller);
        }



        /// <summary>
        /// Menu화면 Selected, Double Click에 의해 열리는 경우, LoadParam으로 조회조건이 넘어옴
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = null) {
            // 기본처리 - 로그 기록 등
            await base.LoadAsync(loadParam, caller);
            // IsDirty is reset right after the base load and before any incoming conditions are
            // applied.
            IsDirty = false;


            // 메뉴 선택시 파리미터가 넘어온다....
            {
                // A menu opened with search conditions copies them into both query VMs. Assigning
                // ProgressStatus first also runs its setter, which copies the status and sets the
                // upper filter keyword; the explicit copies after it write the same status again
                // alongside type list, status list and selected record.
                if (loadParam is ASCompanyManagementQueryParameterDtoViewModel searchParamVM) {
                    ProgressStatus = searchParamVM.ProgressStatus;

                    QueryParameterVM.ProjectTypeList = searchParamVM.ProjectTypeList;

                    QueryParameterVM.ProgressStatus = searchParamVM.ProgressStatus;
                    QueryParameterVM.ProgressStatusList = searchParamVM.ProgressStatusList;
                    QueryParameterVM.ASCompanyProjectCompanyInfo = searchParamVM.ASCompanyProjectCompanyInfo;

                    QueryParameterByMaintenanceVM.ProjectTypeList = searchParamVM.ProjectTypeList;

                    QueryParameterByMaintenanceVM.ProgressStatus = searchParamVM.ProgressStatus;
                    QueryParameterByMaintenanceVM.ProgressStatusList = searchParamVM.ProgressStatusList;
                    QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = searchParamVM.ASCompanyProjectCompanyInfo;
                }
            }
            // Runs on every load, with or without a loadParam, using whatever QueryParameterVM
            // holds at this point.
            await QueryAsync(QueryParameterVM);


            // 선택 - 처음 보이게 ...
            if (loadParam is ASCompanyManagementQueryParameterDtoViewModel suyonggaSearchRequestConditionDtoViewModel) {

                // targetId is the requested record's map id. A row matches when both ids are null
                // or both equal, e.g. target 7 picks the first row with id 7. No match leaves the
                // selection unchanged.
                var targetId = suyonggaSearchRequestConditionDtoViewModel.ASCompanyProjectCompanyInfo.ProjectCompanyInfo?.ProjectCompanyMapId;

                var chkItemSearch = ProjectCompanyInfoListVM.Items.Where(i => {
                    int? itemId = i.Payload.ProjectCompanyInfo?.ProjectCompanyMapId;
                    return (itemId == null && targetId == null) || (itemId == targetId);
                }).FirstOrDefault();
                if (chkItemSearch != null) {
                    // Making the matching row the list's SelectedItem gives the screen its initial
                    // selection.
                    ProjectCompanyInfoListVM.SelectedItem = chkItemSearch;
                }
            }
            // Re-applies the status keyword after the reload so the upper list shows only rows of
            // the current status.
            ProjectCompanyInfoListVM.SearchKeyword = $"{ProgressStatus.ToString()}";


            // QueryAsync clears LogStr in its finally block, so only text set after it returned is
            // alerted here.
            if (!string.IsNullOrWhiteSpace(LogStr)) {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }


        /// <summary>
        /// 화면이 떠 있는 상태라서 DB가 변경된 경우(동적 메뉴, 알람 표시 등)에 대한 재 로드 => 이 함수에서 Load(화면 새로 띄우는 경우)는 동작하지 않음
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = null) {
            // Forwards the LoadParam property rather than the loadParam argument, so the null
            // passed by the reload message is not what reaches the base.
            await base.ReLoadAsync(LoadParam, caller);
        }
        #endregion

        #region 단말기 AS업체 대상관리 - ViewModel 메세지 등록(WeakReferenceMessenger.Default.Register<A변수 필드>)

        /// <summary>
        /// ViewModel 메세지 등록, 화면활성기능사용 ..., 상세 화면의 경우 상세 정보 남아있으니 화면 재활성만...
        /// 또는 조회조건 남아있게 조회 ...
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = null) {
            // Base registration runs before this screen adds its own message handler.
            base.InitMessaging(caller);

            // 외부에서 사용할 때 반드시 InitMessaging함수 수정해야 다른프로젝트(SVC/Android..등) 컴파일되도록 ..
            MessagingService = MessagingManager.Instance;

            // Reload messages carry a list of MenuType targets; only those whose TargetList
            // includes MenuType.AS업체_대상관리_단말기 trigger ReLoadAsync. Dispose unregisters all such
            // messages for this recipient.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) => {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null && message.TargetList.Contains(MenuType.AS업체_대상관리_단말기)) {
                    await ReLoadAsync(null);
                }
            });
        }
        #endregion


        #region ------- OnDestroyed ------- 

        // ############################################
        // Dispose
        // ############################################
        public override void Destroyed() {
            // 이 ViewModel에 있는 Dispose 함수에서 먼저 한 후 호출 할 것 ...
            this.Dispose();

            // Dispose runs first so handlers and messages are released before the base tears the
            // view model down.
            base.Destroyed();
        }

        /// <summary>
        /// 이벤트 핸들러 만나면 반드시, 
        /// 1) disposing = true ...에 이벤트 핸들러 등록 해지 
        /// 2) Clear는 OnCloseRequested에 하기로 ... 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // disposedValue stops repeated cleanup; handlers are removed only on the disposing
            // path, while base.Dispose is called in every case.
            if (!disposedValue) {
                // 관리되는 개체를 처리합니다(관리되는 개체는 refactoring 등에 이용하기위해, 행 삭제 금지).
                if (disposing) {

                    // Each RemoveHandler mirrors a constructor AddHandler with the same manager
                    // type, event name and handler; if they differ the weak subscription stays in
                    // place.
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.RunCompleted), RunCompleted);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, EventArgs>.RemoveHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.ItemsLoaded), ItemsLoaded);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.ItemCollectionChanged), ItemCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.ItemSelectionChanged), ItemSelectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.ItemCheckedChanged), ItemCheckedChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.SelectedCellCollectionChanged), SelectedCellCollectionChanged);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.CellDoubleClick), CellDoubleClick);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListVM, nameof(ProjectCompanyInfoListVM.BookMarkStatusChanged), BookMarkStatusChanged);


                    // The lower pane's handlers are removed just like the upper pane's, again
                    // paired one-for-one with the constructor.
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, RunResultEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.RunCompleted), RunCompletedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, EventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.ItemsLoaded), ItemsLoadedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, NotifyCollectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.ItemCollectionChanged), ItemCollectionChangedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.ItemSelectionChanged), ItemSelectionChangedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.ItemCheckedChanged), ItemCheckedChangedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.SelectedCellCollectionChanged), SelectedCellCollectionChangedByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.CellDoubleClick), CellDoubleClickByMaintenance);
                    WeakEventManager<ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>, BookMarkStatusChangedEventArgs>.RemoveHandler(ProjectCompanyInfoListByMaintenanceVM, nameof(ProjectCompanyInfoListByMaintenanceVM.BookMarkStatusChanged), BookMarkStatusChangedByMaintenance);

                    // Drops the reload registration from InitMessaging so messages no longer reach
                    // a disposed view model.
                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        // ############################################
        // OnCloseRequested
        // ############################################

        /// <summary>
        /// 종료 요청 ...
        /// </summary>
        protected override void OnCloseRequested() {

            // 기본
            base.OnCloseRequested();
        }
        #endregion

        #region ASCompanyManagementByRemoteUnitViewModel 관련 Utility용 Method
        // ----------------------------------------------------
        // 화면별 ViewModel관련(조회, 편집, 삭제) 작업 Method
        // ----------------------------------------------------




        #region 단말기 AS업체 대상관리
        /// <summary>
        /// 단말기 AS업체 대상관리 영역
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam) {

            // Only the parameter's type is checked; the pagination item below is built from
            // QueryParameterVM, not from the cast variable.
            try {
                // 엔터를 처리하려면 파라미터타입에 맞게 Cast해서 받는 것이 가장 빠름...
                if (loadParam is ASCompanyManagementQueryParameterDtoViewModel queryParameterDtoVM) {
                    // RunActionInProgressAsync는 실제 실행할 비동기함수를 Delegate로 넘겨주면 화면에 "잠시만 기다려주세요." 애니메이션 추가를 담당 함수임
                    await RunActionInProgressAsync(async (progress) => {
                        LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");

                        // A new pagination item is built from QueryParameterVM on every call with
                        // PageMoveType.InitPage, so each query begins at the initial page; AsAsync
                        // is false for this request.
                        LastPageQueryParam = new(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM) {
                            AsAsync = false,
                        };
 
                        // 이 함수는 UI Thread에서 실행 시키주는 지속성 Command ...
                        await Task.Run(() => {
                            // Execute is wrapped in Task.Run and awaited, so the End report
                            // follows Execute's return.
                            ProjectCompanyInfoListVM.PageQueryCommand.Execute(LastPageQueryParam);
                        });
                        progress?.Report($"{Res.common_End}");
                    }, $"{Res.common_OnQuery}");


                } else {
                    // A parameter of another type is recorded in LogStr, joined to any earlier
                    // text by a dashed separator; existing "A" becomes
                    // "A\r\n---------------\r\nloadParam type mismatch: X".
                    var errLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr)) {
                        LogStr = $"{errLog}";
                    } else {
                        LogStr = $"{LogStr}\r\n---------------\r\n{errLog}";
                    }
                }

                // Any accumulated error text is logged and alerted once, with IsBusy cleared
                // before the alert.
                if (!string.IsNullOrWhiteSpace(LogStr)) {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
                return;
            } catch (Exception ex) {
                // Exceptions are logged and swallowed, so callers such as LoadAsync and the file
                // hooks continue after a failed query.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            } finally {
                // finally clears LogStr and IsBusy on every path, so error text never carries over
                // into the next query.
                LogStr = "";
                IsBusy = false;
            }
        }
        #endregion


        /// <summary>
        /// Same flow as QueryAsync for the lower list, always paging with
        /// QueryParameterByMaintenanceVM; upper selection changes and the add and delete hooks call
        /// it to refresh.
        /// </summary>
        public async Task QueryByMaintenanceAsync(object loadParam) {

            try {
                // 엔터를 처리하려면 파라미터타입에 맞게 Cast해서 받는 것이 가장 빠름...
                if (loadParam is ASCompanyManagementQueryParameterDtoViewModel queryParameterDtoVM) {
                    // RunActionInProgressAsync는 실제 실행할 비동기함수를 Delegate로 넘겨주면 화면에 "잠시만 기다려주세요." 애니메이션 추가를 담당 함수임
                    await RunActionInProgressAsync(async (progress) => {
                        LogUtil.AddLog($" (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.INFO);
                        progress?.Report($"{Res.common_Begin}");

                        LastPageQueryParamByMaintenance = new(PageMoveType.InitPage, 0, 1, 100, QueryParameterByMaintenanceVM) {
                            AsAsync = false,
                        };

                        // 이 함수는 UI Thread에서 실행 시키주는 지속성 Command ...
                        await Task.Run(() => {
                            ProjectCompanyInfoListByMaintenanceVM.PageQueryCommand.Execute(LastPageQueryParamByMaintenance);
                        });
                        progress?.Report($"{Res.common_End}");
                    }, $"{Res.common_OnQuery}");
                } else {
                    var errLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr)) {
                        LogStr = $"{errLog}";
                    } else {
                        LogStr = $"{LogStr}\r\n---------------\r\n{errLog}";
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr)) {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
                return;
            } catch (Exception ex) {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            } finally {
                LogStr = "";
                IsBusy = false;
            }

        }




        #region 단말기 AS업체 대상관리 - RunCompleted 이벤트
        /// <summary>
        /// Only failures act: the Reason is captured into a local and the alert is handed to
        /// BeginInvoke rather than shown on the thread that raised the event.
        /// </summary>
        private void RunCompleted(object sender, RunResultEventArgs e) {
            LogUtil.AddLog($"RunCompleted / " +
                $" ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            var result = e.RunResult;
            if (!result.IsSuccess) {
                string errLog = null;

                errLog = result.Reason;
                BeginInvoke(() => {
                    DialogManager.Alert(Overlay, errLog);
                });
            }

        }

        /// <summary>
        /// The logged SelectionMode is read before the null check below, so this handler assumes
        /// the list VM is present.
        /// </summary>
        private void ItemsLoaded(object sender, EventArgs e) {
            LogUtil.AddLog($"ItemsLoaded / {ProjectCompanyInfoListVM.SelectionMode} / " +
                $" ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            if (ProjectCompanyInfoListVM != null) {
                int cntItem = ProjectCompanyInfoListVM.Items.Count();

                // Keeps LastPageQueryParam in step with the parameter the list used; a null value
                // leaves the last one in place.
                if (ProjectCompanyInfoListVM.PageQueryDelegateParameter != null) {
                    LastPageQueryParam = ProjectCompanyInfoListVM.PageQueryDelegateParameter;
                }

                // Writes the loaded count into PaginationInfo, e.g. 12 rows give "신규 데이터 로드: 12항목
                // / " plus "AttachedData" when the list carries attached data.
                ProjectCompanyInfoListVM.PaginationInfo = $"신규 데이터 로드: {cntItem}항목 / {(ProjectCompanyInfoListVM.AttachedData != null ? "AttachedData" : null)} ";
            }

        }

        #endregion

        #region 단말기 AS업체 대상관리 - 목록 컨트롤(DataGrid) 이벤트 핸들러: ItemCollectionChanged, ItemSelectionChanged, ItemCheckedChanged, SelectedCellCollectionChanged, CellDoubleClick, BookMarkStatusChanged

        /// <summary>
        /// DataGrid Item 컬렉션 변경시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Only logs the view's row count and the change's action and item counts.
            ListCollectionView clView = ProjectCompanyInfoListVM.ItemCollectionView;
            if (clView is ListCollectionView) {
                LogUtil.AddLog($"ItemCollectionChanged / " +
                    $"Total Count: {clView.Count} / " +
                    $"Action: {e.Action} / " +
                    $"OldItems: {e.OldItems?.Count} / " +
                    $"NewItems: {e.NewItems?.Count} / " +
                    $"ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                    $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);
            }
        }


        /// <summary>
        /// ListView Checked Item Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ItemSelectionChanged(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e) {
            // Only the first item in the event is used; an empty event or an item of another type
            // changes nothing.
            LogUtil.AddLog($"ItemSelectionChanged / {ProjectCompanyInfoListVM.SelectionMode} / " +
              $"{e.Items.Count()} / " +
              $"ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
              $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            var item = e.Items.FirstOrDefault();
            if (item is SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel> clItem) {
                // PaginationInfo shows "ProjectName/ProjectCompanyMapId" for the chosen row.
                ProjectCompanyInfoListVM.PaginationInfo = $"{clItem.Payload.ProjectCompanyInfo.ProjectName}/{clItem.Payload.ProjectCompanyInfo.ProjectCompanyMapId}";
                // The setter copies the row into both query VMs; the explicit copy on the next
                // line repeats that for the lower query just before it runs.
                SelectedProjectCompanyInfo = clItem.Payload;
                QueryParameterByMaintenanceVM.ASCompanyProjectCompanyInfo = SelectedProjectCompanyInfo;
                // Requeries the lower pane for the new upper row, then hides the file manager,
                // since the attachments it shows belong to the previous selection.
                await QueryByMaintenanceAsync(QueryParameterByMaintenanceVM);

                IsAttatchedFileManagerVisible = false;
            }
        }


        /// <summary>
        /// ListView Checked Item Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckedChanged(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e) {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / " +
                $"ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} " +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            // PaginationInfo lists the project names of all checked rows joined by
            // AggregatedPrint.
            ProjectCompanyInfoListVM.PaginationInfo = ProjectCompanyInfoListVM.CheckedItems.Select(i => i.Payload.ProjectCompanyInfo.ProjectName).AggregatedPrint(false, ",", 1, "항목");
        }


        /// <summary>
        /// Current Cell이 바뀌었을 때
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedCellCollectionChanged(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs e) {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {ProjectCompanyInfoListVM.SelectionMode} / {ProjectCompanyInfoListVM.SelectionUnit} / " +
                $"{e.Cells.Count()} / " +
                $"ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            // Defaults used when the grid has no valid current cell.
            int displayIndex = -1;
            bool isFrozen = false;
            string displayName = null;
            SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel> itemVM = null;
            DataGridCellInfo cell = ProjectCompanyInfoListVM.CurrentCell;
            if (cell.IsValid) {
                var col = cell.Column;
                itemVM = cell.Item as SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>;
                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                displayName = col.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.DEBUG);
            }

            // In Cell selection mode the current cell's row becomes the upper selection, and an
            // invalid cell sets it to null; this path goes through the setter but does not requery
            // the lower list.
            if (ProjectCompanyInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell) {
                SelectedProjectCompanyInfo = itemVM?.Payload;
            }
        }

        /// <summary>
        /// DoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CellDoubleClick(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs e) {
            LogUtil.AddLog($"CellDoubleClick / {ProjectCompanyInfoListVM.SelectionMode} / {ProjectCompanyInfoListVM.SelectionUnit} / " +
                $"{e.Cells.Count()} / " +
                $"ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            // Double-click only logs the cell and row; it opens nothing and changes no state.
            var rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();
            var col = cell.Column;
            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            // The header object itself is logged, with "TemplateCol" when the column has no
            // header.
            var displayName = col.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.DEBUG);

            if (rowItem != null) {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem.ProjectCompanyInfo.ProjectName, LogType.DEBUG);
            }
        }

        /// <summary>
        /// Empty handler kept to pair with the bookmark subscription.
        /// </summary>
        private void BookMarkStatusChanged(object sender, BookMarkStatusChangedEventArgs e) {
        }
        #endregion



        #region AS업체 관리 Maintenance 관련  - RunCompleted 이벤트
        /// <summary>
        /// Same as RunCompleted for the lower list: only a failed run raises an alert, queued
        /// through BeginInvoke.
        /// </summary>
        private void RunCompletedByMaintenance(object sender, RunResultEventArgs e) {
            LogUtil.AddLog($"RunCompleted / " +
                $" ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            var result = e.RunResult;
            if (!result.IsSuccess) {
                string errLog = null;

                errLog = result.Reason;
                BeginInvoke(() => {
                    DialogManager.Alert(Overlay, errLog);
                });
            }

        }

        /// <summary>
        /// Same as ItemsLoaded for the lower list, updating LastPageQueryParamByMaintenance and the
        /// lower PaginationInfo.
        /// </summary>
        private void ItemsLoadedByMaintenance(object sender, EventArgs e) {
            LogUtil.AddLog($"ItemsLoaded / {ProjectCompanyInfoListByMaintenanceVM.SelectionMode} / " +
                $" ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            if (ProjectCompanyInfoListByMaintenanceVM != null) {
                int cntItem = ProjectCompanyInfoListByMaintenanceVM.Items.Count();

                if (ProjectCompanyInfoListByMaintenanceVM.PageQueryDelegateParameter != null) {
                    LastPageQueryParamByMaintenance = ProjectCompanyInfoListByMaintenanceVM.PageQueryDelegateParameter;
                }

                // E.g. 3 maintenance rows give "신규 데이터 로드: 3항목 / " in the lower list's
                // PaginationInfo.
                ProjectCompanyInfoListByMaintenanceVM.PaginationInfo = $"신규 데이터 로드: {cntItem}항목 / {(ProjectCompanyInfoListByMaintenanceVM.AttachedData != null ? "AttachedData" : null)} ";
            }

        }

        #endregion

        #region AS업체 관리 Maintenance 관련  - 목록 컨트롤(DataGrid) 이벤트 핸들러: ItemCollectionChanged, ItemSelectionChanged, ItemCheckedChanged, SelectedCellCollectionChanged, CellDoubleClick, BookMarkStatusChanged

        /// <summary>
        /// DataGrid Item 컬렉션 변경시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCollectionChangedByMaintenance(object sender, NotifyCollectionChangedEventArgs e) {
            // Only logs counts for the lower list's view.
            ListCollectionView clView = ProjectCompanyInfoListByMaintenanceVM.ItemCollectionView;
            if (clView is ListCollectionView) {
                LogUtil.AddLog($"ItemCollectionChanged / " +
                    $"Total Count: {clView.Count} / " +
                    $"Action: {e.Action} / " +
                    $"OldItems: {e.OldItems?.Count} / " +
                    $"NewItems: {e.NewItems?.Count} / " +
                    $"ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                    $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);
            }
        }


        /// <summary>
        /// ListView Checked Item Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemSelectionChangedByMaintenance(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e) {
            LogUtil.AddLog($"ItemSelectionChanged / {ProjectCompanyInfoListByMaintenanceVM.SelectionMode} / " +
              $"{e.Items.Count()} / " +
              $"ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
              $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);
            // Only the first item of the event counts, as in the upper pane.
            var item = e.Items.FirstOrDefault();
            if (item is SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel> clItem) {
                ProjectCompanyInfoListByMaintenanceVM.PaginationInfo = $"{clItem.Payload.ProjectCompanyInfo.ProjectName}/{clItem.Payload.ProjectCompanyInfo.ProjectCompanyMapId}";
                // Sets the lower selection only; no query runs and nothing is copied to the query
                // VMs.
                SelectedProjectCompanyInfoByMaintenance = clItem.Payload;
            }
        }


        /// <summary>
        /// ListView Checked Item Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemCheckedChangedByMaintenance(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.ItemSelectionChangedEventArgs e) {
            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / " +
                $"ManagedThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} " +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            // Lists the checked lower rows' project names in the lower PaginationInfo.
            ProjectCompanyInfoListByMaintenanceVM.PaginationInfo = ProjectCompanyInfoListByMaintenanceVM.CheckedItems.Select(i => i.Payload.ProjectCompanyInfo.ProjectName).AggregatedPrint(false, ",", 1, "항목");
        }


        /// <summary>
        /// Current Cell이 바뀌었을 때
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedCellCollectionChangedByMaintenance(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellSelectionChangedEventArgs e) {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {ProjectCompanyInfoListByMaintenanceVM.SelectionMode} / {ProjectCompanyInfoListByMaintenanceVM.SelectionUnit} / " +
                $"{e.Cells.Count()} / " +
                $"ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            // Defaults used when the lower grid has no valid current cell.
            int displayIndex = -1;
            bool isFrozen = false;
            string displayName = null;
            SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel> itemVM = null;
            DataGridCellInfo cell = ProjectCompanyInfoListByMaintenanceVM.CurrentCell;
            if (cell.IsValid) {
                var col = cell.Column;
                itemVM = cell.Item as SelectableItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel>;
                isFrozen = col.IsFrozen;
                displayIndex = col.DisplayIndex;
                displayName = col.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.DEBUG);
            }

            // In Cell selection mode the current cell's row becomes the lower selection, or null
            // for an invalid cell.
            if (ProjectCompanyInfoListByMaintenanceVM.SelectionUnit == DataGridSelectionUnit.Cell) {
                SelectedProjectCompanyInfoByMaintenance = itemVM?.Payload;
            }
        }

        /// <summary>
        /// DoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void CellDoubleClickByMaintenance(object sender, ItemsControlViewModel<ASCompanyManagementQueryParameterDtoViewModel, ASCompanyProjectCompanyInfoDtoViewModel>.CellDoubleClickEventArgs e) {
            LogUtil.AddLog($"CellDoubleClick / {ProjectCompanyInfoListByMaintenanceVM.SelectionMode} / {ProjectCompanyInfoListByMaintenanceVM.SelectionUnit} / " +
                $"{e.Cells.Count()} / " +
                $"ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId}" +
                $" / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            // Double-click on the lower list only logs the cell and row.
            var rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();
            var col = cell.Column;
            var isFrozen = col.IsFrozen;
            var displayIndex = col.DisplayIndex;
            var displayName = col.Header ?? "TemplateCol";
            LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}", LogType.DEBUG);

            if (rowItem != null) {
                // Logs the row's project name.
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.ProjectCompanyInfo.ProjectName, LogType.DEBUG);
            }
        }

        /// <summary>
        /// Empty handler kept to pair with the lower list's bookmark subscription.
        /// </summary>
        private void BookMarkStatusChangedByMaintenance(object sender, BookMarkStatusChangedEventArgs e) {
        }
        #endregion
        #endregion
    }
}
