using System;
using System.Threading;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Messaging;

using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using AlraVio;
using BelraRia;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Runtime;

namespace NorveVio;

/// <summary>
/// 메인 View Model: 메인창의 데이터 표시 및 상호 작용 제어를 담당 - 상위 메뉴, Side Panel, 시작 메뉴 등
/// </summary>
public partial class ViewModelMain
{
    #region Command (Load, Reload, Back, Exit..)

    #region OverallVM 생성 및 MinimalVM 생성

    // CreateCommonViewModels(): the copy built is in ViewModelMain.Functions.CommonViewModels.cs

    /// <summary>
    /// 하위 패널 VM 생성
    /// </summary>
    /// <param name="customerSite"></param>
    /// <param name="subPanelVM"></param>
    public async void CreateSubPanelVM(ServerCode customerSite, SubPanelViewModel subPanelVM = null)
    {
        await Task.Run(() =>
        {
            // Every customer site currently takes the default branch. A site-specific panel would
            // need its own case above default.
            switch (customerSite) 
            {
                default:
                    // The given panel, or when none is given the site's customer panel.
                    CreateSubPanelVM(subPanelVM, customerSite);

                    LogUtil.AddLog($"CreateSubPanelVM: AppConfig={this.AppConfig} / CustomerSite={this.CustomerSite} / CustomerSiteName={this.CustomerSiteName}");
                    break;
            }
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// 진행상황페이지 사이드바 VM 생성 (상//v1.0.5 위메뉴 = 진행상황)
    /// 버전 v1.0.8 - 추가
    /// </summary>
    public async void CreateProjectProgressSidePanelVM(ProjectProgressSidePanelViewModel projectProgressSidePanelVM = null)
    {
        await Task.Run(() =>
        {
            // All customer codes share the default branch. The supplied side panel, or null when
            // called without an argument, replaces the one held by the progress work area.
            switch (CustomerSite)
            {
                default:
                    /// Side Panel VM 설정
                    ProjectProgressOverallVM.SidePanelVM = projectProgressSidePanelVM;
                    LogUtil.AddLog("CreateProjectProgressSidePanelVM: projectProgressSidePanelVM created");
                    break;
            }
        }).ConfigureAwait(false);
    }

    // CreateProjectManagementSidePanelVM(): the copy built is in ViewModelMain.Functions.SidePanelViewModels.cs

    // CreateBuildStatusSidePanelVM(): the copy built is in ViewModelMain.Functions.API.Initiate.cs

    /// <summary>
    /// MeterManagement이력 사이드바 VM 생성
    /// </summary>
    /// <param name="meterManagementSidePanelVM"></param>
    public async void CreateMeterManagementSidePanelVM(MeterManagementSidePanelViewModel meterManagementSidePanelVM = null)
    {
        // The panel is made once and set before the caller shows it (as the copy in ViewModelMain.Functions.NoticeAndLoginViewModels.cs
        // did; the categories that copy named stand nowhere in ManagementCategoryFillter, so it holds the one 전체 entry).
        meterManagementSidePanelVM ??= MeterManagementSidePanelVM ??= new MeterManagementSidePanelViewModel([new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ALL)], this) { TargetFilterVM = HierarchicalCustomerInfoVM };
        meterManagementSidePanelVM.InitiaizeVM(nameof(CreateMeterManagementSidePanelVM));
        /// Side Panel VM 설정
        MeterHistoryOverallVM.SidePanelVM = meterManagementSidePanelVM;
        await Task.Run(() =>
        {
            switch (CustomerSite)
            {
                default:
                    LogUtil.AddLog($"CreateMeterManagementSidePanelVM");
                    break;
            }
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// 통신이력(RF통신 Ethernet 통신), 미터 조회이력 SidePanel VM 생성
    /// </summary>
    /// <param name="communicationManagementSidePanelVM"></param>
    public async void CreateCommunicationManagementSidePanelVM(CommunicationManagementSidePanelViewModel communicationManagementSidePanelVM = null)
    {
        // Made once and set before the caller shows it, as the meter panel above; the builder in ViewModelMain.Functions.CommonViewModels.cs
        // names its categories and sets it on CommunicationManagementOverallVM.
        CreateCommunicationManagementSidePanelViewModel(communicationManagementSidePanelVM ?? CommunicationManagementSidePanelVM);
        await Task.Run(() =>
        {
            switch (CustomerSite)
            {
                default:
                    LogUtil.AddLog($"CreateCommunicationManagementSidePanelVM");
                    break;
            }
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// 유지보수 이력 사이드바 VM 생성
    /// </summary>
    public async void CreateMaintenanceManagementSidePanelVM(MaintenanceManagementSidePanelViewModel maintenanceManagementSidePanelVM = null)
    {
        // Made once and set before the caller shows it, as the meter panel above.
        maintenanceManagementSidePanelVM ??= MaintenanceManagementSidePanelVM ??= new MaintenanceManagementSidePanelViewModel([new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ALL)], this) { TargetFilterVM = HierarchicalCustomerInfoVM };
        maintenanceManagementSidePanelVM.InitiaizeVM(nameof(CreateMaintenanceManagementSidePanelVM));
        /// Side Panel VM 설정
        MaintenanceManagementOverallVM.SidePanelVM = maintenanceManagementSidePanelVM;
        await Task.Run(() =>
        {
            switch (CustomerSite)
            {
                default:
                    LogUtil.AddLog($"CreateMaintenanceManagementSidePanelVM");
                    break;
            }
        }).ConfigureAwait(false);
    }

    // CreateRemoteUniitManagementSidePanelVM(): the copy built is in ViewModelMain.Functions.SidePanelViewModels.cs

    // CreateVulnerableClassManagementSidePanelVM(): the copy built is in ViewModelMain.Functions.SidePanelViewModels.cs

    /// <summary>
    /// 계량기 관리 기능 좌측 사이드바(MeterUnitOverallSidePanel) VM 생성
    /// </summary>
    /// <param name="meterUniitManagementSidePanelVM"></param>
    public async void CreateMeterUnitManagementSidePanelVM(MeterUniitManagementOverallSidePanelViewModel meterUniitManagementSidePanelVM = null)
    {
        // Made once and set before the caller shows it, as the meter panel above.
        meterUniitManagementSidePanelVM ??= MeterUniitManagementSidePanelVM ??= new MeterUniitManagementOverallSidePanelViewModel([new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ALL)], this);
        meterUniitManagementSidePanelVM.InitiaizeVM(nameof(CreateMeterUnitManagementSidePanelVM));
        /// Side Panel VM 설정
        MeterUnitOverallVM.SidePanelVM = meterUniitManagementSidePanelVM;
        await Task.Run(() =>
        {
            switch (CustomerSite)
            {
                default:
                    LogUtil.AddLog($"CreateMeterUnitManagementSidePanelVM");
                    break;
            }
        }).ConfigureAwait(false);
    }

    /// <summary>
    /// Overall VM 생성
    /// </summary>
    public async void CreateOverallVM()
    {
        // The build status, project progress, project management and vulnerable-class work areas
        // (with their side panels) are created up front; the others are built when their menu is
        // first routed.
        await Task.Run(() =>
        {
            switch (CustomerSite)
            {
                default:
                    /// 현황보기
                    BuildStatusOverallVM = new BuildStatusOverallViewModel(this);

                    ProjectProgressOverallVM = new ProjectProgressOverallViewModel(this);
                    CreateProgressStatusSidePanelVM(null);

                    ProjectManagementOverallVM = new ProjectManagementOverallViewModel(this);
                    CreateProjectManagementSidePanelVM(null);

                    VulnerableClassOverallVM = VulnerableClassOverallViewModel.Instance;
                    CreateVulnerableClassManagementSidePanelVM(null);
                    break;
            }
        }).ConfigureAwait(false);
    }

    #endregion

    // CreateCaptureQueryViewModel(): the copy built is in ViewModelMain.Functions.CommonViewModels.cs

    // CreateAuthenticationViewModel(): the copy built is in ViewModelMain.Functions.API.Initiate.cs

    /// <summary>
    /// 로그인창 변경 시 로그인창(LoginView) VM 생성
    /// </summary>
    public async void CreateLoginViewModel(LoginViewModel loginVM = null)
    {
        await Task.Run(() =>
        {
            /// 로그인창
            LoginVM = loginVM;
            // This logs the property after assignment, which equals the argument just stored.
            LogUtil.AddLog($"LoginVM created by {LoginVM}");
        });
    }

    /// <summary>
    /// 관심집단 관리 창(InterestGroupManagementView) VM 생성
    /// </summary>
    public async void CreateInterestGroupManagementViewModel(InterestGroupManagementViewModel interestGroupManagementVM = null)
    {
        await Task.Run(() =>
        {
            /// 관심집단 관리 창
            InterestGroupManagementVM = interestGroupManagementVM;
            LogUtil.AddLog($"InterestGroupManagementVM created by {interestGroupManagementVM}");
        });
    }

    #region 초기화

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        LogUtil.AddLog($"{CustomerInfoVM} {ProductInfoVM}");

        await base.LoadAsync(loadParam, caller);

        LogUtil.AddLog($"CurrentTotalMenuItem={CurrentTotalMenuItem} / LastAccessMenuItem={LastAccessMenuItem}", LogType.DEBUG);

        // The start menu depends on the user's role. Company-role users land on maintenance
        // history and all others on build status.
        var userInfo = AppConfig.UserInfo;
        MenuType selectedMenuType = DefaultTotalMenu;
        object reqParam = null;
        if (userInfo.AsCompanyRole)
        {
            selectedMenuType = MenuType.검침관리종합정보_실시간검침조회;
        }
        else
        {
            selectedMenuType = MenuType.설치현황종합정보;
        }

        // A MenuType passed as loadParam always overrides the role-based choice. Any other
        // parameter type is ignored here.
        if (loadParam is MenuType menuType)
        {
            selectedMenuType = menuType;
        }

        // reqParam stays null on the start menu request. No sub-menu parameter is delivered at
        // startup.
        await Overlay.RequestMenu(selectedMenuType, loadParam: reqParam);
    }

    #endregion

    #region Messaging

    #region InitMessaging

    /// <summary>
    /// 메세지 초기화 - Messenger는 ViewModelMain 상속받은 곳은 WeakReferenceMessenger Instance로 사용
    /// ViewModel의 메시지 수신객체 초기화가 필요한 경우 재 초기화 기능 구현하도록 한다.
    /// 메세지 송수신이 필요한 VM에서 추가 후, 기초데이터 요청 메세지 핸들러를 추가한다.
    /// </summary>
    /// <param name="caller"></param>
    public override void InitMessaging([CallerMemberName] string caller = "")
    {
        base.InitMessaging(caller);

        // All registrations below go through the shared messaging manager instance. Destroyed must
        // unregister the same message types from it.
        MessagingService = MessagingManager.Instance;

        // 기초데이터 재요청 메세지.
        MessagingService.RegisterMessage<CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>>(this,
            async (recipient, message) =>
            {
                // The counter increases once per received request, including null messages, so the
                // log shows how many reload requests arrived.
                LogUtil.AddLog($"recipient={recipient} / message={message} / reqCount={commonBaseDataReloadRequestCount++} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                // A null message triggers no reload.
                if ( message != null )
                {
                    LogUtil.AddLog("기초 데이터 갱신 요청", LogType.DEBUG);
                    /// 기초데이터 준비 오버레이
                    await Overlay.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        await CommonBaseDataReload(CommonBaseDataType.ALL);
                    }, "기초 정보 갱신", true, false, false, true);
                }
            });

        MessagingService.RegisterMessage<ToastMessage>(this,
            async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}");
                // Null messages and blank or whitespace-only text never produce a toast.
                if ( message != null && !string.IsNullOrWhiteSpace(message.Message) )
                {
                    string messageStr = message.Message;
                    NotiLevel notiLevel = message.Level;
                    // The toast is not awaited, so the handler returns without waiting for it to
                    // close.
                    Overlay.ToastAsync(messageStr, notiLevel);
                }
            });
    }

    public override void Destroyed()
    {
        base.Destroyed();

        // Messaging Unresistor
        MessagingService.UnregisterAllMessages<CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>>(this);
        MessagingService.UnregisterAllMessages<ToastMessage>(this);
    }

    #endregion

    #endregion
    #endregion

    /// <summary>
    /// 메뉴타입(상위)과 파라미터(하위메뉴 호출시 필요한 Parameter)를 통한 메뉴 호출
    /// </summary>
    /// <param name="menuType"> 상위메뉴 종류 </param>
    /// <param name="loadParam"> 파라미터 </param>
    /// <param name="caller"> 호출하는 함수의 이름 </param>
    public Task LoadWithMenuTypeAsync<T>(MenuType menuType=0, DeliveredItem<T> loadParam=null, [CallerMemberName] string caller = "")
    {
        loadParam ??= new DeliveredItem<T>(menuType.ToString(), default);
        LogUtil.AddLog($"{menuType} / {loadParam} / {loadParam.Payload?.GetType()}");
        if ( !FunctionMenuItemsList.IsNullOrEmpty() )
        {
            var detail = FunctionMenuItemsList.Where(m => m.MenuID == menuType);

            // These four remote-unit and patch menus open inside the project management work area,
            // so the top menu highlights PROJECT_MANAGEMENT instead of the menu actually chosen.
            if ( menuType == MenuType.사업관리종합정보_사업구분 ||
                menuType == MenuType.사업관리종합정보_업체구분 ||
                menuType == MenuType.사업관리종합정보_통신타입구분 ||
                menuType == MenuType.사업관리종합정보_프로토콜구분)
            {
                /// 원격검침유닛 관리 선택시 상단 하이라이트 되도록 설정
                detail = FunctionMenuItemsList.Where(m => m.MenuID == MenuType.사업관리종합정보);
            }

            // This is null when no top menu item carries the ID, for example when the chosen menu
            // is not in the user's function menu list.
            CurrentTotalMenuItem = detail.FirstOrDefault();
        }

        // Every menu without a manual entry clears the link. Otherwise the previous menu's manual
        // URL would stay visible and OnManualView would open the wrong page.
        if ( MenuTypeManualConfigDict.TryGetValue(menuType, out var manualConfigInfo) )
        {
            IsManualLinkEnabled = manualConfigInfo.IsManualLinkEnabled;
            ManualLinkUrl = manualConfigInfo.ManualLinkUrl;
        }
        else
        {
            IsManualLinkEnabled = false;
            ManualLinkUrl = null;
        }

        // Menu types with no case here only update the top menu highlight and the manual link. The
        // center and side panels keep showing the previous work area.
        switch ( menuType )
        {
            // 진행상황(미터 & 통신 설치 진행중 수량)
            case MenuType.사업추진종합정보:
                /// 사이드 패널 : 내 알림
                ProjectProgressOverallVM.SidePanelVM.HasNewStatNoti = HasNewStatNoti;
                /// 사이드 패널 : 상황보고 미니뷰
                ProjectProgressOverallVM.SidePanelVM.CommonMiniViewAlarmVM = CommonMiniViewAlarmVM;
                /// 사이드 패널
                MainWindowSidePanelVM = ProjectProgressOverallVM.SidePanelVM;
                /// 센터 패널
                MainWindowCenterPanelVM = ProjectProgressOverallVM;
                /// 매뉴얼 링크 반영
                ProjectProgressOverallVM.IsManualLinkEnabled = IsManualLinkEnabled;
                ProjectProgressOverallVM.ManualLinkUrl = ManualLinkUrl;
                /// 하위 전체 패널 VM Load (the menu itself sends no parameter: the status overview is queried)
                ProjectProgressOverallVM.LoadAsync((object)loadParam.Payload ?? ProjectProgressOverviewQueryType.ByStatusOverview);
                break;

            // 프로젝트 관리(검침 및 통신 설치 진행중 리스트 목록)
            case MenuType.사업관리종합정보:
            // These menu IDs share one work area. The side panel notice flag and the mini alarm
            // view are pushed into its side panel on each entry, so they reflect the main window's
            // current values.
            case MenuType.사업관리종합정보_사업구분:
            case MenuType.사업관리종합정보_업체구분:
            case MenuType.사업관리종합정보_통신타입구분:
            case MenuType.사업관리종합정보_프로토콜구분:

                /// 사이드 패널 : 내 알림
                ProjectManagementOverallVM.SidePanelVM.HasNewStatNoti = HasNewStatNoti;
                /// 사이드 패널 : 상황보고 미니뷰
                ProjectManagementOverallVM.SidePanelVM.CommonMiniViewAlarmVM = CommonMiniViewAlarmVM;
                /// 사이드 패널
                MainWindowSidePanelVM = ProjectManagementOverallVM.SidePanelVM;
                /// 센터 패널
                MainWindowCenterPanelVM = ProjectManagementOverallVM;
                /// 매뉴얼 링크 반영
                ProjectManagementOverallVM.IsManualLinkEnabled = IsManualLinkEnabled;
                ProjectManagementOverallVM.ManualLinkUrl = ManualLinkUrl;
                /// 하위 전체 패널 VM Load (the menu itself sends no parameter: the grouping of the chosen menu)
                ProjectManagementOverallVM.LoadAsync((object)loadParam.Payload ?? menuType switch
                {
                    MenuType.사업관리종합정보_업체구분 => ProjectStatusOverviewTarget.단말기업체,
                    MenuType.사업관리종합정보_통신타입구분 => ProjectStatusOverviewTarget.통신타입,
                    MenuType.사업관리종합정보_프로토콜구분 => ProjectStatusOverviewTarget.프로토콜,
                    _ => ProjectStatusOverviewTarget.사업구분
                });
                break;

            // 현황보기
            case MenuType.설치현황종합정보:

                /// OverallVM이 null일 때 생성 후 LoadAsync
                if ( BuildStatusOverallVM == null )
                {
                    BuildStatusOverallVM = new BuildStatusOverallViewModel(this);
                }
                /// OverallVM이 null이 아닐때 VM 초기화 처리
                else
                {
                    BuildStatusOverallVM.InitiaizeVM();
                }
                /// 상위메뉴 프로퍼티 반영
                BuildStatusOverallVM.SelectedMenuType = MenuType.설치현황종합정보;
                /// 사이드 패널 VM 생성
                CreateBuildStatusSidePanelVM(null);
                /// 사이드 패널 설정
                MainWindowSidePanelVM = BuildStatusOverallVM.SidePanelVM;
                /// 센터 패널 설정
                MainWindowCenterPanelVM = BuildStatusOverallVM;

                /// map 함수를 구간별로 나누고, map layer마다 범례 초기화
                /// 설비 현황 안의 지도 Legend 초기화
                BuildStatusOverallVM.MapVM.MapFunctionInit(MapBaseFunction.All, MapLayerLegendType.BUILDSTATUS, true);

                /// GeoServer 연결 정보 설정
                BuildStatusOverallVM.MapVM.GeoServerConnectionInfoSet(CustomerInfoVM.GeoServerUrl, CustomerInfoVM.GeoServerPort);

                BuildStatusOverallVM.MapVM.OnChangeDisplayItems((object)null);

                /// 매뉴얼 링크 반영
                BuildStatusOverallVM.IsManualLinkEnabled = IsManualLinkEnabled;
                BuildStatusOverallVM.ManualLinkUrl = ManualLinkUrl;
                /// 하위 전체 패널 VM Load
                BuildStatusOverallVM.LoadAsync(loadParam.Payload);
                break;

            // 계량기 이력 조회 계량기 조회 계량기 설치/철거 이력 계량기 설비/정책 변경 이력 계량기 유지보수 이력 계량기 점검 이력
            case MenuType.검침관리종합정보_일_시단위통합조회:
            case MenuType.검침관리종합정보_일단위이력조회:
            case MenuType.검침관리종합정보_시단위이력조회:
            case MenuType.검침관리종합정보_실시간검침조회:
            case MenuType.검침관리종합정보_기간별사용량비교:
            case MenuType.검침관리종합정보_경보이상알람분석현황:
            case MenuType.검침관리종합정보_월과금사용량분석:

                    /// CC-131-유지보수관리-계량기 폐기 작업화면 진입
                    if (MeterHistoryOverallVM != null)
                    {
                        /// Dispose 추가
                        MeterHistoryOverallVM?.Dispose();
                        MeterHistoryOverallVM = null;
                    }

                    if (MaintenanceManagementOverallVM != null)
                    {
                        /// Dispose 추가
                    MaintenanceManagementOverallVM?.Dispose();
                    MaintenanceManagementOverallVM = null;
                    }

                    MeterHistoryOverallVM = new MeterManagementOverallViewModel(this);
                    /// 사이드 패널 VM 생성
                    CreateMeterManagementSidePanelVM();
                    /// 사이드 패널 설정
                    MainWindowSidePanelVM = MeterHistoryOverallVM.SidePanelVM;
                    /// 센터 패널 설정
                    MainWindowCenterPanelVM = MeterHistoryOverallVM;
                    /// 매뉴얼 링크 반영
                    MeterHistoryOverallVM.IsManualLinkEnabled = IsManualLinkEnabled;
                    MeterHistoryOverallVM.ManualLinkUrl = ManualLinkUrl;
                    /// 하위 전체 패널 VM Load: (chosen menu, menu it was called from), unless the caller sent its own parameter
                    MeterHistoryOverallVM.LoadAsync(loadParam.Payload is null or MenuType ? (menuType, loadParam.Payload as MenuType? ?? IOverlayExtension.FromMenuType) : loadParam.Payload);

                break;

            // 원격검침유닛 이력 조회 원격검침유닛 조회 원격검침유닛 설치/철거 이력 원격검침유닛 설비/정책 변경 이력 원격검침유닛 유지보수 이력 원격검침유닛 통신 이력
            case MenuType.원격단말기종합정보:
                // The old instance is dropped without Dispose, unlike the meter and maintenance
                // work areas.
                if (RemoteUnitOverallVM != null)
                {
                    RemoteUnitOverallVM = null;
                }
                /// 원격유닛 정보 조회
                    RemoteUnitOverallVM = new RemoteUnitOverallViewModel(this);


                /// 사이드 패널 VM 생성
                CreateRemoteUniitManagementSidePanelVM(null);
                /// 사이드 패널 설정
                MainWindowSidePanelVM = RemoteUnitOverallVM.SidePanelVM;
                /// 센터 패널 설정
                MainWindowCenterPanelVM = RemoteUnitOverallVM;

                /// 매뉴얼 링크 반영
                RemoteUnitOverallVM.IsManualLinkEnabled = IsManualLinkEnabled;
                RemoteUnitOverallVM.ManualLinkUrl = ManualLinkUrl;
                /// 하위 전체 패널 VM Load
                RemoteUnitOverallVM.LoadAsync(loadParam.Payload);
                break;

            // 계량기 유지보수 - 계량기 교체 & 계량기 데이터 복사 & 사고 및 철거 & 주기검침 및 고장검침 & 울거 설치/이전/철거
            // 계량기 유지보수 - 미터 주기 정기 구동 검사 & 계량기 정기검사 & 계량기 미터 Power 지원 체크/ 계량기 정기검사
            case MenuType.유지관리종합정보_원격대상변동현황게시판:
            case MenuType.유지관리종합정보_수용가메모관리게시판:
            case MenuType.유지관리종합정보_유지관리게시판:

                case MenuType.유지관리종합정보_AS요청게시판:
                case MenuType.유지관리종합정보_AS승인게시판:
                case MenuType.유지관리종합정보_업무관리게시판:
                case MenuType.유지관리종합정보_민원관리게시판:
                case MenuType.유지관리종합정보:
                    // This mirrors the meter-history case. Both overall view models are disposed
                    // first, so switching between the two groups of menus never leaves the other
                    // one alive.
                    if (MeterHistoryOverallVM != null)
                    {
                        /// Dispose 추가
                        MeterHistoryOverallVM?.Dispose();
                        MeterHistoryOverallVM = null;
                    }

                    if (MaintenanceManagementOverallVM != null)
                    {
                        /// Dispose 추가
                        MaintenanceManagementOverallVM?.Dispose();
                        MaintenanceManagementOverallVM = null;
                    }

                    MaintenanceManagementOverallVM = new MaintenanceManagementOverallViewModel(this);
                    /// 사이드 패널 VM 생성
                    CreateMaintenanceManagementSidePanelVM();
                    /// 사이드 패널 설정
                    MainWindowSidePanelVM = MaintenanceManagementOverallVM.SidePanelVM;
                    /// 센터 패널 설정
                    MainWindowCenterPanelVM = MaintenanceManagementOverallVM;
                    /// 매뉴얼 링크 반영
                    MaintenanceManagementOverallVM.IsManualLinkEnabled = IsManualLinkEnabled;
                    MaintenanceManagementOverallVM.ManualLinkUrl = ManualLinkUrl;
                    /// 하위 전체 패널 VM Load (the board of the chosen menu)
                    MaintenanceManagementOverallVM.LoadAsync((object)loadParam.Payload ?? menuType);
                break;

            //미터 단위 작업 정보 조회
            case MenuType.계량기종합정보:

                //한번 미터관리(원격조작)를 하면 전부 눌럿을때 미터 관리 페이지로 유지됨;
                if ( MeterUnitOverallVM == null )
                {
                    MeterUnitOverallVM = new MeterUnitWorkOverallViewModel(this);
                }

                /// 사이드 패널 VM 생성
                CreateMeterUnitManagementSidePanelVM();
                /// 사이드 패널 설정
                MainWindowSidePanelVM = MeterUnitOverallVM.SidePanelVM;
                /// 센터 패널 설정
                MainWindowCenterPanelVM = MeterUnitOverallVM;

                /// 매뉴얼 링크 반영
                MeterUnitOverallVM.IsManualLinkEnabled = IsManualLinkEnabled;
                MeterUnitOverallVM.ManualLinkUrl = ManualLinkUrl;
                /// 하위 전체 패널 VM Load
                MeterUnitOverallVM.LoadAsync(loadParam.Payload);
                break;

            /// 통신이력, 미터 조회이력
            case MenuType.통신관리종합정보:

                /// 통신이력, 미터 조회이력 VM
                if ( CommunicationManagementOverallVM != null )
                {
                    CommunicationManagementOverallVM = null;
                }
                CommunicationManagementOverallVM = new CommunicationManagementOverallViewModel(this);

                /// 사이드 패널 VM 생성
                CreateCommunicationManagementSidePanelVM();
                    /// 사이드 패널 설정
                MainWindowSidePanelVM = CommunicationManagementOverallVM.SidePanelVM;
                    /// 센터 패널 설정
                MainWindowCenterPanelVM = CommunicationManagementOverallVM;

                /// 매뉴얼 링크 반영
                CommunicationManagementOverallVM.IsManualLinkEnabled = IsManualLinkEnabled;
                CommunicationManagementOverallVM.ManualLinkUrl = ManualLinkUrl;
                /// 하위 전체 패널 VM Load
                CommunicationManagementOverallVM.LoadAsync(loadParam.Payload);
                break;
        }
        // The base load runs after the work area is switched, and it receives the same delivered
        // item as the work area.
        return base.LoadAsync(loadParam, caller);
    }

    #region command: 로그인 - 관심집단 관리 - 메뉴얼

    /// <summary>
    /// 매뉴얼 보기
    /// </summary>
    public override bool CanManualView(object obj) => base.CanManualView(obj);
    public override void OnManualView(object obj)
    {
        base.OnManualView(obj);

        // The manual opens as an external link menu using the URL chosen by the last routed menu.
        // That URL is null when that menu has no manual entry.
        Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }

    #endregion


}
