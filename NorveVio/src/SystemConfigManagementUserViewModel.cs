/*
 * Drives the user-management settings screen: selector changes are copied into one shared
 * SystemConfigQueryParameterDtoViewModel, and user rows are paged into an ItemsControlViewModel
 * whose query delegate is MainVM.DataQueryConfigGetUserInfoList. LoadAsync resets the screen,
 * copies an incoming query parameter into QueryParameterVM and then calls QueryAsync, which asks
 * the list for page 1 of 100 rows. The commands take the grid's rows as their parameter and open
 * the register/modify/view menu, extend expiration dates, deactivate users, release password locks
 * or export rows to Excel. After a server change they mark the parent view model dirty, send a
 * DataReloadRequestMessageWithTarget for 환경설정_사용자관리, or both. This instance receives that message
 * itself in InitMessaging and answers it with ReLoadAsync.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Text = FensaTia.Localization.Res;

namespace NorveVio
{
    public partial class SystemConfigManagementUserViewModel : DialogViewModel
    {
        #region Member
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the selector lists, creates QueryParameterVM wired to this view model's query and
        /// export commands, then creates, initializes and starts the paged user list and attaches
        /// its event handlers. The selectors get their first values before QueryParameterVM exists,
        /// so their change handlers skip forwarding at that point. LoadAsync fills QueryParameterVM
        /// later.
        /// </summary>
        public SystemConfigManagementUserViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $"환경설정-사용자관리 VM";
            MainVM = ViewModelMain.Instance;
            // UserInfo is the logged-in user taken from AppConfig. Its AsDeveloperRole flag
            // decides whether 개발사 is offered as a third authority target.
            UserInfo = MainVM.AppConfig.UserInfo;
            // Only developer-role users can filter by the EndUser authority target; other users
            // see only Comp and SolmeRex.
            if (UserInfo.AsDeveloperRole)
            {
                AuthorityTargetList = new List<AuthorityTarget>() { AuthorityTarget.업체, AuthorityTarget.고객사, AuthorityTarget.개발사 };
            }
            else
            {
                AuthorityTargetList = new List<AuthorityTarget>() { AuthorityTarget.업체, AuthorityTarget.고객사 };
            }
            // FirstOrDefault picks 업체, which is first in both lists. The backing field starts as
            // Unknown, so this counts as a change and OnAuthorityTargetSelectedChanged runs. It
            // writes nothing yet because QueryParameterVM is still null.
            AuthorityTargetSelected = AuthorityTargetList.FirstOrDefault();


            // The four authority types back the type selector. Selecting the first one, 슈퍼관리자,
            // moves the property off its initial Unknown value, but again nothing reaches
            // QueryParameterVM yet.
            AuthorityTypeList = new List<AuthorityType>() { AuthorityType.슈퍼관리자, AuthorityType.관리자, AuthorityType.운영자, AuthorityType.현장작업자 };
            AuthorityTypeSelected = AuthorityTypeList.FirstOrDefault();


            // Gives the meter-man selector the two choices true and false, which
            // OnIsMeterManSelectedChanged turns into SearchInt 1 or 0.
            IsMeterManList = new List<bool>() { true, false };
            // Lists every UserSearchType except NONE. NONE is the initial value of
            // UserSearchTypeSelected and cannot be picked from the list.
            UserSearchTypeList = Enum.GetValues<UserSearchType>().Where(i => i != UserSearchType.NONE);
            // Moving from NONE to 사용자명 runs OnUserSearchTypeSelectedChanged, which sets
            // PlaceholderText. QueryParameterVM is only created on the next statement, so nothing
            // is copied into it here.
            UserSearchTypeSelected = UserSearchType.사용자명;
            // Reading QueryCommand and ExcelExportCommand creates their cached RelayCommand
            // instances. The buttons inside the parameter view and this view model therefore share
            // one command object each.
            QueryParameterVM = new SystemConfigQueryParameterDtoViewModel(this)
            {
                QueryCommand = QueryCommand,
                ExcelExportCommand = ExcelExportCommand,
            };
            QueryParameterVM.QueryFilterVM.IsQueryButtonDefault = false;

            if (SystemConfigItemByUserListVM == null)
            {
                // The list gets parentViewModel, not this, as its parent. Each row shows UserName
                // as its display name and the authority type as its category. The interpolation
                // turns a null AuthorityItemInfo into an empty category string. Paging is on, the
                // first five columns stay frozen, and page loads go through the same MainVM query
                // method that the full Excel export calls directly.
                SystemConfigItemByUserListVM = new ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, UserItemInfoExtensionDtoViewModel>(parentViewModel)
                {
                    IsTitleVisible = false,

                    GetItemDisplayNameDelegate = item => item.UserItem.UserName,
                    GetItemCategoryDelegate = item => $"{item.UserItem.AuthorityItemInfo?.AuthorityType}",

                    IsPaginationEnabled = true,
                    IsPaginationActionEnabled = true,
                    FrozenColumnCount = 5,

                    // DB 조회 실행 델리게이트 지정
                    PageQueryDelegate = MainVM.DataQueryConfigGetUserInfoList
                };
                // Filters the rows already loaded on the client side. A blank or whitespace
                // keyword lets every row through. Otherwise the keyword and UserName are both
                // lower-cased and a substring match is required, whatever UserSearchTypeSelected
                // is. Example: keyword "Ab" becomes "ab" and matches a UserName of "xAbY". Objects
                // that are not UserItemInfoExtensionDtoViewModel always pass.
                SystemConfigItemByUserListVM.Filter = obj =>
                    {
                        if (obj is UserItemInfoExtensionDtoViewModel vm)
                        {
                            string searchStr = SystemConfigItemByUserListVM.SearchKeyword;
                            if (string.IsNullOrWhiteSpace(searchStr)) return (true);

                            searchStr = searchStr.ToLower();
                            // 사용자명 검색
                            return
                                (vm.UserItem.UserName.ToLower().Contains(searchStr))
                                ;
                        }
                        return true;
                    };


                // InitiaizeVM runs before LoadAsync. The load task is discarded, so the
                // constructor does not wait for it, and the handlers below are attached after the
                // load has started.
                SystemConfigItemByUserListVM.InitiaizeVM();
                _ = SystemConfigItemByUserListVM.LoadAsync();

                //이벤트 핸들러 추가
                //조회 완료 이벤트 처리
                SystemConfigItemByUserListVM.RunCompleted += (sender, e) =>
                {
                    // Nothing happens here on success. On failure the Reason is captured in errLog
                    // before BeginInvoke, so the alert can be shown later on the UI thread even
                    // though this event may arrive on another thread.
                    LogUtil.AddLog($"RunCompleted /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                    RunResult runResult = e.RunResult;
                    if (!runResult.IsSuccess)
                    {
                        string errLog = null;
                        errLog = runResult.Reason;
                        // 로드 실패 시 UI 스레드에서 Alert 표시
                        BeginInvoke(() =>
                        {
                            DialogManager.Alert(Overlay, errLog);
                        }); // End BeginInvoke()
                    }
                }; // End SystemConfigItemByUserListVM.RunCompleted += (sender, e) =>

                // 목록 조회 완료 이벤트
                SystemConfigItemByUserListVM.ItemsLoaded += (sender, e) =>
                {
                    // Keeps LastPageQueryParam in step with the parameter the list last queried
                    // with, so after a page move it matches the rows on screen. When the list
                    // reports no parameter, the value stored by QueryAsync is kept. PaginationInfo
                    // then shows the loaded row count and marks whether AttachedData is present.
                    LogUtil.AddLog($"ItemsLoaded / {SystemConfigItemByUserListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                    if (SystemConfigItemByUserListVM is not null)
                    {
                        int itemsCount = SystemConfigItemByUserListVM.Items.Count();
                        if (SystemConfigItemByUserListVM.PageQueryDelegateParameter is not null)
                        {
                            LastPageQueryParam = SystemConfigItemByUserListVM.PageQueryDelegateParameter;
                        }
                        SystemConfigItemByUserListVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(SystemConfigItemByUserListVM.AttachedData is not null ? "AttachedData" : null)} ";
                    }

                }; // End SystemConfigItemByUserListVM.ItemsLoaded += (sender, e) =>

                // 컬렉션 변경 이벤트 (추가/제거 등) - UI 스레드에서 자동 발생
                // ItemsLoaded 이벤트 이후 / ItemSelectionChanged 이벤트 이전에 발생하는 구간
                SystemConfigItemByUserListVM.ItemCollectionChanged += (sender, e) =>
                {
                    // Only logs the collection view's size and the change counts; no state is
                    // changed.
                    var collectionView = SystemConfigItemByUserListVM.ItemCollectionView;
                    if (collectionView is not null)
                    {
                        LogUtil.AddLog($"ItemCollectionChanged / Total Count: {collectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");
                    } // End if (collectionView is not null)
                }; // End SystemConfigItemByUserListVM.ItemCollectionChanged += (sender, e) =>

                // 아이템의 선택이 변경된 경우 (콤보박스 같이 선택시 SelectedItem에 할당됨) - UI 스레드에서 자동 발생
                SystemConfigItemByUserListVM.ItemSelectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemSelectionChanged / {SystemConfigItemByUserListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    // Only the first item of the selection drives SelectedSystemConfigItemByUser
                    // and the "name/ID" PaginationInfo text. When e.Items is empty, the previous
                    // SelectedSystemConfigItemByUser is left as it was.
                    var firstSelectedItem = e.Items.FirstOrDefault();
                    if (firstSelectedItem != null)
                    {
                        SystemConfigItemByUserListVM.PaginationInfo = $"{firstSelectedItem.Payload.UserItem.UserName}/{firstSelectedItem.Payload.UserItem.UserID}";
                        SelectedSystemConfigItemByUser = firstSelectedItem.Payload;
                    }
                }; // End SystemConfigItemByUserListVM.ItemSelectionChanged += (sender, e) =>

                // 아이템 선택표시(IsChecked) 여부가 변경된 경우 - UI 스레드에서 자동 발생
                SystemConfigItemByUserListVM.ItemCheckedChanged += (sender, e) =>
                {
                    // PaginationInfo is rebuilt from all currently checked rows through
                    // AggregatedPrint. It shows every checked user's name, not only those in
                    // e.Items.
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

                    // PaginationInfo - 선택 항목 표시 변경
                    SystemConfigItemByUserListVM.PaginationInfo = $"{SystemConfigItemByUserListVM.CheckedItems.Select(i => i.Payload.UserItem.UserName).AggregatedPrint()}";

                }; // End SystemConfigItemByUserListVM.ItemCheckedChanged += (sender, e) =>

                // 아이템 Cell 선택이 변경된 경우 - UI 스레드에서 자동 발생
                SystemConfigItemByUserListVM.SelectedCellCollectionChanged += (sender, e) =>
                {
                    // Reads CurrentCell, the single focused cell, rather than e.Cells. The
                    // defaults -1, false and null stay in place when that cell is not valid.
                    LogUtil.AddLog($"SelectedCellCollectionChanged / {SystemConfigItemByUserListVM.SelectionMode} / {SystemConfigItemByUserListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    // CurrentCell 속성은 현재 포커스된 셀 하나만 반영합니다 (표준 동작)
                    int displayIndex = -1;
                    bool isFrozen = false;
                    string displayName = null;
                    SelectableItemViewModel<UserItemInfoExtensionDtoViewModel> currentCellOwnerItem = null;

                    var cell = SystemConfigItemByUserListVM.CurrentCell;
                    // If CurrentCell is not valid, currentCellOwnerItem stays null. In cell
                    // selection mode the selected user then becomes null in the step below.
                    if (cell.IsValid)
                    {
                        // 셀의 해당 DataGridColumn 인스턴스
                        var column = cell.Column;

                        // 해당 셀이 속한 행 데이터 객체 추출 (UI 스레드에서 작업 중이므로 안전함)
                        currentCellOwnerItem = cell.Item as SelectableItemViewModel<UserItemInfoExtensionDtoViewModel>;
                        isFrozen = column.IsFrozen;
                        displayIndex = column.DisplayIndex;
                        // Template columns can have no Header, so "TemplateCol" stands in for the
                        // name in the log.
                        displayName = column.Header?.ToString() ?? "TemplateCol";

                        LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");
                    }

                    // In row selection modes the selected user comes from ItemSelectionChanged
                    // instead, so this handler leaves it unchanged there.
                    if (SystemConfigItemByUserListVM.SelectionUnit == DataGridSelectionUnit.Cell)
                    {
                        // 셀 선택 모드일 때만 선택 항목 갱신
                        SelectedSystemConfigItemByUser = currentCellOwnerItem?.Payload;
                    }
                };

                SystemConfigItemByUserListVM.CellDoubleClick += (sender, e) =>
                {
                    // Handles a double-click by logging the column and row only; no command or
                    // navigation is triggered.
                    LogUtil.AddLog($"CellDoubleClick / {SystemConfigItemByUserListVM.SelectionMode} / {SystemConfigItemByUserListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    var rowItem = e.RowItem;
                    // Only the first cell in e.Cells is examined, and all column access sits
                    // behind its IsValid check.
                    var cell = e.Cells.FirstOrDefault();
                    if (cell.IsValid)
                    {
                        // 셀의 해당 DataGridColumn 인스턴스
                        var column = cell.Column;

                        var isFrozen = column.IsFrozen;
                        var displayIndex = column.DisplayIndex;

                        var displayName = column.Header ?? "TemplateCol";
                        LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayName} / isFrozen={isFrozen}");

                        // The pattern match plus the AttachedProperties flag pick out columns
                        // generated at run time; the result is only logged.
                        if (column is DataGridBindingTemplateColumn dataGridBindingTemplateColumn &&
                            AttachedProperties.GetIsDynamicallyGenerated(dataGridBindingTemplateColumn))
                        {
                            LogUtil.AddLog($"동적생성컬럼: {displayName}");
                        }

                        if (rowItem is not null)
                        {
                            LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName={rowItem?.UserItem.UserName}");
                        }
                    }

                };

                // Picks up a selection the list already holds once construction is done, or null
                // when there is none.
                SelectedSystemConfigItemByUser = SystemConfigItemByUserListVM.SelectedItem?.Payload;

            } // End if (SystemConfigItemByUserListVM == null)
        }


        /// <summary>
        /// MainVM is the ViewModelMain singleton, fixed at construction by init. It supplies the
        /// query methods, AppConfig and the common-data refresh used in LoadAsync.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// UserInfo is the logged-in user read from AppConfig in the constructor; only its role
        /// flag is used in this file.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// QueryParameterVM is one shared instance: every selector change handler writes into it,
        /// and QueryAsync and the full export read from it. LoadAsync copies values into it instead
        /// of replacing it, so the command references set in the constructor remain attached.
        /// </summary>
        [ObservableProperty]
        public partial SystemConfigQueryParameterDtoViewModel QueryParameterVM { get; set; }

        [ObservableProperty]
        public partial IEnumerable<UserSearchType> UserSearchTypeList { get; set; }

        /// <summary>
        /// The NONE default makes the constructor's first assignment a real change, so the change
        /// handler runs for it.
        /// </summary>
        [ObservableProperty]
        public partial UserSearchType UserSearchTypeSelected { get; set; } = UserSearchType.NONE;

        /// <summary>
        /// Resets SearchText and PlaceholderText, then takes SearchInt from the selector that
        /// matches the new search type and copies type, text and number into QueryParameterVM.
        /// Examples: 권한타입 with 관리자 selected gives (int)AuthorityType.관리자, and 검침원여부 with true
        /// selected gives 1. Clearing SearchText also runs OnSearchTextChanged, which forwards the
        /// null.
        /// </summary>
        partial void OnUserSearchTypeSelectedChanged(UserSearchType value)
        {
            // Stays 0 for 사용자명, ALL and any other type without a case below.
            int searchInt = default(int);
            SearchText = null;
            PlaceholderText = "값을 입력하세요";
            switch (value)
            {
                case UserSearchType.권한대상:
                    searchInt = (int)AuthorityTargetSelected;
                    PlaceholderText = "사용자명을 입력하세요";
                    break;
                case UserSearchType.권한타입:
                    searchInt = (int)AuthorityTypeSelected;
                    PlaceholderText = "사용자명을 입력하세요";
                    break;
                case UserSearchType.검침원여부:
                    searchInt = IsMeterManSelected == true ? 1 : 0;
                    PlaceholderText = "필요시 검침원명을 입력하세요";
                    break;
                default:
                    break;
            }
            // QueryParameterVM is null while the constructor sets the first search type, so
            // nothing is forwarded then.
            if (QueryParameterVM is not null)
            {
                QueryParameterVM.UserSearchType = value;
                QueryParameterVM.SearchText = SearchText;
                QueryParameterVM.SearchInt = searchInt;
            }
        }

        /// <summary>
        /// PlaceholderText is the hint for the search box, rewritten on every search-type change.
        /// </summary>
        [ObservableProperty]
        public partial string PlaceholderText { get; set; } = "값을 입력하세요";


        [ObservableProperty]
        public partial IEnumerable<AuthorityTarget> AuthorityTargetList { get; set; }
        /// <summary>
        /// The generated AuthorityTargetSelected property wraps this field. Its Unknown start value
        /// makes the constructor's first assignment run the change handler.
        /// </summary>
        [ObservableProperty]
        private AuthorityTarget _authorityTargetSelected = AuthorityTarget.Unknown;
        /// <summary>
        /// Writes the target and overwrites SearchInt with its integer value even when another
        /// search type is active. SearchInt is shared by three selectors, so the last one changed
        /// wins until a search-type change recomputes it.
        /// </summary>
        partial void OnAuthorityTargetSelectedChanged(AuthorityTarget value)
        {
            if (QueryParameterVM is not null)
            {
                QueryParameterVM.AuthorityTarget = value;
                QueryParameterVM.SearchInt = (int)value;
            }
        }

        [ObservableProperty]
        public partial IEnumerable<AuthorityType> AuthorityTypeList { get; set; }
        /// <summary>
        /// The generated AuthorityTypeSelected property wraps this field, which starts as Unknown.
        /// </summary>
        [ObservableProperty]
        private AuthorityType _authorityTypeSelected = AuthorityType.Unknown;
        /// <summary>
        /// Copies the type into QueryParameterVM and overwrites the shared SearchInt with its
        /// integer value, the same way as the authority target handler.
        /// </summary>
        partial void OnAuthorityTypeSelectedChanged(AuthorityType value)
        {
            if (QueryParameterVM is not null)
            {
                QueryParameterVM.AuthorityType = value;
                QueryParameterVM.SearchInt = (int)value;
            }
            switch (value)
            {
                case AuthorityType.슈퍼관리자:
                    break;
                case AuthorityType.관리자:
                    break;
                case AuthorityType.운영자:
                    break;
                case AuthorityType.현장작업자:
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// IsMeterManList holds the two choices for the meter-man selector, filled in the
        /// constructor.
        /// </summary>
        [ObservableProperty]
        public partial IEnumerable<bool> IsMeterManList { get; set; }
        [ObservableProperty]
        public partial bool IsMeterManSelected { get; set; }
        /// <summary>
        /// true maps to 1 and false to 0, the same mapping OnUserSearchTypeSelectedChanged uses for
        /// 검침원여부.
        /// </summary>
        partial void OnIsMeterManSelectedChanged(bool value)
        {
            if (QueryParameterVM is not null)
            {
                QueryParameterVM.SearchInt = value == true ? 1 : 0;
            }
        }


        [ObservableProperty]
        public partial string SearchText { get; set; }
        /// <summary>
        /// Copies typed text into QueryParameterVM. It also runs when a search-type change clears
        /// SearchText, as long as the text was not already null.
        /// </summary>
        partial void OnSearchTextChanged(string value)
        {
            if (QueryParameterVM is not null)
            {
                QueryParameterVM.SearchText = value;
            }
        }

        [ObservableProperty]
        public partial bool IsContainInActive { get; set; }
        /// <summary>
        /// Copies the flag into QueryParameterVM; only the query side reads it, so it affects the
        /// next query, not rows already loaded.
        /// </summary>
        partial void OnIsContainInActiveChanged(bool value)
        {
            if (QueryParameterVM is not null)
            {
                QueryParameterVM.IsContainInActive = value;
            }
        }


        /// <summary>
        /// TargetExpirationDate is the date proposed in the expiration popup, shown in the
        /// confirmation text and sent by OnChangeExpirationSave.
        /// </summary>
        [ObservableProperty]
        public partial DateTime TargetExpirationDate { get; set; }

        /// <summary>
        /// Set to the load time in LoadAsync; the default expiration date is counted from it.
        /// </summary>
        [ObservableProperty]
        public partial DateTime TargetExpirationDateDisplayDateStart { get; set; }

        /// <summary>
        /// Opened by toggling in OnChangeExpiration and closed by a successful save or by cancel.
        /// </summary>
        [ObservableProperty]
        public partial bool ShowChangeExpirationPopUp { get; set; }

        #region 사용자 목록 관련 속성
        /// <summary>
        /// 사용자 목록
        /// </summary>
        [ObservableProperty]
        public partial ItemsControlViewModel<SystemConfigQueryParameterDtoViewModel, UserItemInfoExtensionDtoViewModel> SystemConfigItemByUserListVM { get; set; }


        /// <summary>
        /// 선택된 사용자 (선택되기 전/선택이 해제된 경우 null)
        /// </summary>
        [ObservableProperty]
        public partial UserItemInfoExtensionDtoViewModel SelectedSystemConfigItemByUser { get; set; }


        /// <summary>
        /// LastPageQueryParam holds the pagination payload: QueryAsync sets it before running the
        /// page query, and ItemsLoaded replaces it with what the list actually used.
        /// </summary>
        [ObservableProperty]
        public partial PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel> LastPageQueryParam { get; set; }


        /// <summary>
        /// Holds one dictionary per user row for Excel export. It is replaced at the start of each
        /// export and filled by parallel workers under a lock.
        /// </summary>
        [ObservableProperty]
        public partial List<Dictionary<string, string>> dics { get; set; } = new();


        #endregion // 사용자 목록 관련 속성






        #endregion

        #region Command

        /// <summary>
        /// 조회
        /// </summary>
        private RelayCommand<object> _queryCommand;
        /// <summary>
        /// Each command property creates its RelayCommand on first read and caches it, so bindings
        /// and QueryParameterVM share one instance. The same lazy pattern is used by every command
        /// below.
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                if (_queryCommand == null)
                {
                    _queryCommand = new RelayCommand<object>(OnQuery, CanQuery);
                }
                return _queryCommand;
            }
        } // End QueryCommand


        private RelayCommand<object> _excelExportCommand;
        /// <summary>
        /// ExcelExportCommand is read in the constructor, so it exists before any binding asks for
        /// it.
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get
            {
                if (_excelExportCommand == null)
                {
                    _excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport);
                }
                return _excelExportCommand;
            }
        } // End ExcelExportCommand



        private RelayCommand<object> _queryAllCommand;
        /// <summary>
        /// QueryAllCommand runs OnQueryAll, which switches the search to ALL before querying.
        /// </summary>
        public ICommand QueryAllCommand
        {
            get
            {
                if (_queryAllCommand == null)
                {
                    _queryAllCommand = new RelayCommand<object>(OnQueryAll, CanQueryAll);
                }
                return _queryAllCommand;
            }
        } // End QueryAllCommand

        private RelayCommand<object> _changeExpirationCommand;
        /// <summary>
        /// The expiration commands expect the grid's rows as an IEnumerable parameter and are
        /// enabled only when that sequence has items.
        /// </summary>
        public ICommand ChangeExpirationCommand
        {
            get
            {
                if (_changeExpirationCommand == null)
                {
                    _changeExpirationCommand = new RelayCommand<object>(OnChangeExpiration, CanChangeExpiration);
                }
                return _changeExpirationCommand;
            }
        } // End ChangeExpirationCommand

        private RelayCommand<object> _changeExpirationSaveCommand;
        public ICommand ChangeExpirationSaveCommand
        {
            get
            {
                if (_changeExpirationSaveCommand == null)
                {
                    _changeExpirationSaveCommand = new RelayCommand<object>(OnChangeExpirationSave, CanChangeExpirationSave);
                }
                return _changeExpirationSaveCommand;
            }
        } // End ChangeExpirationSaveCommand
        private RelayCommand<object> _changeExpirationCancelCommand;
        public ICommand ChangeExpirationCancelCommand
        {
            get
            {
                if (_changeExpirationCancelCommand == null)
                {
                    _changeExpirationCancelCommand = new RelayCommand<object>(OnChangeExpirationCancel, CanChangeExpirationCancel);
                }
                return _changeExpirationCancelCommand;
            }
        } // End ChangeExpirationCancelCommand




        /// <summary>
        /// 등록
        /// </summary>
        private RelayCommand<object> _registerConfigCommand;
        /// <summary>
        /// Opens the register menu in NEW mode; no row parameter is needed.
        /// </summary>
        public ICommand RegisterConfigCommand
        {
            get
            {
                if (_registerConfigCommand == null)
                {
                    _registerConfigCommand = new RelayCommand<object>(OnRegisterConfig, CanRegisterConfig);
                }
                return _registerConfigCommand;
            }
        } // End RegisterConfigCommand

        /// <summary>
        /// 수정
        /// </summary>
        private RelayCommand<object> _modifyConfigCommand;
        /// <summary>
        /// Needs a non-empty row collection, and OnModifyConfig further requires exactly one row.
        /// </summary>
        public ICommand ModifyConfigCommand
        {
            get
            {
                if (_modifyConfigCommand == null)
                {
                    _modifyConfigCommand = new RelayCommand<object>(OnModifyConfig, CanModifyConfig);
                }
                return _modifyConfigCommand;
            }
        } // End ModifyConfigCommand

        /// <summary>
        /// 보기
        /// </summary>
        private RelayCommand<object> _showConfigCommand;
        /// <summary>
        /// Takes a single row object rather than a collection.
        /// </summary>
        public ICommand ShowConfigCommand
        {
            get
            {
                if (_showConfigCommand == null)
                {
                    _showConfigCommand = new RelayCommand<object>(OnShowConfig, CanShowConfig);
                }
                return _showConfigCommand;
            }
        } // End ShowConfigCommand


        /// <summary>
        /// 비활성화
        /// </summary>
        private RelayCommand<object> _setInActiveStatusCommand;
        /// <summary>
        /// Deactivates the active users among the given rows.
        /// </summary>
        public ICommand SetInActiveStatusCommand
        {
            get
            {
                if (_setInActiveStatusCommand == null)
                {
                    _setInActiveStatusCommand = new RelayCommand<object>(OnSetInActiveStatus, CanSetInActiveStatus);
                }
                return _setInActiveStatusCommand;
            }
        } // End SetInActiveStatusCommand

        /// <summary>
        /// 비밀번호잠금해제
        /// </summary>
        private RelayCommand<object> _passwordLockReleaseCommand;
        /// <summary>
        /// Releases password locks for the active users among the given rows.
        /// </summary>
        public ICommand PasswordLockReleaseCommand
        {
            get
            {
                if (_passwordLockReleaseCommand == null)
                {
                    _passwordLockReleaseCommand = new RelayCommand<object>(OnPasswordLockRelease, CanPasswordLockRelease);
                }
                return _passwordLockReleaseCommand;
            }
        } // End PasswordLockReleaseCommand




        /// <summary>
        /// 엑셀 내보내기
        /// </summary>
        private bool CanExcelExport(object? obj)
        {
            // Export is always allowed; the scope is chosen in the dialog inside OnExcelExport.
            return true;
        }

        /// <summary>
        /// As an async void handler, nothing awaits this method, so the try/catch is the only place
        /// its exceptions are caught; they are logged and not rethrown.
        /// </summary>
        private async void OnExcelExport(object? obj)
        {
            try
            {
                // RelayCommand.Execute does not check the predicate itself, so each handler checks
                // its Can method again before doing anything.
                if (CanExcelExport(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"{Text.common_Excel} 내보내기: obj={obj}");
                // Starts every export with an empty row list so rows from an earlier export are
                // not carried over. Cancelling at the file dialog leaves it empty.
                dics = new();

                // The three buttons map to OK for the current page, Apply for the full list, and
                // the remaining result for abort; the branches below rely on that mapping, so
                // changing the button order changes which export runs.
                var resultType =
                    DialogManager.ConfirmAlt(Overlay, Localization.Res.app_ExcelExportTypeQuestion,
                        null, false, false, false, ["현재", "전체", "취소"]);
                if (resultType == DialogReturnType.OK)
                {
                    // The export runs inside the parent's progress overlay, reached by casting
                    // ParentViewModel to IOverlay.
                    await (ParentViewModel as IOverlay)
                        .RunActionInProgressAsync(async progress =>
                        {
                            // An empty path means the save dialog was cancelled, so the lambda
                            // returns and no file is written.
                            string filepath = UtilExcel.OpenExcelSaveDialog("환경설정_사용자관리_현재");
                            if (string.IsNullOrEmpty(filepath))
                            {
                                return;
                            }
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);
                            progress?.Report(Text.common_Excel + ": " + Text.common_Begin);


                            #region 사용자 목록 엑셀 내보내기/가공

                            // Uses only the rows the list currently holds, not a new server query.
                            // Parallel.ForEach adds dictionaries in whatever order the workers
                            // finish, so row order in dics can differ from the grid.
                            Parallel.ForEach(SystemConfigItemByUserListVM.Items.Select(c => c.Payload), (row) =>
                            {
                                Dictionary<string, string> headerDic = new();

                                ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_사용자관리, headerDic, row);

                                // The lock is needed because List.Add is not thread-safe under
                                // Parallel.ForEach.
                                lock (dics)
                                {
                                    dics.Add(headerDic);
                                }

                            });

                            #endregion

                            // Turns the row dictionaries into a DataTable and writes it to one
                            // sheet with PagingExcelExport.
                            DataTable dt = UtilExcel.ConvertToDataTable(dics);
                            string sheetName = "환경설정_사용자관리";
                            UtilExcel.PagingExcelExport(filepath, sheetName, null, dt);
                            progress?.Report(Text.common_Excel + ": " + Text.common_End);
                        });
                }
                else if (resultType == DialogReturnType.APPLY)
                {
                    // The full export is chosen through the Apply result because it is the second
                    // button of the custom dialog.
                    await (ParentViewModel as IOverlay)
                    .RunActionInProgressAsync(async progress =>
                    {

                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                        progress?.Report(Text.common_Begin);

                        // Cancelling the save dialog here ends the full export before any server
                        // query is made.
                        string filepath = UtilExcel.OpenExcelSaveDialog("환경설정_사용자관리_전체");
                        if (string.IsNullOrEmpty(filepath))
                        {
                            return;
                        }

                        // Page count for pages of 500 rows, rounded up. Example: 1,234 rows gives
                        // 2.468, which rounds to 3 pages; 1,000 gives exactly 2; 0 gives 0, so the
                        // loop never runs and an empty table is exported. The 500 here must match
                        // the page size in the payload below.
                        int total = (int)Math.Ceiling(SystemConfigItemByUserListVM.TotalItemsCount / 500.0);
                        IEnumerable<int> range = Enumerable.Range(1, total);
                        foreach (int item in range)
                        {
                            // 페이지 번호와 페이지 크기를 지정한 조회 조건을 넘겨주기
                            var payload = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, item, 500, QueryParameterVM)
                            {
                                AsAsync = true,
                            };

                            // Progress shows the current page against the total, for example
                            // "2/3".
                            progress?.Report($"엑셀 출력자료 조회중 {item}/{total}");
                            // Calls the list's own query method directly and awaits the result,
                            // passing false as the second argument. A failed page is skipped
                            // without a message, and the loop continues with the next page.
                            var queryResult = await MainVM.DataQueryConfigGetUserInfoList(payload, false);
                            if (queryResult.QueryResult.IsSuccess)
                            {
                                // payload를 반환하는 경우 RunCompleted이벤트가 다른 스레드로 호출되므로 이벤트는 사용하지 않고 바로 반영
                                var endResult = queryResult.ResultData.Items;
                                LogUtil.AddLog($"End Excel Export 서버조회종료 / 가공시작: {DateTime.Now.ToString("HH:mm:ss")})", logType: LogType.ERROR);
                                // An empty page adds nothing, and the loop moves on after the
                                // delay.
                                if (!endResult.IsNullOrEmpty())
                                {
                                    // 실제 엑셀데이터에 들어갈 행 데이터 생성
                                    Parallel.ForEach(endResult, (row) =>
                                    {
                                        Dictionary<string, string> headerDic = new();

                                        ExcelConvertManager.FixSystemConfigColumnAdd(MenuType.환경설정_사용자관리, headerDic, row);

                                        lock (dics)
                                        {
                                            dics.Add(headerDic);
                                        }


                                    });
                                }
                            }

                            // 큰 데이터 셋 조회 시 DB 서버 또는 네트워크 부하를 덜기 위한 지연
                            await Task.Delay(100);
                        }

                        // Progress switches to the saving message once every page has been fetched
                        // and converted.
                        progress?.Report($"엑셀파일로 저장중...");
                        await Task.Delay(10);

                        // Builds the table from every fetched page and writes it with
                        // AllRowExcelExport, passing 10_000 as sheetRow.
                        DataTable dt = await UtilExcel.ConvertToDataTableAsync(dics);
                        await UtilExcel.AllRowExcelExport(dt, filepath, "환경설정_사용자관리", sheetRow: 10_000);
                    });
                }

            }
            catch (Exception e)
            {
                // Any exception from either export branch ends up here and is only logged; the
                // user sees no dialog.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End ExcelExportCommand

        /// <summary>
        /// 조회
        /// </summary>
        private bool CanQuery(object? obj)
        {
            // Querying is always allowed.
            return true;
        }

        /// <summary>
        /// Runs QueryAsync with the current QueryParameterVM, which already holds the selector
        /// values copied in by the change handlers.
        /// </summary>
        private async void OnQuery(object? obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"조회: obj={obj}");
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End QueryCommand

        ///<summary> 전체조회 </summary>
        private bool CanQueryAll(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Setting ALL runs OnUserSearchTypeSelectedChanged, which clears the text, sets SearchInt
        /// to 0 and forwards ALL. The explicit SearchText = null covers the case where ALL was
        /// already selected, because the handler does not run when the value is unchanged.
        /// </summary>
        private async void OnQueryAll(object? obj)
        {
            try
            {
                if (CanQuery(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"전체 조회: obj={obj}");
                UserSearchTypeSelected = UserSearchType.ALL;
                SearchText = null;
                await QueryAsync(QueryParameterVM);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End OnQueryAll

        /// <summary> 유효기간 변경 </summary>
        private bool CanChangeExpiration(object? obj)
        {
            // Enables the popup only for a non-empty row collection.
            if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> vm && !vm.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks that the selection holds at least one 업체 user, then proposes a default date and
        /// toggles the expiration popup.
        /// </summary>
        private async void OnChangeExpiration(object? obj)
        {
            try
            {
                if (CanChangeExpiration(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"유효기간 연장: obj={obj}");

                // Prefers the parent as toast target and falls back to this view model's own
                // Overlay.
                var overlay = ParentViewModel as IOverlay ?? Overlay;
                if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> userItemList)
                {

                    if (userItemList.IsNullOrEmpty())
                    {
                        if (overlay is not null)
                        {
                            overlay.ToastAsync(Text.common_NoSelectedItems);
                        }
                        return;
                    }
                    else
                    {
                        //업체 권한의 사용자만 변경 가능
                        var isAnyAuthority = userItemList.Any(i => i.UserItem.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.업체);
                        // One 업체 user is enough to open the popup. Rows with other targets are
                        // dropped later, in OnChangeExpirationSave.
                        if (isAnyAuthority == false)
                        {
                            if (overlay is not null)
                            {
                                overlay.ToastAsync("선택 사용자중 '업체' 사용자가 없습니다. \r\n'권한대상: 업체' 사용자 선택 후 재시도 하세요.");
                            }
                            return;
                        }
                        // The default date is three months after DisplayDateStart, passed through
                        // ToLastDayOfMonth. Example: a start of 15 January gives 15 April before
                        // that step. The date is recomputed on every opening, so an earlier edit
                        // in the popup is discarded.
                        TargetExpirationDate = TargetExpirationDateDisplayDateStart.AddMonths(3).ToLastDayOfMonth();
                        // Because this toggles, invoking the command while the popup is open
                        // closes it.
                        ShowChangeExpirationPopUp = !ShowChangeExpirationPopUp;
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End OnChangeExpiration

        //유효기간 저장
        private bool CanChangeExpirationSave(object? obj)
        {
            if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> vm && !vm.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the new expiration date for the selected 업체 users after a confirmation. On success
        /// it marks the parent dirty, requests a list reload and closes the popup.
        /// </summary>
        private async void OnChangeExpirationSave(object? obj)
        {
            try
            {
                if (CanChangeExpirationSave(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"유효기간 연장-저장: obj={obj}");

                if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> userItemList)
                {

                    if (userItemList.IsNullOrEmpty())
                    {
                        if (ParentViewModel is not IOverlay p)
                            return;

                        p.ToastAsync(Text.common_NoSelectedItems);

                        return;
                    }
                    else
                    {
                        //업체 권한의 사용자만 변경 가능
                        userItemList = userItemList.Where(i => i.UserItem.AuthorityItemInfo.AuthorityTarget == AuthorityTarget.업체);
                        // Where is lazy, so this filter is evaluated again by Count and Select
                        // below. Example: 5 selected rows with 2 업체 users give a confirmation for
                        // 2 users, and only those two UserSeqIds are sent.
                        if (userItemList.IsNullOrEmpty())
                        {
                            if (ParentViewModel is not IOverlay p)
                                return;

                            p.ToastAsync($"선택 사용자중 '업체' 사용자가 없습니다. \r\n'권한대상: 업체' 사용자 선택 후 재시도 하세요.");

                            return;
                        }
                        var confirmMessage = $"업체 사용자 {userItemList.Count()}명의 유효기한을 연장 하시겠습니까? " +
                                                $"\r\n(기한:{TargetExpirationDate.Date.ToString("yyyy년MM월dd일")})";
                        var result = DialogManager.ConfirmSave(Overlay, confirmMessage);
                        Console.WriteLine($"확인메시지 결과={result}");
                        // Only YES continues; any other result leaves the popup open and sends
                        // nothing.
                        if (result != null && result == DialogReturnType.YES)
                        {
                            string? errorLog = null;
                            // errorLog is filled inside the progress lambda and read after the
                            // await returns.
                            await RunActionInProgressAsync(async progress =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                                progress?.Report(Text.common_Begin);
                                // The server call takes UserSeqId values, not row objects.
                                List<int> userSeqIdList = userItemList.Select(i => i.UserItem.UserSeqId).ToList();
                                progress?.Report($"비활성");

                                // 사용자 유효기간 변경
                                var queryResult = await MainVM.DataQueryConfigChangeUserExpirationDaten(userSeqIdList, TargetExpirationDate, SetType.UPDATE, true, true);
                                var basicResponse1 = queryResult.QueryResult;

                                if (basicResponse1.IsSuccess)
                                {
                                    // A partial failure shows an alert right away but is otherwise
                                    // treated as success: the parent is marked dirty, the list is
                                    // reloaded and the popup closes.
                                    var successList = queryResult.ResultData.SuccessList;
                                    var failList = queryResult.ResultData.FailList;
                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                    if (failList.Any())
                                    {
                                        DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                                    }

                                    // A dirty parent makes the next LoadAsync with a query
                                    // parameter refresh common data before querying.
                                    if (ParentViewModel is not null)
                                    {
                                        ParentViewModel.IsDirty = true;
                                        ParentViewModel.SendUpdateNoti = true;
                                    }
                                }
                                else
                                {
                                    // When the call fails, ErrorLog is combined with the result
                                    // code, error code display and reason to build the message
                                    // shown after the progress ends.
                                    errorLog = queryResult.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                        errorLog = $"{errorLog}\r\n- {basicResponse1.ResultCode}({Text.common_ErrorCode}: {basicResponse1.ResultErrorCodeDisplay})\r\n- {basicResponse1.Reason}";
                                    else errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {basicResponse1.ResultCode}({Text.common_ErrorCode}: {basicResponse1.ResultErrorCodeDisplay})\r\n- {basicResponse1.Reason}";
                                }

                                progress?.Report(Text.common_End);
                            }, message: Text.common_OnQuery);
                            // On error the alert is shown and the method returns before the reload
                            // message is sent, so the popup stays open for another try.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                                DialogManager.Alert(Overlay, errorLog);
                                return;
                            }

                            //사용자관리 목록 갱신 호출
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_사용자관리 }));

                            //유효기간 변경 팝업창 닫아주기
                            ShowChangeExpirationPopUp = false;

                        } // End if (result != null && result == DialogReturnType.YES)
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End OnChangeExpirationSave


        private bool CanChangeExpirationCancel(object? obj)
        {
            // Cancel needs the same non-empty row collection as save to be enabled.
            if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> vm && !vm.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only hides the popup; TargetExpirationDate keeps whatever was picked until the popup is
        /// opened again.
        /// </summary>
        private async void OnChangeExpirationCancel(object? obj)
        {
            try
            {
                if (CanChangeExpirationCancel(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"유효기간 연장-취소: obj={obj}");

                ShowChangeExpirationPopUp = false;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End OnChangeExpirationCancel




        /// <summary> 등록 </summary>
        private bool CanRegisterConfig(object? obj)
        {
            return true;
        }

        /// <summary>
        /// Opens the register/modify menu in NEW mode with an empty query parameter and awaits
        /// RequestMenu. It then reads IsOk from the register view model. Success only marks the
        /// parent dirty; no reload message is sent from here.
        /// </summary>
        private async void OnRegisterConfig(object? obj)
        {
            try
            {
                if (CanRegisterConfig(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"등록: obj={obj}");
                // This parameter carries no UserSeqId, since a new user has none yet.
                var queryParam = new SystemConfigQueryParameterDtoViewModel(this);

                SystemConfigManagementUserRegisterViewModel managementUserRegisterVM = new(this)
                {
                    OkContents = Text.common_Save,
                };

                await Overlay.RequestMenu(MenuType.환경설정_사용자관리_등록수정, managementUserRegisterVM, true, loadParam: (queryParam, EditModeType.NEW));
                if (managementUserRegisterVM is not null)
                {
                    if (managementUserRegisterVM.IsOk)
                    {
                        if (ParentViewModel is not null)
                        {
                            ParentViewModel.IsDirty = true;
                            ParentViewModel.SendUpdateNoti = true;
                        }
                    }
                    else
                    {
                        LogUtil.AddLog($"{managementUserRegisterVM.IsOk}");
                    }

                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End OnRegisterConfig

        /// <summary> 수정 </summary>
        private bool CanModifyConfig(object? obj)
        {
            if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> vm && !vm.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the register/modify menu in MODIFY mode for exactly one selected user and marks
        /// the parent dirty when the editor reports IsOk.
        /// </summary>
        private async void OnModifyConfig(object? obj)
        {
            try
            {
                if (CanModifyConfig(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"수정: obj={obj}");

                // Three outcomes: no rows shows the no-selection toast, more than one row shows
                // the single-item toast, and exactly one row opens the editor. The toasts appear
                // only when ParentViewModel is an IOverlay.
                if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> userItemList)
                {

                    if (userItemList.IsNullOrEmpty())
                    {
                        if (ParentViewModel is not IOverlay p)
                            return;

                        p.ToastAsync(Text.common_NoSelectedItems);

                        return;
                    }
                    else if (userItemList.Count() > 1)
                    {
                        if (ParentViewModel is not IOverlay p)
                            return;

                        p.ToastAsync(Text.common_SelectSingleItemOnly);

                        return;
                    }
                    else
                    {
                        var selectedItem = userItemList.First();
                        // The editor identifies the user to load by UserSeqId.
                        var queryParam = new SystemConfigQueryParameterDtoViewModel(this)
                        {
                            UserSeqId = selectedItem.UserItem.UserSeqId,
                        };

                        SystemConfigManagementUserRegisterViewModel managementUserRegisterVM = new(this)
                        {
                            OkContents = Text.common_Save,
                        };
                        await Overlay.RequestMenu(MenuType.환경설정_사용자관리_등록수정, managementUserRegisterVM, true, loadParam: (queryParam, EditModeType.MODIFY));
                        if (managementUserRegisterVM is not null)
                        {
                            if (managementUserRegisterVM.IsOk)
                            {
                                if (ParentViewModel is not null)
                                {
                                    ParentViewModel.IsDirty = true;
                                    ParentViewModel.SendUpdateNoti = true;
                                }
                            }
                            else
                            {
                                LogUtil.AddLog($"{managementUserRegisterVM.IsOk}");
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End ModifyConfigCommand

        /// <summary> 보기 </summary>
        private bool CanShowConfig(object? obj)
        {
            // Unlike the other row commands, this one takes a single row and is disabled for
            // collections.
            if (obj is UserItemInfoExtensionDtoViewModel vm)
            {
                return true;
            }
            return false;
        }

        private async void OnShowConfig(object? obj)
        {
            try
            {
                if (CanShowConfig(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"보기: obj={obj}");

                if (obj is UserItemInfoExtensionDtoViewModel vm)
                {

                    var queryParam = new SystemConfigQueryParameterDtoViewModel(this)
                    {
                        UserSeqId = vm.UserItem.UserSeqId,
                    };
                    // Opens the menu in VIEW mode without keeping an editor view model, so nothing
                    // is read back and no dirty flag is set afterwards.
                    await Overlay.RequestMenu(MenuType.환경설정_사용자관리_등록수정, loadParam: (queryParam, EditModeType.VIEW));

                }

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End OnShowConfigCommand

        /// <summary> 비활성화(value=>False) </summary>
        private bool CanSetInActiveStatus(object? obj)
        {
            if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> vm && !vm.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deactivates the selected users that are still active, after a confirmation, then
        /// requests a list reload and marks the parent dirty.
        /// </summary>
        private async void OnSetInActiveStatus(object? obj)
        {
            try
            {
                if (CanSetInActiveStatus(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"비활성: obj={obj}");

                if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> userItemList)
                {
                    if (userItemList.IsNullOrEmpty())
                    {
                        if (ParentViewModel is IOverlay p)
                        {
                            p.ToastAsync(Text.common_NoSelectedItems);
                        }
                        return;
                    }
                    else
                    {
                        // Only users with IsUse set are processed. Example: 4 selected with 1
                        // already inactive gives a confirmation for 3 and sends 3 ids.
                        var useList = userItemList.Where(i => i.UserItem.IsUse);
                        if (useList.IsNullOrEmpty())
                        {
                            if (ParentViewModel is IOverlay p)
                            {
                                p.ToastAsync($"모두 비활성 상태입니다!");
                            }
                            return;
                        }
                        var confirmMessage = $"선택 {useList.Count()}건을 ‘비활성’처리 하시겠습니까? " +
                                             $"\r\n(비활성 복구는 ‘수정’ 화면에서 가능합니다)";
                        var result = DialogManager.ConfirmSave(Overlay, confirmMessage);
                        Console.WriteLine($"확인메시지 결과={result}");
                        if (result != null && result == DialogReturnType.YES)
                        {
                            string errorLog = null;
                            await RunActionInProgressAsync(async progress =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                                progress?.Report(Text.common_Begin);
                                // The ids come from the filtered useList, and false is passed as
                                // the new activation state.
                                List<int> userSeqIdList = useList.Select(i => i.UserItem.UserSeqId).ToList();
                                progress?.Report($"비활성");

                                // 사용자 비활성 처리
                                var queryResult = await MainVM.DataQueryConfigSetUserInfoActivation(userSeqIdList, false, SetType.UPDATE, true, true);
                                var basicResponse1 = queryResult.QueryResult;

                                if (basicResponse1.IsSuccess)
                                {
                                    var successList = queryResult.ResultData.SuccessList;
                                    var failList = queryResult.ResultData.FailList;
                                    LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                    // A partial failure is only recorded in errorLog and shown
                                    // after the progress ends. The reload and the dirty flags
                                    // still happen.
                                    if (failList.Any())
                                    {
                                        errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                    }

                                    //사용자관리 목록 갱신 호출
                                    MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_사용자관리 }));

                                    if (ParentViewModel is not null)
                                    {
                                        ParentViewModel.IsDirty = true;
                                        ParentViewModel.SendUpdateNoti = true;
                                    }
                                }
                                else
                                {
                                    errorLog = queryResult.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(errorLog))
                                        errorLog = $"{errorLog}\r\n- {basicResponse1.ResultCode}({Text.common_ErrorCode}: {basicResponse1.ResultErrorCodeDisplay})\r\n- {basicResponse1.Reason}";
                                    else errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {basicResponse1.ResultCode}({Text.common_ErrorCode}: {basicResponse1.ResultErrorCodeDisplay})\r\n- {basicResponse1.Reason}";
                                }

                                progress?.Report(Text.common_End);
                            }, message: Text.common_OnQuery);
                            // Any recorded message, from partial or complete failure, is logged
                            // and shown as an alert.
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                                DialogManager.Alert(Overlay, errorLog);
                            }

                        } // End if (result != null && result == DialogReturnType.YES)


                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End SetInActiveStatusCommand



        /// <summary> 비밀번호 잠금 해제 </summary>
        private bool CanPasswordLockRelease(object? obj)
        {
            // Enabled only for a non-empty row collection.
            if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> vm && !vm.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }
        
        /// <summary> 비밀번호 잠금 해제 </summary>
        private async void OnPasswordLockRelease(object? obj)
        {
            try
            {
                if (CanPasswordLockRelease(obj) == false)
                {
                    return;
                }
                LogUtil.AddLog($"비밀번호 잠금 해제: obj={obj}");

                if (obj is IEnumerable<UserItemInfoExtensionDtoViewModel> userItemList)
                {
                    if (userItemList.IsNullOrEmpty())
                    {
                        if (ParentViewModel is IOverlay p)
                            p.ToastAsync(Text.common_NoSelectedItems);
                        return;
                    }
                    else
                    {
                        // Inactive users are skipped here too, so a selection of only inactive
                        // users gets the "모두 비활성 상태입니다!" toast and no unlock.
                        var useList = userItemList.Where(i => i.UserItem.IsUse);
                        if (useList.IsNullOrEmpty())
                        {
                            if (ParentViewModel is IOverlay p)
                                p.ToastAsync($"모두 비활성 상태입니다!");
                            return;
                        }
                        var confirmMessage = $"선택 {useList.Count()}건을 ‘비밀번호 잠금 해제’처리 하시겠습니까?";
                        var result = DialogManager.ConfirmSave(Overlay, confirmMessage);
                        Console.WriteLine($"확인메시지 결과={result}");
                        if (result != null && result == DialogReturnType.YES)
                        {
                            string errorLog = null;
                            await RunActionInProgressAsync(async progress =>
                            {
                                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
                                    logType: LanvoRix.LogType.DEBUG);
                                    
                                progress?.Report(Text.common_Begin);

                                // 사용자 비밀번호 잠금 해제
                                var queryResult = await MainVM.DataQueryConfigSetUserPasswordLockRelease(useList.Select(i => i.UserItem.UserSeqId).ToList(), true, SetType.UPDATE, true, true);
                                var basicResponse1 = queryResult.QueryResult;
                                // Success only sends the reload message; unlike the other server
                                // changes, the parent is not marked dirty. Failure builds errorLog
                                // from ErrorLog, result code and reason.
                                if (basicResponse1.IsSuccess)
                                    MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.환경설정_사용자관리 }));
                                else
                                    errorLog = $"{queryResult.ErrorLog}\r\n- {basicResponse1.ResultCode}({Text.common_ErrorCode}: {basicResponse1.ResultErrorCodeDisplay})\r\n- {basicResponse1.Reason}";
                                    
                                progress?.Report(Text.common_End);
                            }, message: Text.common_OnQuery);
                            if (!string.IsNullOrWhiteSpace(errorLog))
                            {
                                LogUtil.AddLog(errorLog, logType: LogType.ERROR);
                                DialogManager.Alert(Overlay, errorLog);
                            }
                        } // End if (result != null && result == DialogReturnType.YES)
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
            } // End try/catch
        } // End PasswordLockReleaseCommand

        #endregion

        #region Method

        #region Overrides
        /// <summary>
        /// Adds nothing to the base initialization.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        } // End of InitiaizeVM()

        /// <summary>
        /// Resets dirty tracking, the expiration dates and the search inputs, applies an incoming
        /// query parameter, and then runs QueryAsync whether or not the parameter had the expected
        /// type.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            //변경 감시 대상 프로퍼티 초기화
            IsDirtyMessageList = [];

            // IsDirty is cleared after the watched-property list has been emptied.
            IsDirty = false;

            // now is read once so the start date and the default target date come from the same
            // instant.
            var now = DateTime.Now;
            TargetExpirationDateDisplayDateStart = now;
            TargetExpirationDate = now.AddMonths(3).ToLastDayOfMonth();

            // If 사용자명 was already selected, the change handler does not run, so SearchText is
            // cleared explicitly on the next line.
            UserSearchTypeSelected = UserSearchType.사용자명;
            SearchText = null;

            // 로드되어 들어온 파라미터를 체크
            if (loadParam is SystemConfigQueryParameterDtoViewModel queryParam)
            {
                //유입되는 메뉴에서 기초정보가 갱신필요한 경우
                if (ParentViewModel != null && ParentViewModel.IsDirty)
                {
                    // Runs the common-data refresh under a progress overlay when the parent was
                    // marked dirty by a register, modify, expiration or deactivation. The flag is
                    // then cleared, so the refresh happens once per change.
                    await (ParentViewModel as IOverlay ?? Overlay).RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);
                        //기초정보 업데이트
                        await MainVM.RefreshCommonData(MainVM.QueryDivisionId, MainVM.AppConfig?.UserInfo, MainVM.CustomerInfoVM);
                    }, message: "기초 정보 갱신");

                    //기초정보가 갱신되었으니 Dirty 초기화
                    ParentViewModel.IsDirty = false;
                }

                // Fields are copied one by one into the existing QueryParameterVM. The selector
                // properties of this view model keep the defaults set above, so the screen's
                // selectors may not show the loaded search.
                QueryParameterVM.SearchInt = queryParam.SearchInt;
                QueryParameterVM.SearchText = queryParam.SearchText;
                QueryParameterVM.UserSearchType = queryParam.UserSearchType;
                QueryParameterVM.UserId = queryParam.UserId;
                QueryParameterVM.UserSeqId = queryParam.UserSeqId;
                QueryParameterVM.UserPassword = queryParam.UserPassword;
                QueryParameterVM.AuthoritySearchType = queryParam.AuthoritySearchType;
                QueryParameterVM.AuthorityTarget = queryParam.AuthorityTarget;
                QueryParameterVM.AuthorityType = queryParam.AuthorityType;
                QueryParameterVM.AuthorityName = queryParam.AuthorityName;
                QueryParameterVM.AuthorityId = queryParam.AuthorityId;

                // Dates are copied only when the incoming filter has
                // ExtraInfoDeliveryQueryFilterItem; they go into this view model's
                // CurrentQueryFilterItem.
                if (queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem is not null)
                {
                    var filterItem = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    filterItem.StartDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.StartDate;
                    filterItem.EndDate = queryParam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem.EndDate;
                }
            }
            else
            {
                // A mismatch message is appended to LogStr, with a separator when text is already
                // there.
                string loadParamLog = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr)) LogStr = loadParamLog;
                else LogStr += $"\r\n---------------\r\n{loadParamLog}";
            }

            // LogStr is shown as a toast but not cleared here, so QueryAsync also sees it and
            // alerts; its finally block clears it.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                (ParentViewModel as IOverlay)?.ToastAsync(LogStr);
            }

            // QueryAsync runs in both branches, so the list is queried even after a parameter
            // mismatch.
            await QueryAsync(QueryParameterVM);
        } // End of LoadAsync()

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The reload passes the stored LoadParam rather than the argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Registers this instance with the MessagingManager singleton for list-reload requests and
        /// a multi-selection message. Destroyed removes both registrations.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Messaging    
            // https://learn.microsoft.com/ko-kr/windows/communitytoolkit/mvvm/messenger
            MessagingService = MessagingManager.Instance;

            // Reacts only when the target list contains 환경설정_사용자관리. That is the message this view
            // model sends after expiration changes, deactivations and lock releases, so those
            // commands refresh the list through this handler.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null && message.TargetList.Contains(MenuType.환경설정_사용자관리))
                {
                    await ReLoadAsync(caller: "InitMessaging");
                }
            });

            // The multi-selection message is only logged; it changes nothing here.
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
            });
        } // End of InitMessaging()

        /// <summary>
        /// Unregisters both message types so the singleton messenger stops calling handlers on this
        /// instance after it is destroyed.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
            MessagingService.UnregisterAllMessages<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this);

        } // End of Destroyed()

        /// <summary>
        /// Adds nothing to the base close handling.
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        } // End of OnCloseRequested()

        #endregion // Overrides

        /// <summary> 조회 </summary>
        public async Task QueryAsync(object loadParam)
        {
            // QueryAsync starts a first-page query of the user list under a progress overlay and
            // reports any LogStr text as an alert. Its finally block resets LogStr and IsBusy on
            // every path.
            try
            {
                // The argument is only type-checked. The payload is built from the
                // QueryParameterVM property, and every caller in this file passes that same
                // object.
                if (loadParam is SystemConfigQueryParameterDtoViewModel)
                {
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LanvoRix.LogType.DEBUG);

                        progress?.Report(Text.common_Begin);

                        // Page 1 with 100 rows and InitPage movement; the full Excel export uses
                        // 500-row pages instead.
                        var queryParam = new PaginationQueryItemViewModel<SystemConfigQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, QueryParameterVM)
                        {
                            AsAsync = false,
                        };

                        // Stored before execution, so LastPageQueryParam holds this request until
                        // ItemsLoaded replaces it with the list's own parameter.
                        LastPageQueryParam = queryParam;

                        // PageChange이벤트를 발생시키는 Execute를 PagedItemsViewModel<유저정보조회조건파라미터>에서 호출해야 함
                        await Task.Run(() =>
                        {
                            // Task.Run runs the page command on a thread-pool thread, and the
                            // await ends when Execute returns. The loaded rows are handled by the
                            // list event handlers attached in the constructor.
                            SystemConfigItemByUserListVM.PageQueryCommand.Execute(LastPageQueryParam); // UI에서 호출함
                        });
                        progress?.Report(Text.common_End);
                    }, message: Text.common_OnQuery);
                }
                else
                {
                    string loadParamLog = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(LogStr)) LogStr = loadParamLog;
                    else LogStr += $"\r\n---------------\r\n{loadParamLog}";
                }

                // Text in LogStr, whether left by LoadAsync or added above for a mismatch, clears
                // IsBusy and is shown as an alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, logType: LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

                return;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
                IsBusy = false;
            } // End try/catch
            finally
            {
                // The finally block also runs after the return inside try, so LogStr is emptied
                // after every query.
                LogStr = "";
                IsBusy = false;
            }
            return;
        } // End of QueryAsync()

        #endregion

    } // End of class
} // End of namespace
