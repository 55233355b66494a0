#pragma warning disable CA1416 // 이 호출 사이트는 플랫폼에 호환되지 않습니다.

using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 권한 등록
    /// </summary>
    public class SystemConfigManagementAuthorityRegisterViewModel : DialogViewModel
    {
        #region [Fields...]
        private const int _authorityNameMinLength = 4;
        private const int _authorityNameMaxLength = 32;

        private bool _isNotReadOnlyMode;
        private EditModeType _editMode = EditModeType.NEW;
        private SystemConfigQueryParameterDtoViewModel _queryParameterVM;
        private SystemConfigAuthorityInfoResultDtoViewModel _systemConfigAuthorityInfoResultItem;

        private IEnumerable<AuthorityTarget> _authorityTargetList;
        private AuthorityTarget _authorityTargetSelected = AuthorityTarget.Unknown;
        private IEnumerable<AuthorityType> _authorityTypeList;
        private AuthorityType _authorityTypeSelected = AuthorityType.Unknown;
        private string? _authorityName;
        private string? _note;
        private bool _isDuplicationCheckPassed;

        private bool _isPcShowPrivateInfo;
        private bool _usePcMenu;
        private bool _usePcMenuEnabled;
        private int _pcMenuTotalCount;
        private int _pcMenuSelectCount;
        private int _pcMenuSelectCountByServerQuery;
        private ObservableCollection<TreeViewItemByMenuTypeViewModel> _menuGroupList = [];

        private bool _isMobileShowPrivateInfo;
        private bool _useMobileMenu;
        private bool _useMobileMenuEnabled;
        private int _mobileMenuTotalCount;
        private int _mobileMenuSelectCount;
        private int _mobileMenuSelectCountByServerQuery;
        private ObservableCollection<TreeViewItemByMenuTypeMobileViewModel> _menuGroupByMobileList = [];

        private string? _searchKeyword;
        private ListCollectionView? _menuGroupItemCollectionView;
        private string? _searchKeywordByMobile;
        private ListCollectionView? _menuGroupItemByMobileCollectionView;
        private IEnumerable<MenuType>? _allMenuGroupTypeList;
        private ObservableCollection<BaseFunctionMenuItemGroupViewModel<MenuType>> _allMenuGroupList = [];
        private IEnumerable<MenuType>? _allMenuTypeList;
        private ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>> _allMenuList = [];
        private IEnumerable<MenuTypeMobile>? _allMenuGroupByMobileTypeList;
        private ObservableCollection<BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>> _allMenuGroupByMobileList = [];
        private IEnumerable<MenuTypeMobile>? _allMenuByMobileTypeList;
        private ObservableCollection<BaseFunctionMenuItemViewModel<MenuTypeMobile>> _allMenuByMobileList = [];

        private RelayCommand<object>? _resetInActiveStatusCommand;
        private RelayCommand<object>? _checkDuplicationCommand;
        private RelayCommand<object>? _togglePcMenuItemsCommand;
        private RelayCommand<object>? _pcMenuItemsSelectionChangedCommand;
        private RelayCommand<object>? _toggleMobileMenuItemsCommand;
        private RelayCommand<object>? _mobileMenuItemsSelectionChangedCommand;
        #endregion [Fields...]

        #region [Constructors...]
        /// <summary> 생성자 </summary>
        public SystemConfigManagementAuthorityRegisterViewModel(ViewModelBase? parentViewModel = null)
            : base(parentViewModel)
        {
            WhoAmI = "환경설정-권한관리-등록 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "권한 관리";

            var monthEndDate = DateTime.Now.EndOfDay();

            AllMenuGroupList = MainVM.AllMenuGroupList;
            AllMenuList = MainVM.AllMenuList;
            AllMenuGroupByMobileList = MainVM.AllMenuGroupByMobileList;
            AllMenuByMobileList = MainVM.AllMenuByMobileList;

            if (UserInfo.AsDeveloperRole)
                AuthorityTargetList = [AuthorityTarget.ALL, AuthorityTarget.고객사, AuthorityTarget.개발사];
            else
                AuthorityTargetList = [AuthorityTarget.ALL, AuthorityTarget.고객사];

            AuthorityTypeList = [AuthorityType.현장작업자, AuthorityType.운영자, AuthorityType.관리자, AuthorityType.슈퍼관리자];

            SystemConfigAuthorityInfoResultItem = new(this)
            {
                AuthorityItem = new(),
                MenuTemplateInfoList = [],
                MenuTemplateInfoByMobileList = []
            };
        }
        #endregion [Constructors...]

        #region [Properties...]
        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                if (SetProperty(ref _editMode, value))
                {
                    IsNotReadOnlyMode = true;

                    if (_editMode == EditModeType.MODIFY)
                    {
                        TitleText = "권한 관리 (수정)";
                        OkContents = FensaTia.Localization.Res.common_Save;
                    }
                    else if (_editMode == EditModeType.VIEW)
                    {
                        TitleText = "권한 관리";
                        OkContents = FensaTia.Localization.Res.common_Modify;
                        IsNotReadOnlyMode = false;
                    }
                    else
                    {
                        TitleText = "권한 관리";
                        OkContents = FensaTia.Localization.Res.common_Save;
                    }
                }
            }
        }

        public bool IsNotReadOnlyMode
        {
            get => _isNotReadOnlyMode;
            set => SetProperty(ref _isNotReadOnlyMode, value);
        }

        public SystemConfigQueryParameterDtoViewModel QueryParameterVM
        {
            get => _queryParameterVM;
            set => SetProperty(ref _queryParameterVM, value);
        }

        public SystemConfigAuthorityInfoResultDtoViewModel SystemConfigAuthorityInfoResultItem
        {
            get => _systemConfigAuthorityInfoResultItem;
            set => SetProperty(ref _systemConfigAuthorityInfoResultItem, value);
        }

        public IEnumerable<AuthorityTarget> AuthorityTargetList
        {
            get => _authorityTargetList;
            set => SetProperty(ref _authorityTargetList, value);
        }

        public AuthorityTarget AuthorityTargetSelected
        {
            get => _authorityTargetSelected;
            set
            {
                if (SetProperty(ref _authorityTargetSelected, value))
                {
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.AuthorityTarget = _authorityTargetSelected;
                    }

                    switch (_authorityTargetSelected)
                    {
                        case AuthorityTarget.개발사:
                            AuthorityTypeList = [AuthorityType.슈퍼관리자];
                            break;
                        case AuthorityTarget.고객사:
                            AuthorityTypeList = [AuthorityType.현장작업자, AuthorityType.운영자, AuthorityType.관리자, AuthorityType.슈퍼관리자];
                            break;
                        case AuthorityTarget.ALL:
                            AuthorityTypeList = [AuthorityType.현장작업자, AuthorityType.운영자];
                            break;
                    }
                    AuthorityTypeSelected = AuthorityTypeList.FirstOrDefault();
                    UpdateMenuPanel(_authorityTargetSelected, AuthorityTypeSelected);
                }
            }
        }

        public IEnumerable<AuthorityType> AuthorityTypeList
        {
            get => _authorityTypeList;
            set => SetProperty(ref _authorityTypeList, value);
        }

        public AuthorityType AuthorityTypeSelected
        {
            get => _authorityTypeSelected;
            set
            {
                if (SetProperty(ref _authorityTypeSelected, value))
                {
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.AuthorityType = _authorityTypeSelected;
                    }

                    switch (_authorityTypeSelected)
                    {
                        case AuthorityType.운영자:
                            break;
                        case AuthorityType.관리자:
                            break;
                        case AuthorityType.슈퍼관리자:
                            break;
                        case AuthorityType.현장작업자:
                            break;
                    }

                    UpdateMenuPanel(AuthorityTargetSelected, _authorityTypeSelected);
                }
            }
        }

        public string? AuthorityName
        {
            get => _authorityName;
            set
            {
                if (SetProperty(ref _authorityName, value))
                {
                    IsDuplicationCheckPassed = false;

                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.AuthorityName = _authorityName;
                    }
                }
            }
        }

        public string? Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        public bool IsDuplicationCheckPassed
        {
            get => _isDuplicationCheckPassed;
            set => SetProperty(ref _isDuplicationCheckPassed, value);
        }

        public bool IsPcShowPrivateInfo
        {
            get => _isPcShowPrivateInfo;
            set
            {
                if (SetProperty(ref _isPcShowPrivateInfo, value) && _isPcShowPrivateInfo)
                {
                    Overlay.ToastAsync("모든 수용가의 전화번호, 휴대폰번호가 표시 됩니다!", NotiLevel.NORMAL);
                }
            }
        }

        public bool UsePcMenu
        {
            get => _usePcMenu;
            set
            {
                if (SetProperty(ref _usePcMenu, value) && !_usePcMenu)
                {
                    Overlay.ToastAsync("PC 메뉴 사용권한 체크 해제 시 메뉴 목록 항목 선택 상태를 변경할 수 없습니다!", NotiLevel.NORMAL);
                }
            }
        }

        public bool UsePcMenuEnabled
        {
            get => _usePcMenuEnabled;
            set => SetProperty(ref _usePcMenuEnabled, value);
        }

        public int PcMenuTotalCount
        {
            get => _pcMenuTotalCount;
            set => SetProperty(ref _pcMenuTotalCount, value);
        }

        public int PcMenuSelectCount
        {
            get => _pcMenuSelectCount;
            set => SetProperty(ref _pcMenuSelectCount, value);
        }

        public int PcMenuSelectCountByServerQuery
        {
            get => _pcMenuSelectCountByServerQuery;
            set => SetProperty(ref _pcMenuSelectCountByServerQuery, value);
        }

        public bool IsMobileShowPrivateInfo
        {
            get => _isMobileShowPrivateInfo;
            set
            {
                if (SetProperty(ref _isMobileShowPrivateInfo, value) && _isMobileShowPrivateInfo)
                {
                    Overlay.ToastAsync("모든 수용가의 전화번호, 휴대폰번호가 표시 됩니다!", NotiLevel.NORMAL);
                }
            }
        }

        public bool UseMobileMenu
        {
            get => _useMobileMenu;
            set
            {
                if (SetProperty(ref _useMobileMenu, value) && !_useMobileMenu)
                {
                    Overlay.ToastAsync("Mobile 메뉴 사용권한 체크 해제 시 메뉴 목록 항목 선택 상태를 변경할 수 없습니다!", NotiLevel.NORMAL);
                }
            }
        }

        public bool UseMobileMenuEnabled
        {
            get => _useMobileMenuEnabled;
            set => SetProperty(ref _useMobileMenuEnabled, value);
        }

        public int MobileMenuTotalCount
        {
            get => _mobileMenuTotalCount;
            set => SetProperty(ref _mobileMenuTotalCount, value);
        }

        public int MobileMenuSelectCount
        {
            get => _mobileMenuSelectCount;
            set => SetProperty(ref _mobileMenuSelectCount, value);
        }

        public int MobileMenuSelectCountByServerQuery
        {
            get => _mobileMenuSelectCountByServerQuery;
            set => SetProperty(ref _mobileMenuSelectCountByServerQuery, value);
        }

        public string? SearchKeyword
        {
            get => _searchKeyword;
            set
            {
                if (SetProperty(ref _searchKeyword, value) &&
                    !MenuGroupList.IsNullOrEmpty())
                {
                    MenuGroupItemCollectionView?.Refresh();

                    foreach (var item in MenuGroupList)
                    {
                        item.ItemCollectionView?.Refresh();
                    }
                }
            }
        }

        public ObservableCollection<TreeViewItemByMenuTypeViewModel> MenuGroupList
        {
            get => _menuGroupList;
            set => SetProperty(ref _menuGroupList, value);
        }

        public ListCollectionView? MenuGroupItemCollectionView
        {
            get
            {
                if (_menuGroupItemCollectionView == null)
                {
                    _menuGroupItemCollectionView = CollectionViewSource.GetDefaultView(MenuGroupList) as ListCollectionView;
                    _menuGroupItemCollectionView!.Filter = SearchFilter;
                    _menuGroupItemCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription("Payload"));

                    ((INotifyCollectionChanged)_menuGroupItemCollectionView!).CollectionChanged += (sender, e) =>
                    {
                        switch (e.Action)
                        {
                            case NotifyCollectionChangedAction.Add:
                                if (e.NewItems != null)
                                {
                                    foreach (TreeViewItemByMenuTypeViewModel item in e.NewItems)
                                    {
                                        item.ItemCollectionView.Filter = null;
                                        item.ItemCollectionView.Filter = SearchFilter;
                                    }
                                }
                                break;
                        }
                    };
                }

                return _menuGroupItemCollectionView;
            }
            set => SetProperty(ref _menuGroupItemCollectionView, value);
        }

        public string? SearchKeywordByMobile
        {
            get => _searchKeywordByMobile;
            set
            {
                if (SetProperty(ref _searchKeywordByMobile, value) &&
                    !MenuGroupByMobileList.IsNullOrEmpty())
                {
                    MenuGroupItemByMobileCollectionView?.Refresh();

                    foreach (var item in MenuGroupByMobileList)
                    {
                        item.ItemCollectionView?.Refresh();
                    }
                }
            }
        }

        public ObservableCollection<TreeViewItemByMenuTypeMobileViewModel> MenuGroupByMobileList
        {
            get => _menuGroupByMobileList;
            set => SetProperty(ref _menuGroupByMobileList, value);
        }

        public ListCollectionView? MenuGroupItemByMobileCollectionView
        {
            get
            {
                if (_menuGroupItemByMobileCollectionView == null)
                {
                    _menuGroupItemByMobileCollectionView = CollectionViewSource.GetDefaultView(MenuGroupByMobileList) as ListCollectionView;
                    _menuGroupItemByMobileCollectionView!.Filter = SearchFilterByMobile;
                    _menuGroupItemByMobileCollectionView?.GroupDescriptions.Add(new PropertyGroupDescription("Payload"));

                    ((INotifyCollectionChanged)_menuGroupItemByMobileCollectionView!).CollectionChanged += (sender, e) =>
                    {
                        switch (e.Action)
                        {
                            case NotifyCollectionChangedAction.Add:
                                if (e.NewItems != null)
                                {
                                    foreach (TreeViewItemByMenuTypeMobileViewModel item in e.NewItems)
                                    {
                                        item.ItemCollectionView.Filter = null;
                                        item.ItemCollectionView.Filter = SearchFilterByMobile;
                                    }
                                }
                                break;
                        }
                    };
                }

                return _menuGroupItemByMobileCollectionView;
            }
            set => SetProperty(ref _menuGroupItemByMobileCollectionView, value);
        }

        /// <summary>
        /// 전체 메뉴 그룹 리스트
        /// </summary>
        public ObservableCollection<BaseFunctionMenuItemGroupViewModel<MenuType>> AllMenuGroupList
        {
            get => _allMenuGroupList;
            set => SetProperty(ref _allMenuGroupList, value);
        }

        public IEnumerable<MenuType>? AllMenuGroupTypeList
        {
            get => _allMenuGroupTypeList = AllMenuGroupList.Select(i => i.MenuGroupID).ToList();
        }

        /// <summary>
        /// 전체 메뉴 리스트
        /// </summary>
        public ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>> AllMenuList
        {
            get => _allMenuList;
            set => SetProperty(ref _allMenuList, value);
        }

        public IEnumerable<MenuType>? AllMenuTypeList
        {
            get => _allMenuTypeList = AllMenuList.Select(i => i.MenuID).ToList();
        }

        /// <summary>
        /// 전체 메뉴 그룹 리스트(모바일)
        /// </summary>
        public ObservableCollection<BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>> AllMenuGroupByMobileList
        {
            get => _allMenuGroupByMobileList;
            set => SetProperty(ref _allMenuGroupByMobileList, value);
        }

        public IEnumerable<MenuTypeMobile>? AllMenuGroupByMobileTypeList
        {
            get => _allMenuGroupByMobileTypeList = AllMenuGroupByMobileList.Select(i => i.MenuGroupID).ToList();
        }

        /// <summary>
        /// 전체 메뉴 리스트(모바일)
        /// </summary>
        public ObservableCollection<BaseFunctionMenuItemViewModel<MenuTypeMobile>> AllMenuByMobileList
        {
            get => _allMenuByMobileList;
            set => SetProperty(ref _allMenuByMobileList, value);
        }

        public IEnumerable<MenuTypeMobile>? AllMenuByMobileTypeList
        {
            get => _allMenuByMobileTypeList = AllMenuByMobileList.Select(i => i.MenuID).ToList();
        }

        public ICommand ResetInActiveStatusCommand
        {
            get => _resetInActiveStatusCommand ?? (_resetInActiveStatusCommand = new RelayCommand<object>(OnResetInActiveStatus, CanResetInActiveStatus));
        }

        public ICommand CheckDuplicationCommand
        {
            get => _checkDuplicationCommand ?? (_checkDuplicationCommand = new RelayCommand<object>(OnCheckDuplication, CanCheckDuplication));
        }

        public ICommand TogglePcMenuItemsCommand
        {
            get => _togglePcMenuItemsCommand ?? (_togglePcMenuItemsCommand = new RelayCommand<object>(OnTogglePcMenuItems, CanTogglePcMenuItems));
        }

        public ICommand PcMenuItemsSelectionChangedCommand
        {
            get => _pcMenuItemsSelectionChangedCommand ?? (_pcMenuItemsSelectionChangedCommand = new RelayCommand<object>(OnPcMenuItemsSelectionChanged));
        }

        public ICommand ToggleMobileMenuItemsCommand
        {
            get => _toggleMobileMenuItemsCommand ?? (_toggleMobileMenuItemsCommand = new RelayCommand<object>(OnToggleMobileMenuItems, CanToggleMobileMenuItems));
        }

        public ICommand MobileMenuItemsSelectionChangedCommand
        {
            get => _mobileMenuItemsSelectionChangedCommand ?? (_mobileMenuItemsSelectionChangedCommand = new RelayCommand<object>(OnMobileMenuItemsSelectionChanged));
        }
        #endregion [Properties...]

        #region [Methods...]

        private bool CanResetInActiveStatus(object obj)
        {
            if (SystemConfigAuthorityInfoResultItem == null ||
                SystemConfigAuthorityInfoResultItem.AuthorityItem == null ||
                SystemConfigAuthorityInfoResultItem.AuthorityItem.IsUse)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private async void OnResetInActiveStatus(object obj)
        {
            string? errorLog = null;

            try
            {
                if (!CanResetInActiveStatus(obj))
                {
                    return;
                }

                LogUtil.AddLog($"비활성 해제(복구): obj={obj}");

                if (SystemConfigAuthorityInfoResultItem.AuthorityItem.IsUse)
                {
                    DialogManager.Alert(Overlay, "이미 활성화된 권한입니다.");
                    return;
                }

                var asConfirm = DialogManager.Confirm(Overlay, "비활성 상태를 해제(복구) 하시겠습니까?");
                Console.WriteLine($"확인메시지 결과={asConfirm}");
                if (asConfirm == DialogReturnType.YES)
                {
                    await RunActionInProgressAsync
                    (
                        async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                            var authorityIDs = new List<int>() { SystemConfigAuthorityInfoResultItem.AuthorityItem.AuthorityId };

                            progress?.Report("비활성 해제(복구)");
                            var result = await MainVM.DataQueryConfigSetAuthorityActivation(authorityIDs, true, SetType.UPDATE, true, true, false);
                            var queryResult = result.QueryResult;
                            if (queryResult.IsSuccess == true)
                            {
                                var successList = result.ResultData.SuccessList;
                                var failList = result.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                                if (failList.Any())
                                {
                                    errorLog = $"비활성 해제(복구) 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }

                            }
                            else
                            {
                                errorLog = result.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                            }

                            progress?.Report($"{FensaTia.Localization.Res.common_End}");

                        }, FensaTia.Localization.Res.common_OnQuery, true
                    );

                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                    else
                    {
                        //갱신 요청
                        MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>([MenuType.환경설정_권한관리, MenuType.환경설정_권한관리_등록수정]));
                    }

                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanCheckDuplication(object obj)
        {
            return true;
        }

        private async void OnCheckDuplication(object obj)
        {
            string? errorLog = null;

            try
            {
                if (!CanCheckDuplication(obj))
                {
                    return;
                }

                LogUtil.AddLog($"중복 체크: obj={obj}");

                if (SystemConfigAuthorityInfoResultItem == null)
                {
                    DialogManager.Alert(Overlay, "권한정보 설정 객체가 없습니다!");
                    return;
                }

                if (AuthorityTargetSelected == AuthorityTarget.Unknown)
                {
                    DialogManager.Alert(Overlay, "권한대상이 선택되지 않았습니다.");
                    return;
                }

                if (AuthorityTypeSelected == AuthorityType.Unknown)
                {
                    DialogManager.Alert(Overlay, "권한타입이 선택되지 않았습니다.");
                    return;
                }

                AuthorityName = AuthorityName?.Trim();
                Note = Note?.Trim();

                if (string.IsNullOrWhiteSpace(AuthorityName))
                {
                    DialogManager.Alert(Overlay, "권한명을 입력하세요!");
                    return;
                }

                if (_authorityNameMaxLength < AuthorityName.Length)
                {
                    DialogManager.Alert(Overlay, $"{FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_authorityNameMaxLength}");
                    return;
                }

                if (_authorityNameMinLength > AuthorityName.Length)
                {
                    DialogManager.Alert(Overlay, $"{FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_authorityNameMinLength}");
                    return;
                }

                await RunActionInProgressAsync
                (
                    async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                        progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                        var authIDs = new List<int>();
                        authIDs.Add(SystemConfigAuthorityInfoResultItem.AuthorityItem.AuthorityId);

                        progress?.Report("중복 확인");

                        var result = await MainVM.DataQueryConfigAuthorityDuplicationCheck(QueryParameterVM, false);
                        var queryResult = result.QueryResult;
                        if (queryResult.IsSuccess == true)
                        {
                            if (result.ResultData == true)
                            {
                                //중복 있음
                                IsDuplicationCheckPassed = false;
                                DialogManager.Alert(Overlay, "중복된 권한명이 존재합니다.");
                            }
                            else
                            {
                                //중복 없음
                                IsDuplicationCheckPassed = true;
                                DialogManager.Alert(Overlay, "중복된 권한명이 없습니다.");
                            }
                        }
                        else
                        {
                            errorLog = result.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }

                            IsDuplicationCheckPassed = false;
                        }

                        progress?.Report($"{FensaTia.Localization.Res.common_End}");

                    }, FensaTia.Localization.Res.common_OnQuery, true
                );

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanTogglePcMenuItems(object obj)
        {
            return true;
        }

        private async void OnTogglePcMenuItems(object obj)
        {
            if (!CanTogglePcMenuItems(obj))
            {
                return;
            }

            LogUtil.AddLog($"PC 메뉴 항목 토글: obj={obj}");

            if (obj is bool asChecked)
            {
                try
                {
                    if (!MenuGroupList.IsNullOrEmpty())
                    {
                        foreach (var item in MenuGroupList)
                        {
                            PcMenuItemCheckToggle(item, asChecked);
                        }

                        PcMenuSelectCount = MenuGroupList.SelectMany(i => i.ChildrenNodeItems)
                                                           .Where(i => i.IsChecked)
                                                           ?.Count() ?? 0;
                    }
                }
                catch (Exception e)
                {
                    LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                }
            }
        }

        private void OnPcMenuItemsSelectionChanged(object obj)
        {
            LogUtil.AddLog($"PC 메뉴 항목 선택: obj={obj}");

            if (obj is TreeViewItemByMenuTypeViewModel item)
            {
                if (EditMode == EditModeType.VIEW)
                {
                    return;
                }

                if (!UsePcMenu)
                {
                    return;
                }

                var asChecked = !item.IsChecked;

                PcMenuItemCheckToggle(item, asChecked);

                if (!MenuGroupList.IsNullOrEmpty())
                {
                    PcMenuSelectCount = MenuGroupList.SelectMany(i => i.ChildrenNodeItems)
                                                       .Where(i => i.IsChecked)
                                                       ?.Count() ?? 0;
                }
            }
        }

        private bool CanToggleMobileMenuItems(object obj)
        {
            if (obj is bool asChecked)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private async void OnToggleMobileMenuItems(object obj)
        {
            if (!CanToggleMobileMenuItems(obj))
            {
                return;
            }

            LogUtil.AddLog($"Mobile 메뉴 항목 토글: obj={obj}");

            if (obj is bool asChecked)
            {
                try
                {
                    if (!MenuGroupByMobileList.IsNullOrEmpty())
                    {
                        foreach (var item in MenuGroupByMobileList)
                        {
                            MobileMenuItemCheckToggle(item, asChecked);
                        }

                        MobileMenuSelectCount = MenuGroupByMobileList.SelectMany(i => i.ChildrenNodeItems)
                                                                       .Where(i => i.IsChecked)
                                                                       ?.Count() ?? 0;
                    }
                }
                catch (Exception e)
                {
                    LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                }
            }
        }

        private void OnMobileMenuItemsSelectionChanged(object obj)
        {
            LogUtil.AddLog($"Mobile 메뉴 항목 선택: obj={obj}");

            if (obj is TreeViewItemByMenuTypeMobileViewModel item)
            {
                if (EditMode == EditModeType.VIEW)
                {
                    return;
                }

                if (!UseMobileMenu)
                {
                    return;
                }

                var asChecked = !item.IsChecked;

                MobileMenuItemCheckToggle(item, asChecked);

                if (!MenuGroupByMobileList.IsNullOrEmpty())
                {
                    MobileMenuSelectCount = MenuGroupByMobileList.SelectMany(i => i.ChildrenNodeItems)
                                                                   .Where(i => i.IsChecked)
                                                                   ?.Count() ?? 0;
                }
            }
        }

        public override async void Ok(object obj)
        {
            string? errorLog = null;

            try
            {
                LogUtil.AddLog($" {OkContents}");

                var userInfo = UserInfo;
                var nowDate = DateTime.Now;

                //조회모드
                if (EditMode == EditModeType.VIEW)
                {
                    EditMode = EditModeType.MODIFY;
                    return;
                }

                if (SystemConfigAuthorityInfoResultItem == null)
                {
                    DialogManager.Alert(Overlay, "권한정보 설정 객체가 없습니다!");
                    return;
                }

                if (AuthorityTargetSelected == AuthorityTarget.Unknown)
                {
                    DialogManager.Alert(Overlay, "권한대상이 선택되지 않았습니다.");
                    return;
                }

                if (AuthorityTypeSelected == AuthorityType.Unknown)
                {
                    DialogManager.Alert(Overlay, "권한타입이 선택되지 않았습니다.");
                    return;
                }

                if (AuthorityTargetList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, "구분 항목이 없습니다! -> 진입불가");
                    return;
                }

                AuthorityName = AuthorityName?.Trim();
                Note = Note?.Trim();

                if (string.IsNullOrWhiteSpace(AuthorityName))
                {
                    DialogManager.Alert(Overlay, "권한명을 입력하세요!");
                    return;
                }

                if (_authorityNameMaxLength < AuthorityName.Length)
                {
                    DialogManager.Alert(Overlay, $"권한명: {FensaTia.Localization.Res.common_ExceedMaxLength}\r\n- {FensaTia.Localization.Res.common_MaxLength}: {_authorityNameMaxLength}");
                    return;
                }

                if (_authorityNameMinLength > AuthorityName.Length)
                {
                    DialogManager.Alert(Overlay, $"권한명: {FensaTia.Localization.Res.common_BelowMinLength}\r\n- {FensaTia.Localization.Res.common_MinLength}: {_authorityNameMinLength}");
                    return;
                }

                if (EditMode != EditModeType.MODIFY && !IsDuplicationCheckPassed)
                {
                    DialogManager.Alert(Overlay, "중복 검사를 수행하세요!");
                    return;
                }

                if (!UsePcMenu && !UseMobileMenu)
                {
                    DialogManager.Alert(Overlay, "메뉴 사용 권한을 선택하세요!");
                    return;
                }

                if (UsePcMenu && PcMenuSelectCount <= 0)
                {
                    DialogManager.Alert(Overlay, "PC 메뉴 항목을 선택하세요!");
                    return;
                }

                if (UseMobileMenu && MobileMenuSelectCount <= 0)
                {
                    DialogManager.Alert(Overlay, "Mobile 메뉴 항목을 선택하세요!");
                    return;
                }

                var asConfirm = DialogManager.ConfirmSave(Overlay, FensaTia.Localization.Res.common_SaveAsk);
                Console.WriteLine($"확인메시지 결과={asConfirm}");
                if (asConfirm == DialogReturnType.YES)
                {
                    await RunActionInProgressAsync
                    (
                        async progress =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                            var setType = SetType.INSERT;
                            if (EditMode == EditModeType.MODIFY)
                            {
                                setType = SetType.UPDATE;
                            }
                            else
                            {
                                SystemConfigAuthorityInfoResultItem.AuthorityItem.IsUse = true;
                            }

                            progress?.Report("권한설정");
                            SystemConfigAuthorityInfoResultItem.AuthorityItem.AuthorityTarget = AuthorityTargetSelected;
                            SystemConfigAuthorityInfoResultItem.AuthorityItem.AuthorityType = AuthorityTypeSelected;
                            SystemConfigAuthorityInfoResultItem.AuthorityItem.AuthorityName = AuthorityName;
                            SystemConfigAuthorityInfoResultItem.AuthorityItem.Note = Note;
                            SystemConfigAuthorityInfoResultItem.AuthorityItem.IsPcUser = UsePcMenu;
                            SystemConfigAuthorityInfoResultItem.AuthorityItem.IsMobileUser = UseMobileMenu;

                            if (UsePcMenu)
                            {
                                SystemConfigAuthorityInfoResultItem.AuthorityItem.IsPcShowPrivateInfo = IsPcShowPrivateInfo;
                            }
                            else
                            {
                                SystemConfigAuthorityInfoResultItem.AuthorityItem.IsPcShowPrivateInfo = false;
                            }

                            if (UseMobileMenu)
                            {
                                SystemConfigAuthorityInfoResultItem.AuthorityItem.IsMobileShowPrivateInfo = IsMobileShowPrivateInfo;
                            }
                            else
                            {
                                SystemConfigAuthorityInfoResultItem.AuthorityItem.IsMobileShowPrivateInfo = false;
                            }

                            SystemConfigAuthorityInfoResultItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowDate, UserInfo);

                            if (SystemConfigAuthorityInfoResultItem.AuthorityItem != null)
                            {
                                if (SystemConfigAuthorityInfoResultItem.AuthorityItem.SaveTime <= DateTime.UnixEpoch)
                                {
                                    SystemConfigAuthorityInfoResultItem.AuthorityItem.SaveTime = nowDate;
                                }

                                if (string.IsNullOrWhiteSpace(SystemConfigAuthorityInfoResultItem.AuthorityItem.SaveUserID))
                                {
                                    SystemConfigAuthorityInfoResultItem.AuthorityItem.SaveUserID = UserInfo.UserID;
                                    SystemConfigAuthorityInfoResultItem.AuthorityItem.SaveUserSequenceID = UserInfo.UserSeqId;

                                    if (UserInfo != null)
                                        SystemConfigAuthorityInfoResultItem.AuthorityItem.SaveUserInfo = UserInfo;
                                }

                                SystemConfigAuthorityInfoResultItem.AuthorityItem.ModifyTime = nowDate;
                                SystemConfigAuthorityInfoResultItem.AuthorityItem.ModifyUserID = UserInfo.UserID;
                                SystemConfigAuthorityInfoResultItem.AuthorityItem.ModifyUserSequenceID = UserInfo.UserSeqId;

                                if (UserInfo != null)
                                    SystemConfigAuthorityInfoResultItem.AuthorityItem.ModifyUserInfo = UserInfo;
                            }

                            if (!MenuGroupList.IsNullOrEmpty())
                            {
                                var addTmepMenuTypeList = MenuGroupList.SelectMany(i => i.ChildrenNodeItems)
                                                                              .Where(i => i.IsChecked)
                                                                              ?.Cast<TreeViewItemByMenuTypeViewModel>() ?? [];
                                List<MenuTemplateItemInfo> addTmepMenuTypeInfoList = [];

                                foreach (var item in addTmepMenuTypeList)
                                {
                                    var tmepMenuTypeInfo = item.Payload;
                                    if (tmepMenuTypeInfo.SaveTime <= DateTime.UnixEpoch)
                                    {
                                        tmepMenuTypeInfo.SaveTime = nowDate;
                                    }

                                    if (string.IsNullOrWhiteSpace(tmepMenuTypeInfo.SaveUserID))
                                    {
                                        tmepMenuTypeInfo.SaveUserID = UserInfo.UserID;
                                        tmepMenuTypeInfo.SaveUserSequenceID = UserInfo.UserSeqId;

                                        if (UserInfo != null)
                                            tmepMenuTypeInfo.SaveUserInfo = UserInfo;
                                    }

                                    tmepMenuTypeInfo.ModifyTime = nowDate;
                                    tmepMenuTypeInfo.ModifyUserID = UserInfo.UserID;
                                    tmepMenuTypeInfo.ModifyUserSequenceID = UserInfo.UserSeqId;

                                    if (UserInfo != null)
                                        tmepMenuTypeInfo.ModifyUserInfo = UserInfo;

                                    addTmepMenuTypeInfoList.Add(tmepMenuTypeInfo);
                                }

                                SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList = addTmepMenuTypeInfoList;
                            }

                            if (!MenuGroupByMobileList.IsNullOrEmpty())
                            {
                                var addTmepMenuTypeList = MenuGroupByMobileList.SelectMany(i => i.ChildrenNodeItems)
                                                                                      .Where(i => i.IsChecked)
                                                                                      ?.Cast<TreeViewItemByMenuTypeMobileViewModel>() ?? [];
                                List<MenuTemplateItemInfo> addTmepMenuTypeInfoList = [];

                                foreach (var item in addTmepMenuTypeList)
                                {
                                    var tmepMenuTypeInfo = item.Payload;
                                    if (tmepMenuTypeInfo.SaveTime <= DateTime.UnixEpoch)
                                    {
                                        tmepMenuTypeInfo.SaveTime = nowDate;
                                    }

                                    if (string.IsNullOrWhiteSpace(tmepMenuTypeInfo.SaveUserID))
                                    {
                                        tmepMenuTypeInfo.SaveUserID = UserInfo.UserID;
                                        tmepMenuTypeInfo.SaveUserSequenceID = UserInfo.UserSeqId;

                                        if (UserInfo != null)
                                            tmepMenuTypeInfo.SaveUserInfo = UserInfo;
                                    }

                                    tmepMenuTypeInfo.ModifyTime = nowDate;
                                    tmepMenuTypeInfo.ModifyUserID = UserInfo.UserID;
                                    tmepMenuTypeInfo.ModifyUserSequenceID = UserInfo.UserSeqId;

                                    if (UserInfo != null)
                                        tmepMenuTypeInfo.ModifyUserInfo = UserInfo;

                                    addTmepMenuTypeInfoList.Add(tmepMenuTypeInfo);
                                }

                                SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList = addTmepMenuTypeInfoList;
                            }

                            var result = await MainVM.DataQueryConfigSetAuthorityInfo(SystemConfigAuthorityInfoResultItem, setType);
                            var queryResult = result.QueryResult;
                            if (queryResult.IsSuccess == true)
                            {
                                var isSuccess = result.ResultData.IsSuccess;
                                var fileItem = result.ResultData.Data;
                                LogUtil.AddLog($"isSuccess={isSuccess} / fileItem={fileItem}");
                                if (isSuccess != true)
                                {
                                    errorLog = string.IsNullOrWhiteSpace(result.ErrorLog) ? "권한 정보 저장에 실패했습니다." : result.ErrorLog;
                                }
                                //갱신 요청
                                MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>([MenuType.환경설정_권한관리]));
                            }
                            else
                            {
                                errorLog = result.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                            }

                            progress?.Report($"{FensaTia.Localization.Res.common_End}");

                        }, FensaTia.Localization.Res.common_OnQuery, true
                    );

                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                    else
                    {
                        base.Ok(obj); // -> 창 닫기
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
            finally
            {
                LogStr = string.Empty; IsBusy = false;
            }
        }

        public override void Cancel(object obj)
        {
            var asConfirm = DialogManager.Confirm(Overlay, FensaTia.Localization.Res.common_ExitNoSaveAsk2);
            Console.WriteLine($"확인메시지 결과={asConfirm}");
            if (asConfirm == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                IsBusy = true;

                var cancelTokenSource = new System.Threading.CancellationTokenSource();
                var nowDate = DateTime.Now;

                if (loadParam is ITuple tuple && tuple.Length == 2 &&
                    tuple[0] is SystemConfigQueryParameterDtoViewModel queryParameter &&
                    tuple[1] is EditModeType editMode)
                {
                    QueryParameterVM = queryParameter;
                    EditMode = editMode;
                }
                else
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                //수정모드 or 조회 모드(읽기전용)
                if (EditMode == EditModeType.MODIFY || EditMode == EditModeType.VIEW)
                {
                    await QueryAsync(QueryParameterVM);
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr!, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr!);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = string.Empty; IsBusy = false; LogStr = null;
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

            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                if (message != null && message.TargetList.Contains(MenuType.환경설정_권한관리_등록수정))
                {
                    await ReLoadAsync(null);
                }
            });
        }

        public override void Destroyed()
        {
            base.Destroyed();

            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }

        public async Task QueryAsync(SystemConfigQueryParameterDtoViewModel queryParam)
        {
            string? errorLog = null;

            try
            {
                LogStr = null;

                if (queryParam == null)
                {
                    LogStr = "조회 파라미터가 없습니다!";
                }
                else
                {
                    await RunActionInProgressAsync
                    (
                        async progress =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report($"{FensaTia.Localization.Res.common_Begin}");

                            var result = await MainVM.DataQueryConfigGetAuthorityInfo(queryParam);
                            var queryResult = result.QueryResult;
                            if (queryResult.IsSuccess == true)
                            {
                                SystemConfigAuthorityInfoResultItem = result.ResultData;

                                if (SystemConfigAuthorityInfoResultItem == null)
                                {
                                    Overlay.ToastAsync("응답 권한정보 객체가 NULL입니다.", NotiLevel.NORMAL);
                                }
                                else
                                {
                                    if (IsDebugMode)
                                    {
                                        LogUtil.AddLog($"{SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.Select(i => new ValueTuple<int, string>(i.MenuId, i.MenuName)).AggregatedPrint(separator: "\r\n")}");
                                    }

                                    PcMenuSelectCount = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.Count();
                                    PcMenuSelectCountByServerQuery = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.Count();

                                    MobileMenuSelectCount = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.Count();
                                    MobileMenuSelectCountByServerQuery  = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.Count();

                                    AuthorityTargetSelected = SystemConfigAuthorityInfoResultItem.AuthorityItem.AuthorityTarget;
                                    AuthorityTypeSelected = SystemConfigAuthorityInfoResultItem.AuthorityItem.AuthorityType;
                                    AuthorityName = SystemConfigAuthorityInfoResultItem.AuthorityItem.AuthorityName;
                                    IsPcShowPrivateInfo = SystemConfigAuthorityInfoResultItem.AuthorityItem.IsPcShowPrivateInfo;
                                    IsMobileShowPrivateInfo = SystemConfigAuthorityInfoResultItem.AuthorityItem.IsMobileShowPrivateInfo;
                                    Note = SystemConfigAuthorityInfoResultItem.AuthorityItem.Note;                                    

                                    UsePcMenu = SystemConfigAuthorityInfoResultItem.AuthorityItem.IsPcUser;
                                    UseMobileMenu = SystemConfigAuthorityInfoResultItem.AuthorityItem.IsMobileUser;

                                    if (!UserInfo.AsCompanyRole)
                                    {
                                        var asDevelopUser = MainVM.AppConfig.UserInfo.AsDeveloperRole;
                                        var isMyAuthority = UserInfo.AsHighCouncil;
                                    }

                                }
                            }
                            else
                            {
                                errorLog = result.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n- {queryResult.ResultCode}({FensaTia.Localization.Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                                }
                            }

                            progress?.Report($"{FensaTia.Localization.Res.common_End}");

                        }, FensaTia.Localization.Res.common_OnQuery, true
                    );
                }

                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogStr = errorLog;
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;

                    LogUtil.AddLog(LogStr!, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr!);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = string.Empty; IsBusy = false;
            }
        }

        /// <summary>
        /// 메뉴 항목 패널 업데이트
        /// </summary>
        private void UpdateMenuPanel(AuthorityTarget authorityTargetSelected, AuthorityType authorityTypeSelected)
        {
            MenuGroupList.Clear();

            TreeViewItemByMenuTypeViewModel? tree1Item = null;
            TreeViewItemByMenuTypeViewModel? tree2Item = null;
            TreeViewItemByMenuTypeMobileViewModel? tree3Item = null;
            TreeViewItemByMenuTypeMobileViewModel? tree4Item = null;


            #region PC 메뉴 항목 추가
            foreach (var menuGroup in AllMenuGroupList)
            {
                if (menuGroup.MenuGroupID == MenuType.환경설정)
                {
                    continue;
                }

                //그룹
                var menuItemGroupName = UtilExtensions.GetDisplayAttributeInfo(menuGroup.MenuGroupID, DisplayAttrType.NAME);
                var menuItemGroupDesc = UtilExtensions.GetDisplayAttributeInfo(menuGroup.MenuGroupID, DisplayAttrType.DESCRIPTION);
                var menuItemGroupType = UtilExtensions.GetDisplayAttributeInfo(menuGroup.MenuGroupID, DisplayAttrType.GROUPNAME);

                if (authorityTargetSelected == AuthorityTarget.ALL)
                {
                    var as_All = menuItemGroupType.Split("/")[1];
                    if (as_All != "ALL")
                    {
                        continue;
                    }
                }

                tree1Item = new(new MenuTemplateItemInfo()
                {
                    MenuId = (int)menuGroup.MenuGroupID,
                    MenuType = Enum.IsDefined(typeof(MenuType), menuGroup.MenuGroupID) ? menuGroup.MenuGroupID : MenuType.NONE,
                    MenuName = menuItemGroupName,
                    MenuGroupName = menuItemGroupName,
                    NodeType = LanvoRix.NodeType.PC
                }
                    , parentNode: null
                    , displayName: menuItemGroupName
                    , isChecked: false
                );

                //메뉴
                var menuList = menuGroup.GroupedMenuItems;
                if (!menuList.IsNullOrEmpty())
                {
                    foreach (var menuItem in menuList)
                    {
                        if (menuItem.MenuID == MenuType.환경설정_기술지원)
                        {
                            continue;
                        }

                        //그룹
                        menuItemGroupName = UtilExtensions.GetDisplayAttributeInfo(menuItem.MenuID, DisplayAttrType.NAME);
                        menuItemGroupDesc = UtilExtensions.GetDisplayAttributeInfo(menuItem.MenuID, DisplayAttrType.DESCRIPTION);
                        menuItemGroupType = UtilExtensions.GetDisplayAttributeInfo(menuItem.MenuID, DisplayAttrType.GROUPNAME);

                        if (authorityTargetSelected == AuthorityTarget.ALL)
                        {
                            var as_All = menuItemGroupType.Split("/")[1];
                            if (as_All != "ALL")
                            {
                                continue;
                            }
                        }

                        tree2Item = new(new MenuTemplateItemInfo()
                        {
                            MenuId = (int)menuItem.MenuID,
                            MenuType = Enum.IsDefined(typeof(MenuType), menuItem.MenuID) ? menuItem.MenuID : MenuType.NONE,
                            MenuName = menuItemGroupName,
                            MenuGroupName = tree1Item.DisplayName, // 그룹명은 상위 항목으로서 메뉴 그룹명으로 변경
                            NodeType = LanvoRix.NodeType.PC
                        }
                                        , parentNode: tree1Item
                                        , displayName: menuItemGroupName
                                        , isChecked: false
                        );

                        tree1Item.ChildrenNodeItems.Add(tree2Item);
                    }
                }

                MenuGroupList.Add(tree1Item);
            }
            #endregion

            #region Mobile 메뉴 항목 추가
            MenuGroupByMobileList.Clear();

            foreach (var menuGroup in AllMenuGroupByMobileList)
            {
                //그룹
                var menuItemGroupName = UtilExtensions.GetDisplayAttributeInfo(menuGroup.MenuGroupID, DisplayAttrType.NAME);
                var menuItemGroupDesc = UtilExtensions.GetDisplayAttributeInfo(menuGroup.MenuGroupID, DisplayAttrType.DESCRIPTION);
                var menuItemGroupType = UtilExtensions.GetDisplayAttributeInfo(menuGroup.MenuGroupID, DisplayAttrType.GROUPNAME);

                if (authorityTargetSelected == AuthorityTarget.ALL)
                {
                    var as_All = menuItemGroupType.Split("/")[1];
                    if (as_All != "ALL")
                    {
                        continue;
                    }
                }

                tree3Item = new(new MenuTemplateItemInfo()
                {
                    MenuId = (int)menuGroup.MenuGroupID,
                    MenuType = Enum.IsDefined(typeof(MenuTypeMobile), menuGroup.MenuGroupID) ? menuGroup.MenuGroupID : default(MenuTypeMobile),
                    MenuName = menuItemGroupName,
                    MenuGroupName = menuItemGroupName,
                    NodeType = LanvoRix.NodeType.MOBILE
                }
                    , parentNode: null
                    , displayName: menuItemGroupName
                    , isChecked: false
                );

                //메뉴
                var menuList = menuGroup.GroupedMenuItems;
                if (!menuList.IsNullOrEmpty())
                {
                    foreach (var menuItem in menuList)
                    {
                        //그룹
                        menuItemGroupName = UtilExtensions.GetDisplayAttributeInfo(menuItem.MenuID, DisplayAttrType.NAME);
                        menuItemGroupDesc = UtilExtensions.GetDisplayAttributeInfo(menuItem.MenuID, DisplayAttrType.DESCRIPTION);
                        menuItemGroupType = UtilExtensions.GetDisplayAttributeInfo(menuItem.MenuID, DisplayAttrType.GROUPNAME);

                        if (authorityTargetSelected == AuthorityTarget.ALL)
                        {
                            var as_All = menuItemGroupType.Split("/")[1];
                            if (as_All != "ALL")
                            {
                                continue;
                            }
                        }

                        tree4Item = new(new MenuTemplateItemInfo()
                        {
                            MenuId = (int)menuItem.MenuID,
                            MenuType = Enum.IsDefined(typeof(MenuTypeMobile), menuItem.MenuID) ? menuItem.MenuID : default(MenuTypeMobile),
                            MenuName = menuItemGroupName,
                            MenuGroupName = tree3Item.DisplayName, // 그룹명은 상위 항목으로서 메뉴 그룹명으로 변경
                            NodeType = LanvoRix.NodeType.MOBILE
                        }
                                        , parentNode: tree3Item
                                        , displayName: menuItemGroupName
                                        , isChecked: false
                        );

                        tree3Item.ChildrenNodeItems.Add(tree4Item);
                    }
                }

                MenuGroupByMobileList.Add(tree3Item);
            }
            #endregion

            var menuGroupRoot = AllMenuGroupList.FirstOrDefault(i => i.MenuGroupID == MenuType.환경설정);
            var selectedMenusList = SystemConfigAuthorityInfoResultItem?.MenuTemplateInfoList?.Select(i => i.MenuType).ToList();
            var selectedMenusListByMobile = SystemConfigAuthorityInfoResultItem?.MenuTemplateInfoByMobileList?.Select(i => i.MenuType).ToList();

            if (authorityTargetSelected == AuthorityTarget.개발사)
            {
                UsePcMenuEnabled = false;
                UsePcMenu = true;
                UseMobileMenuEnabled = false;
                UseMobileMenu = true;

                //그룹
                if (menuGroupRoot != null)
                {
                    //그룹
                    var menuItemGroupName = UtilExtensions.GetDisplayAttributeInfo(menuGroupRoot.MenuGroupID, DisplayAttrType.NAME);

                    tree1Item = new(new MenuTemplateItemInfo()
                    {
                        MenuId = (int)menuGroupRoot.MenuGroupID,
                        MenuType = Enum.IsDefined(typeof(MenuType), menuGroupRoot.MenuGroupID) ? menuGroupRoot.MenuGroupID : MenuType.NONE,
                        MenuName = menuItemGroupName,
                        MenuGroupName = menuItemGroupName,
                        NodeType = LanvoRix.NodeType.PC
                    }
                        , parentNode: null
                        , displayName: menuItemGroupName
                        , isChecked: false
                    );

                    //메뉴
                    var menuList = menuGroupRoot.GroupedMenuItems;
                    if (!menuList.IsNullOrEmpty())
                    {
                        foreach (var menuItem in menuList)
                        {
                            //그룹
                            menuItemGroupName = UtilExtensions.GetDisplayAttributeInfo(menuItem.MenuID, DisplayAttrType.NAME);

                            tree2Item = new(new MenuTemplateItemInfo()
                            {
                                MenuId = (int)menuItem.MenuID,
                                MenuType = Enum.IsDefined(typeof(MenuType), menuItem.MenuID) ? menuItem.MenuID : MenuType.NONE,
                                MenuName = menuItemGroupName,
                                MenuGroupName = tree1Item.DisplayName, // 그룹명은 상위 항목으로서 메뉴 그룹명으로 변경
                                NodeType = LanvoRix.NodeType.PC
                            }
                                            , parentNode: tree1Item
                                            , displayName: menuItemGroupName
                                            , isChecked: false
                            );

                            tree1Item.ChildrenNodeItems.Add(tree2Item);
                        }
                    }

                    MenuGroupList.Add(tree1Item);
                }
                else
                {
                    throw new ArgumentException($"환경설정 메뉴 없음(PC)!: {authorityTargetSelected} {authorityTypeSelected} 권한");
                }

                #region PC 메뉴 항목 추가
                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.IsNullOrEmpty() &&
                    !MenuGroupList.IsNullOrEmpty() &&
                    !selectedMenusList.IsNullOrEmpty())
                {
                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.First().TemplateId;

                    foreach (var menuItem in MenuGroupList)
                    {
                        menuItem.Payload.TemplateId = templateID;

                        //자식항목
                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                        {
                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeViewModel>())
                            {
                                item.Payload.TemplateId = templateID;
                            }
                        }
                    }
                }
                #endregion

                #region Mobile 메뉴 항목 추가
                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.IsNullOrEmpty() &&
                    !MenuGroupByMobileList.IsNullOrEmpty() &&
                    !selectedMenusListByMobile.IsNullOrEmpty())
                {
                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.First().TemplateId;

                    foreach (var menuItem in MenuGroupByMobileList)
                    {
                        menuItem.Payload.TemplateId = templateID;

                        //자식항목
                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                        {
                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeMobileViewModel>())
                            {
                                item.Payload.TemplateId = templateID;
                            }
                        }
                    }
                }
                #endregion

                TogglePcMenuItemsCommand?.Execute(true);
                ToggleMobileMenuItemsCommand?.Execute(true);
            }
            else
            {
                if (authorityTargetSelected == AuthorityTarget.고객사)
                {
                    switch (authorityTypeSelected)
                    {
                        case AuthorityType.슈퍼관리자:
                            {
                                UsePcMenuEnabled = false;
                                UsePcMenu = true;
                                UseMobileMenuEnabled = false;
                                UseMobileMenu = true;

                                //그룹
                                if (menuGroupRoot != null)
                                {
                                    //그룹
                                    var menuItemGroupName = UtilExtensions.GetDisplayAttributeInfo(menuGroupRoot.MenuGroupID, DisplayAttrType.NAME);

                                    tree1Item = new(new MenuTemplateItemInfo()
                                    {
                                        MenuId = (int)menuGroupRoot.MenuGroupID,
                                        MenuType = Enum.IsDefined(typeof(MenuType), menuGroupRoot.MenuGroupID) ? menuGroupRoot.MenuGroupID : MenuType.NONE,
                                        MenuName = menuItemGroupName,
                                        MenuGroupName = menuItemGroupName,
                                        NodeType = LanvoRix.NodeType.PC
                                    }
                                        , parentNode: null
                                        , displayName: menuItemGroupName
                                        , isChecked: false
                                    );

                                    //메뉴
                                    var menuList = menuGroupRoot.GroupedMenuItems;
                                    if (!menuList.IsNullOrEmpty())
                                    {
                                        foreach (var menuItem in menuList)
                                        {
                                            if (menuItem.MenuID == MenuType.환경설정_기술지원)
                                            {
                                                continue;
                                            }

                                            //그룹
                                            var menuItemGroupName2 = UtilExtensions.GetDisplayAttributeInfo(menuItem.MenuID, DisplayAttrType.NAME);

                                            tree2Item = new(new MenuTemplateItemInfo()
                                            {
                                                MenuId = (int)menuItem.MenuID,
                                                MenuType = Enum.IsDefined(typeof(MenuType), menuItem.MenuID) ? menuItem.MenuID : MenuType.NONE,
                                                MenuName = menuItemGroupName2,
                                                MenuGroupName = tree1Item.DisplayName, // 그룹명은 상위 항목으로서 메뉴 그룹명으로 변경
                                                NodeType = LanvoRix.NodeType.PC
                                            }
                                                            , parentNode: tree1Item
                                                            , displayName: menuItemGroupName2
                                                            , isChecked: false
                                            );

                                            tree1Item.ChildrenNodeItems.Add(tree2Item);
                                        }
                                    }

                                    MenuGroupList.Add(tree1Item);
                                }
                                else
                                {
                                    throw new ArgumentException($"환경설정 메뉴 없음(PC)!: {authorityTargetSelected} {authorityTypeSelected} 권한");
                                }

                                #region PC 메뉴 항목 추가
                                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.IsNullOrEmpty() &&
                                    !MenuGroupList.IsNullOrEmpty() &&
                                    !selectedMenusList.IsNullOrEmpty())
                                {
                                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.First().TemplateId;

                                    foreach (var menuItem in MenuGroupList)
                                    {
                                        menuItem.Payload.TemplateId = templateID;

                                        //자식항목
                                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                                        {
                                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeViewModel>())
                                            {
                                                item.Payload.TemplateId = templateID;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region Mobile 메뉴 항목 추가
                                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.IsNullOrEmpty() &&
                                    !MenuGroupByMobileList.IsNullOrEmpty() &&
                                    !selectedMenusListByMobile.IsNullOrEmpty())
                                {
                                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.First().TemplateId;

                                    foreach (var menuItem in MenuGroupByMobileList)
                                    {
                                        menuItem.Payload.TemplateId = templateID;

                                        //자식항목
                                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                                        {
                                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeMobileViewModel>())
                                            {
                                                item.Payload.TemplateId = templateID;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                TogglePcMenuItemsCommand?.Execute(true);
                                ToggleMobileMenuItemsCommand?.Execute(true);
                            }
                            break;
                        case AuthorityType.관리자:
                            {
                                UsePcMenuEnabled = false;
                                UsePcMenu = true;
                                UseMobileMenuEnabled = false;
                                UseMobileMenu = true;

                                #region PC 메뉴 항목 추가
                                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.IsNullOrEmpty() &&
                                    !MenuGroupList.IsNullOrEmpty() &&
                                    !selectedMenusList.IsNullOrEmpty())
                                {
                                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.First().TemplateId;

                                    foreach (var menuItem in MenuGroupList)
                                    {
                                        menuItem.Payload.TemplateId = templateID;

                                        //자식항목
                                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                                        {
                                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeViewModel>())
                                            {
                                                item.Payload.TemplateId = templateID;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region Mobile 메뉴 항목 추가
                                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.IsNullOrEmpty() &&
                                    !MenuGroupByMobileList.IsNullOrEmpty() &&
                                    !selectedMenusListByMobile.IsNullOrEmpty())
                                {
                                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.First().TemplateId;

                                    foreach (var menuItem in MenuGroupByMobileList)
                                    {
                                        menuItem.Payload.TemplateId = templateID;

                                        //자식항목
                                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                                        {
                                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeMobileViewModel>())
                                            {
                                                item.Payload.TemplateId = templateID;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                TogglePcMenuItemsCommand?.Execute(true);
                                ToggleMobileMenuItemsCommand?.Execute(true);
                            }
                            break;
                        case AuthorityType.운영자:
                            {
                                UsePcMenuEnabled = true;
                                UsePcMenu = true;
                                UseMobileMenuEnabled = true;
                                UseMobileMenu = false;

                                #region PC 메뉴 항목 추가
                                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.IsNullOrEmpty() &&
                                    !MenuGroupList.IsNullOrEmpty() &&
                                    !selectedMenusList.IsNullOrEmpty())
                                {
                                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.First().TemplateId;

                                    foreach (var menuItem in MenuGroupList)
                                    {
                                        menuItem.Payload.TemplateId = templateID;

                                        //자식항목
                                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                                        {
                                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeViewModel>())
                                            {
                                                item.Payload.TemplateId = templateID;

                                                var asChecked = selectedMenusList!.Contains(item.Payload.MenuType);
                                                PcMenuItemCheckToggle(item, asChecked);
                                            }
                                        }
                                        else
                                        {
                                            var asChecked = selectedMenusList!.Contains(menuItem.Payload.MenuType);
                                            PcMenuItemCheckToggle(menuItem, asChecked);
                                        }
                                    }
                                }
                                #endregion

                                #region Mobile 메뉴 항목 추가
                                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.IsNullOrEmpty() &&
                                    !MenuGroupByMobileList.IsNullOrEmpty() &&
                                    !selectedMenusListByMobile.IsNullOrEmpty())
                                {
                                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.First().TemplateId;

                                    foreach (var menuItem in MenuGroupByMobileList)
                                    {
                                        menuItem.Payload.TemplateId = templateID;

                                        //자식항목
                                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                                        {
                                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeMobileViewModel>())
                                            {
                                                item.Payload.TemplateId = templateID;

                                                var asChecked = selectedMenusListByMobile!.Contains(item.Payload.MenuType);
                                                MobileMenuItemCheckToggle(item, asChecked);
                                            }
                                        }
                                        else
                                        {
                                            var asChecked = selectedMenusListByMobile!.Contains(menuItem.Payload.MenuType);
                                            MobileMenuItemCheckToggle(menuItem, asChecked);
                                        }
                                    }
                                }
                                #endregion
                            }
                            break;
                        case AuthorityType.현장작업자:
                            {
                                UsePcMenuEnabled = true;
                                UsePcMenu = false;
                                UseMobileMenuEnabled = true;
                                UseMobileMenu = true;

                                #region PC 메뉴 항목 추가
                                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.IsNullOrEmpty() &&
                                    !MenuGroupList.IsNullOrEmpty() &&
                                    !selectedMenusList.IsNullOrEmpty())
                                {
                                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.First().TemplateId;

                                    foreach (var menuItem in MenuGroupList)
                                    {
                                        menuItem.Payload.TemplateId = templateID;

                                        //자식항목
                                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                                        {
                                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeViewModel>())
                                            {
                                                item.Payload.TemplateId = templateID;

                                                var asChecked = selectedMenusList!.Contains(item.Payload.MenuType);
                                                PcMenuItemCheckToggle(item, asChecked);
                                            }
                                        }
                                        else
                                        {
                                            var asChecked = selectedMenusList!.Contains(menuItem.Payload.MenuType);
                                            PcMenuItemCheckToggle(menuItem, asChecked);
                                        }
                                    }
                                }
                                #endregion

                                #region Mobile 메뉴 항목 추가
                                if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.IsNullOrEmpty() &&
                                    !MenuGroupByMobileList.IsNullOrEmpty() &&
                                    !selectedMenusListByMobile.IsNullOrEmpty())
                                {
                                    var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.First().TemplateId;

                                    foreach (var menuItem in MenuGroupByMobileList)
                                    {
                                        menuItem.Payload.TemplateId = templateID;

                                        //자식항목
                                        if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                                        {
                                            foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeMobileViewModel>())
                                            {
                                                item.Payload.TemplateId = templateID;

                                                var asChecked = selectedMenusListByMobile!.Contains(item.Payload.MenuType);
                                                MobileMenuItemCheckToggle(item, asChecked);
                                            }
                                        }
                                        else
                                        {
                                            var asChecked = selectedMenusListByMobile!.Contains(menuItem.Payload.MenuType);
                                            MobileMenuItemCheckToggle(menuItem, asChecked);
                                        }
                                    }
                                }
                                #endregion
                            }
                            break;
                    }
                }

                if (authorityTargetSelected == AuthorityTarget.ALL)
                {
                    switch (authorityTypeSelected)
                    {
                        case AuthorityType.운영자:
                            UsePcMenuEnabled = true;
                            UsePcMenu = true;
                            UseMobileMenuEnabled = false;
                            UseMobileMenu = false;
                            break;
                        case AuthorityType.현장작업자:
                            UsePcMenuEnabled = false;
                            UsePcMenu = false;
                            UseMobileMenuEnabled = true;
                            UseMobileMenu = true;
                            break;
                    }

                    #region PC 메뉴 항목 추가
                    if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.IsNullOrEmpty() &&
                        !MenuGroupList.IsNullOrEmpty() &&
                        !selectedMenusList.IsNullOrEmpty())
                    {
                        var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoList.First().TemplateId;

                        foreach (var menuItem in MenuGroupList)
                        {
                            menuItem.Payload.TemplateId = templateID;

                            //자식항목
                            if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                            {
                                foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeViewModel>())
                                {
                                    item.Payload.TemplateId = templateID;

                                    var asChecked = selectedMenusList!.Contains(item.Payload.MenuType);
                                    PcMenuItemCheckToggle(item, asChecked);
                                }
                            }
                            else
                            {
                                var asChecked = selectedMenusList!.Contains(menuItem.Payload.MenuType);
                                PcMenuItemCheckToggle(menuItem, asChecked);
                            }
                        }
                    }
                    #endregion

                    #region Mobile 메뉴 항목 추가
                    if (!SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.IsNullOrEmpty() &&
                        !MenuGroupByMobileList.IsNullOrEmpty() &&
                        !selectedMenusListByMobile.IsNullOrEmpty())
                    {
                        var templateID = SystemConfigAuthorityInfoResultItem.MenuTemplateInfoByMobileList.First().TemplateId;

                        foreach (var menuItem in MenuGroupByMobileList)
                        {
                            menuItem.Payload.TemplateId = templateID;

                            //자식항목
                            if (!menuItem.ChildrenNodeItems.IsNullOrEmpty())
                            {
                                foreach (var item in menuItem.ChildrenNodeItems.OfType<TreeViewItemByMenuTypeMobileViewModel>())
                                {
                                    item.Payload.TemplateId = templateID;

                                    var asChecked = selectedMenusListByMobile!.Contains(item.Payload.MenuType);
                                    MobileMenuItemCheckToggle(item, asChecked);
                                }
                            }
                            else
                            {
                                var asChecked = selectedMenusListByMobile!.Contains(menuItem.Payload.MenuType);
                                MobileMenuItemCheckToggle(menuItem, asChecked);
                            }
                        }
                    }
                    #endregion
                }
            }

            PcMenuTotalCount = MenuGroupList.SelectMany(i => i.ChildrenNodeItems)?.Count() ?? 0;
            PcMenuSelectCount = MenuGroupList.SelectMany(i => i.ChildrenNodeItems)
                                               .Where(i => i.IsChecked)
                                               ?.Count() ?? 0;

            MobileMenuTotalCount = MenuGroupByMobileList.SelectMany(i => i.ChildrenNodeItems)?.Count() ?? 0;
            MobileMenuSelectCount = MenuGroupByMobileList.SelectMany(i => i.ChildrenNodeItems)
                                                            .Where(i => i.IsChecked)
                                                            ?.Count() ?? 0;
        }


        private int PcMenuItemCheckToggle(TreeViewItemByMenuTypeViewModel menuTypeItem, bool isChecked = true)
        {
            var retVal = 0;

            if (menuTypeItem.ChildrenNodeItems.IsNullOrEmpty())
            {
                //자신 체크 상태 변경
                menuTypeItem.IsChecked = isChecked;

                //부모가 있으면
                if (menuTypeItem.ParentNode is TreeViewItemByMenuTypeViewModel parentItem)
                {
                    var siblingItems = parentItem.ChildrenNodeItems.Cast<TreeViewItemByMenuTypeViewModel>();

                    //형제 체크 상태 변경
                    if (!siblingItems.IsNullOrEmpty())
                    {
                        //root에다 형제들 모두 체크여부인 경우
                        parentItem.IsChecked = siblingItems.All(i => i.IsChecked);
                    }
                }
            }
            else
            {
                var childrenItems = menuTypeItem.ChildrenNodeItems.Cast<TreeViewItemByMenuTypeViewModel>();
                if (!childrenItems.IsNullOrEmpty())
                {
                    //자신포함 하위항목 모두 체크
                    foreach (var item in childrenItems)
                    {
                        item.IsChecked = isChecked;
                    }

                    //자식항목들 모두 체크여부인 경우
                    menuTypeItem.IsChecked = childrenItems.All(i => i.IsChecked);
                }
            }

            return retVal;
        }

        private int MobileMenuItemCheckToggle(TreeViewItemByMenuTypeMobileViewModel menuTypeItem, bool isChecked = true)
        {
            var retVal = 0;

            if (menuTypeItem.ChildrenNodeItems.IsNullOrEmpty())
            {
                //자신 체크 상태 변경
                menuTypeItem.IsChecked = isChecked;

                //부모가 있으면
                if (menuTypeItem.ParentNode is TreeViewItemByMenuTypeMobileViewModel parentItem)
                {
                    var siblingItems = parentItem.ChildrenNodeItems.Cast<TreeViewItemByMenuTypeMobileViewModel>();

                    //형제 체크 상태 변경
                    if (!siblingItems.IsNullOrEmpty())
                    {
                        //root에다 형제들 모두 체크여부인 경우
                        parentItem.IsChecked = siblingItems.All(i => i.IsChecked);
                    }
                }
            }
            else
            {
                var childrenItems = menuTypeItem.ChildrenNodeItems.Cast<TreeViewItemByMenuTypeMobileViewModel>();
                if (!childrenItems.IsNullOrEmpty())
                {
                    //자신포함 하위항목 모두 체크
                    foreach (var item in childrenItems)
                    {
                        item.IsChecked = isChecked;
                    }

                    //자식항목들 모두 체크여부인 경우
                    menuTypeItem.IsChecked = childrenItems.All(i => i.IsChecked);
                }
            }

            return retVal;
        }

        private bool SearchFilter(object obj)
        {
            if (obj is TreeViewItemByMenuTypeViewModel item)
            {
                bool isMatch = true;
                var keyword = SearchKeyword;

                if (string.IsNullOrWhiteSpace(keyword) || string.IsNullOrWhiteSpace(item.DisplayName))
                    return true;

                keyword = keyword.ToLower();

                if (item.ChildrenNodeItems.IsNullOrEmpty())
                    isMatch = item.DisplayName.ToLower().Contains(keyword);
                else
                {
                    var childItems = item.ChildrenNodeItems;
                    if (!childItems.IsNullOrEmpty())
                    {
                        isMatch = childItems.Any(i => i.DisplayName.ToLower().Contains(keyword));
                    }
                }

                return isMatch;
            }

            return true;
        }

        private bool SearchFilterByMobile(object obj)
        {
            if (obj is TreeViewItemByMenuTypeMobileViewModel item)
            {
                bool isMatch = true;
                var keyword = SearchKeywordByMobile;

                if (string.IsNullOrWhiteSpace(keyword) || string.IsNullOrWhiteSpace(item.DisplayName))
                    return true;

                keyword = keyword.ToLower();

                if (item.ChildrenNodeItems.IsNullOrEmpty())
                    isMatch = item.DisplayName.ToLower().Contains(keyword);
                else
                {
                    var childItems = item.ChildrenNodeItems;
                    if (!childItems.IsNullOrEmpty())
                    {
                        isMatch = childItems.Any(i => i.DisplayName.ToLower().Contains(keyword));
                    }
                }

                return isMatch;
            }

            return true;
        }
        #endregion [Methods...]
    }
}
