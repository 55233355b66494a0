/*
 * Hosts the meter-work registration screen, which switches between a new-registration tab and a
 * work-cancel tab. Each tab has its own child view model, built once in the constructor. Setting
 * SelectedMenuType drives the screen: it updates the manual link from the main view model's
 * per-menu config and resets the chosen child's query filters. It then either runs the child's
 * first load or only refreshes its status. Two loaded flags track which child has been loaded;
 * LoadAsync clears both, and closing sends a reload request for this menu when SendUpdateNoti is
 * set.
 */
using LanvoRix;
using FensaTia;
using System.Windows.Input;
using static LanvoRix.UtilExtensions;

namespace NorveVio;

/// <summary>
/// 계량기작업등록 VM
/// </summary>
public class RegisterWorkManagementByDeviceViewModel : DialogViewModel
{
    #region [필드 영역]
    private RegisterNewWorkManagementByDeviceViewModel _registerNewWorkVM = null;
    /// <summary>
    /// Stays false until a tab switch has run the new-registration child's LoadAsync, and decides
    /// between that first load and a status refresh.
    /// </summary>
    private bool _isLoadedRegisterNewWorkVM = false;
    private CancelRegisteredWorkManagementByDeviceViewModel _cancelRegisteredWorkVM = null;
    private bool _isLoadedCancelRegisteredWorkVM = false;
    private MenuType _selectedMenuType;
    private bool _isRegisterNewSuyonggaTabSelected = true;
    #endregion

    #region [생성자 영역]
    /// <summary>
    /// Order matters here: MainVM and both children must exist before SelectedMenuType is assigned,
    /// because its setter reads MainVM.MenuTypeManualConfigDict and the child view models.
    /// </summary>
    public RegisterWorkManagementByDeviceViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "계량기작업등록관리 VM";
        TitleText = MenuType.계량기작업등록관리.GetDisplayAttributeInfo(DisplayAttrType.NAME);
        MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;
        RegisterNewWorkVM = new RegisterNewWorkManagementByDeviceViewModel(this);
        CancelRegisteredWorkVM = new CancelRegisteredWorkManagementByDeviceViewModel(this);

        // When this value differs from the field's default, SetProperty reports a change and the
        // setter runs. Constructing the view model then already starts the new-registration
        // child's first load and sets its loaded flag.
        SelectedMenuType = MenuType.계량기작업등록관리_신규등록;

        // Turns on the reload message that OnCloseRequested sends.
        SendUpdateNoti = true;
    }
    #endregion

    #region [프로퍼티 영역]
    /// <summary>
    /// 메인 VM (ex: 사용자 구분 등의 정보 접근)
    /// </summary>
    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 로그인한 사용자 정보
    /// </summary>
    public UserItemInfo UserInfo { get; set; }

    /// <summary>
    /// 신규수용가 탭 선택 여부
    /// </summary>
    public bool IsRegisterNewSuyonggaTabSelected
    {
        get => _isRegisterNewSuyonggaTabSelected;
        set => SetProperty(ref _isRegisterNewSuyonggaTabSelected, value);
    }

    /// <summary>
    /// 계량기작업 신규등록 뷰모델
    /// </summary>
    public RegisterNewWorkManagementByDeviceViewModel RegisterNewWorkVM
    {
        get => _registerNewWorkVM;
        set => SetProperty(ref _registerNewWorkVM, value);
    }

    /// <summary>
    /// 계량기작업 신규등록 로드 여부
    /// </summary>
    public bool IsLoadedRegisterNewWorkVM
    {
        get => _isLoadedRegisterNewWorkVM;
        set => SetProperty(ref _isLoadedRegisterNewWorkVM, value);
    }

    /// <summary>
    /// 계량기작업 신규등록 삭제처리 뷰모델
    /// </summary>
    public CancelRegisteredWorkManagementByDeviceViewModel CancelRegisteredWorkVM
    {
        get => _cancelRegisteredWorkVM;
        set => SetProperty(ref _cancelRegisteredWorkVM, value);
    }

    /// <summary>
    /// 계량기작업 삭제처리 로드 여부
    /// </summary>
    public bool IsLoadedCancelRegisteredWorkVM
    {
        get => _isLoadedCancelRegisteredWorkVM;
        set => SetProperty(ref _isLoadedCancelRegisteredWorkVM, value);
    }

    /// <summary>
    /// 메뉴 번호값
    /// </summary>
    public MenuType SelectedMenuType
    {
        get => _selectedMenuType;
        set
        {
            // The body runs only when the value actually changes, so selecting the current tab
            // again neither resets filters nor reloads.
            if (SetProperty(ref _selectedMenuType, value))
            {
                // A menu with no entry in the dictionary gets a new ManualConfigInfo, so the
                // manual link takes that object's defaults instead of failing.
                ManualConfigInfo manualConfig = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(_selectedMenuType) ?? new ManualConfigInfo();
                IsManualLinkEnabled = manualConfig.IsManualLinkEnabled;
                ManualLinkUrl = manualConfig.ManualLinkUrl;

                switch (_selectedMenuType)
                {
                    /* 계량기작업등록관리_신규등록 */
                    case MenuType.계량기작업등록관리_신규등록:
                        {
                            if (RegisterNewWorkVM is not null)
                            {
                                if (RegisterNewWorkVM is not null && RegisterNewWorkVM.QueryParameterVM is not null)
                                {
                                    // All three filter groups are reset with
                                    // QueryFilterGroupType.NONE every time this tab is entered.
                                    RegisterNewWorkVM.QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter(QueryFilterGroupType.NONE);
                                    RegisterNewWorkVM.QueryParameterVM.QueryFilterByProjectVM.ResetFilter(QueryFilterGroupType.NONE);
                                    RegisterNewWorkVM.QueryParameterVM.QueryFilterByCancelVM.ResetFilter(QueryFilterGroupType.NONE);
                                }

                                if (IsLoadedRegisterNewWorkVM is false)
                                {
                                    // The child's LoadAsync is not awaited, so the flag is set
                                    // true at once, before loading completes.
                                    RegisterNewWorkVM?.LoadAsync(this);
                                    IsLoadedRegisterNewWorkVM = true;
                                }
                                else
                                {
                                    // Later visits keep the loaded data and only start a status
                                    // refresh, whose task is discarded.
                                    _ = RegisterNewWorkVM.ProjectWorkRegistMngStatusAsync();
                                }
                            }

                            break;
                        }
                    /* 계량기작업등록관리_삭제처리 */
                    case MenuType.계량기작업등록관리_작업취소관리:
                        {
                            // The cancel tab follows the same sequence with its own child and
                            // loaded flag.
                            if (CancelRegisteredWorkVM is not null)
                            {
                                if (CancelRegisteredWorkVM is not null && CancelRegisteredWorkVM.QueryParameterVM is not null)
                                {
                                    CancelRegisteredWorkVM.QueryParameterVM.QueryFilterBySuyonggaVM.ResetFilter(QueryFilterGroupType.NONE);
                                    CancelRegisteredWorkVM.QueryParameterVM.QueryFilterByProjectVM.ResetFilter(QueryFilterGroupType.NONE);
                                    CancelRegisteredWorkVM.QueryParameterVM.QueryFilterByCancelVM.ResetFilter(QueryFilterGroupType.NONE);
                                }

                                if (IsLoadedCancelRegisteredWorkVM is false)
                                {
                                    CancelRegisteredWorkVM?.LoadAsync(this);
                                    IsLoadedCancelRegisteredWorkVM = true;
                                }
                                else
                                {
                                    _ = CancelRegisteredWorkVM.ProjectWorkRegistMngStatusAsync();
                                }
                            }

                            break;
                        }
                }
            }
        }
    }
    #endregion

    #region [기능:ICommand 영역]
    /// <summary>
    /// 수동 조회
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool CanManualView(object obj) => base.CanManualView(obj);

    /// <summary>
    /// 수동 조회
    /// </summary>
    /// <param name="obj"></param>
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);
        // ManualLinkUrl is the value that SelectedMenuType's setter last took from the per-menu
        // config, so the manual shown follows the current tab.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
    }
    #endregion

    #region methods
    /// <summary>
    /// 뷰모델 노드 표시
    /// </summary>
    /// <param name="caller"></param>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 비동기 초기 로드
    /// </summary>
    /// <returns></returns>
    public override async Task LoadAsync(object loadParam = null,
                                         [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
        // Clearing both flags after the base load means the next tab selection runs that child's
        // full LoadAsync again.
        ResetVMLoadedStatus();

        // Only a query-parameter object is passed on, and only to the new-registration child;
        // other load parameters are not forwarded, and the call is not awaited.
        if (loadParam is MeterUnitWorkRegisterManagementQueryParameterDtoViewModel dataRes)
        {
            RegisterNewWorkVM?.LoadAsync(dataRes);
        }
    }

    /// <summary>
    /// 비동기 데이터 재로드
    /// </summary>
    /// <param name="loadParam"></param>
    /// <param name="caller"></param>
    /// <returns></returns>
    public override async Task ReLoadAsync(object loadParam = null,
                                           [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.ReLoadAsync(LoadParam, caller);
    }

    /// <summary>
    /// 메세징 초기화
    /// </summary>
    /// <param name="caller"></param>
    public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);
        // OnCloseRequested sends its reload message through this service.
        MessagingService = MessagingManager.Instance;
    }
    
    /// <summary>
    /// 뷰모델 참조 해제
    /// </summary>
    public override void Destroyed()
    {
        base.Destroyed();
    }

    /// <summary>
    /// 창 닫기 요청되었을 때
    /// </summary>
    protected override void OnCloseRequested()
    {
        base.OnCloseRequested();

        // The message asks other listeners to reload every base data type for the meter-work
        // registration menu.
        if (SendUpdateNoti)
            MessagingService.SendMessage(new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.계량기작업등록관리, [CommonBaseDataType.ALL]));
    }

    /// <summary>
    /// 각 항목 로드값 ResolveVM 초기화
    /// </summary>
    private void ResetVMLoadedStatus()
    {
        // Called from LoadAsync after the base load, so each tab's next selection counts as a
        // first load.
        IsLoadedRegisterNewWorkVM = false;
        IsLoadedCancelRegisteredWorkVM = false;
    }
    #endregion
}
