using LanvoRix;
using FensaTia;
using DorleZo;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// 통신시험 ViewModel
/// </summary>
public class CommunicationTestOverallViewModel : DialogViewModel
{
    #region 내부 프로퍼티변수


    // 원격검침 중계기 수신 Send 데이터 검증 VM
    private RemoteUnitReceiveSendDataVerificationViewModel? _remoteUnitReceiveSendDataVerificationVM;

    // 원격검침 중계기 수신 Send 데이터 검증 초기로딩 
    private bool _isLoadedRemoteUnitReceiveSendDataVerificationVM=false;

    private SubPanelViewModel? _subPanelVM;

    // 원격검침 중계기 수신 로그 조회 VM
    private RemoteUnitReceiveLogQueryViewModel? _remoteUnitReceiveLogQueryVM;

    // 원격검침 중계기 수신 로그 조회 초기로딩 
    private bool _isLoadedRemoteUnitReceiveLogQueryVM = false;

    // 메뉴타입 변경
    private MenuType _selectedMenuType;

    // 계량기 정보 조회 VM
    private SuyonggaTotalInfoDtoViewModel? _suyonggaTotalInfo;


    ///// 입력매개변수
    private BaseFunctionMenuItemViewModel<MenuType> _currentTotalMenuItem = new BaseFunctionMenuItemViewModel<MenuType>(default(MenuType));
    #endregion

    #region 생성자

    /// <summary>
    /// The child views are built eagerly here, but their data is only loaded when their menu is
    /// first selected or when LoadAsync gets customer info.
    /// </summary>
    public CommunicationTestOverallViewModel(ViewModelBase? parentViewModel= null) : base(parentViewModel)
    {
        WhoAmI = "통신시험  VM";
        TitleText = MenuType.통신시험.GetDisplayAttributeInfo(DisplayAttrType.NAME);

        MainVM = ViewModelMain.Instance; // 인스턴스 참조
        // The null-forgiving operator assumes the user info is already set in the app config
        // before this dialog is created.
        UserInfo = MainVM.AppConfig.UserInfo!; // 인스턴스 참조

        RemoteUnitReceiveSendDataVerificationVM = new RemoteUnitReceiveSendDataVerificationViewModel(this);
        RemoteUnitReceiveLogQueryVM = new RemoteUnitReceiveLogQueryViewModel(this);

        // The customer info side panel starts off and its toggle is hidden, so the user cannot
        // open it from this dialog.
        SubPanelVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
        {
            SubPanelTabItemScrollableAreaHeight = 900
            ,
            IsSubPanelOn = false
            ,
            IsSubPanelToggleVisible = false
        };

    }
    #endregion

    #region Corporation 프로퍼티


    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 사용자 정보
    /// </summary>
    public UserItemInfo UserInfo { get; set; } = default!;


    /// <summary>
    /// 원격검침 중계기 수신 Send 데이터 검증 VM
    /// </summary>
    public RemoteUnitReceiveSendDataVerificationViewModel? RemoteUnitReceiveSendDataVerificationVM
    {
        get { return _remoteUnitReceiveSendDataVerificationVM; }
        set 
        {
            SetProperty(ref _remoteUnitReceiveSendDataVerificationVM, value);
        }
    }

    /// <summary>
    /// 원격검침 중계기 수신 Send 데이터 검증 초기로딩
    /// </summary>
    public bool IsLoadedRemoteUnitReceiveSendDataVerificationVM
    {
        get { return _isLoadedRemoteUnitReceiveSendDataVerificationVM; }
        set { SetProperty(ref _isLoadedRemoteUnitReceiveSendDataVerificationVM, value); }
    }

    /// <summary>
    /// VM 
    /// </summary>
    public SubPanelViewModel? SubPanelVM
    {
        get { return _subPanelVM; }
        set { SetProperty(ref _subPanelVM, value); }
    }

    /// <summary>
    /// 원격검침 중계기 수신 로그 조회 VM
    /// </summary>
    public RemoteUnitReceiveLogQueryViewModel? RemoteUnitReceiveLogQueryVM
    {
        get { return _remoteUnitReceiveLogQueryVM; }
        set
        {
            SetProperty(ref _remoteUnitReceiveLogQueryVM, value);
        }
    }

    /// <summary>
    /// 원격검침 중계기 수신 로그 조회 초기로딩
    /// </summary>
    public bool IsLoadedRemoteUnitReceiveLogQueryVM
    {
        get { return _isLoadedRemoteUnitReceiveLogQueryVM; }
        set { SetProperty(ref _isLoadedRemoteUnitReceiveLogQueryVM, value); }
    }

    /// <summary>
    /// 현재 모델 타입 정보
    /// </summary>
    public BaseFunctionMenuItemViewModel<MenuType> CurrentTotalMenuItem
    {
        get { return _currentTotalMenuItem; }
        set { SetProperty(ref _currentTotalMenuItem, value); }
    }
    public MenuType SelectedMenuType
    {
        get { return _selectedMenuType; }
        set
        {
            // SetProperty returns false when the value is unchanged, so selecting the same menu
            // again neither refreshes the manual link nor tries to load a view.
            if (SetProperty(ref _selectedMenuType, value))
            {

                // 전체관리아이템 메뉴 항목의 매뉴얼 설정정보 조회
                ManualConfigInfo manualConfigInfo = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(_selectedMenuType) ?? new ManualConfigInfo();
                IsManualLinkEnabled = manualConfigInfo.IsManualLinkEnabled;
                ManualLinkUrl = manualConfigInfo.ManualLinkUrl;


                switch (_selectedMenuType)
                {

                    case MenuType.통신시험_지정기기서버수신데이터검증:
                        // Each view loads only the first time its menu is selected; after the flag
                        // is set, switching back to the menu reuses the loaded view and later
                        // customer info changes are not passed to it.
                        if (RemoteUnitReceiveSendDataVerificationVM != null && !IsLoadedRemoteUnitReceiveSendDataVerificationVM)
                        {
                            // LoadAsync is not awaited, so the setter returns at once and the flag
                            // below is set before loading finishes; a failure in the load is not
                            // seen here.
                            RemoteUnitReceiveSendDataVerificationVM?.LoadAsync(SuyonggaTotalInfo, nameof(SelectedMenuType));
                            IsLoadedRemoteUnitReceiveSendDataVerificationVM = true; 
                        }
                        break;

                    case MenuType.통신시험_지정기기수신로그조회:
                        if (RemoteUnitReceiveLogQueryVM != null && !IsLoadedRemoteUnitReceiveLogQueryVM)
                        {
                            RemoteUnitReceiveLogQueryVM?.LoadAsync(SuyonggaTotalInfo, nameof(SelectedMenuType));
                            IsLoadedRemoteUnitReceiveLogQueryVM = true;
                        }
                        break;
                }


            }

        }

    }

    /// <summary>
    /// 계량기 정보 조회 VM
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel? SuyonggaTotalInfo
    {
        get { return _suyonggaTotalInfo; }
        set
        {
            SetProperty(ref _suyonggaTotalInfo, value);
        }
    }


    #endregion

    #region ICommand, Command 

    #endregion

    #region 함수정의

    #region Command 함수정의

    // OnManual 해당 Suyongga ViewModel에서 오버라이드 해야 한다.
    public override bool CanManualView(object? obj) => base.CanManualView(obj);

    public override void OnManualView(object? obj)
    {
        base.OnManualView(obj);

        // The manual is always requested with the SUYONGGA_ETC menu type, with the URL taken from
        // the most recently selected menu.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }



    #endregion

    #region override 함수

    #region Init, Load/ReLoad, Ininit 함수

    /// <summary>
    /// ViewModel 초기화 (생성자 또는 메서드 진입 시 최초 1회 실행)
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // 로딩 초기화
        base.InitiaizeVM(caller: caller);
    }


    /// <summary>
    /// ViewModel 로딩 (1회, 검색어 있는 경우 표출)
    /// </summary>
    public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller: caller);


        // A load parameter of any other type, or null, leaves the customer info unset and loads no
        // view.
        if (loadParam is SuyonggaTotalInfoDtoViewModel suyonggaInfo)
        {
            SuyonggaTotalInfo = suyonggaInfo;
            SubPanelVM!.SuyonggaTotalInfo = suyonggaInfo;
            // Only the send data verification view is loaded here, without awaiting, and its load
            // flag is not set, so selecting that menu later will call LoadAsync on it again.
            RemoteUnitReceiveSendDataVerificationVM!.LoadAsync(suyonggaInfo);
        }

    }



    public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // The LoadParam property is passed on, not the loadParam argument, so a value given to
        // this call is ignored.
        await base.ReLoadAsync(LoadParam, caller: caller);
    }
    /// <summary>
    /// ViewModel 메신져 초기화 (생성자 또는 메서드 진입 시 최초 1회 실행)
    /// </summary>
    public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {

        base.InitMessaging(caller: caller);

        // This is assigned after the base call, so anything the base setup does with
        // MessagingService sees the earlier value.
        MessagingService = MessagingManager.Instance;

    }

    /// <summary>
    /// ViewModel 닫기 (메서드 해제 시 실행)
    /// </summary>
    public override void Destroyed()
    {
        base.Destroyed();
    }
    #endregion

    #endregion

    #endregion
}
