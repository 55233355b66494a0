/*
 * Hosts a dialog that owns five child view models, one per sub-menu, and switches among them
 * through SelectedMenuType. LoadAsync turns an incoming load parameter into a menu selection. The
 * SelectedMenuType setter then refreshes the manual link settings and, when IsLoadedFirstView is
 * false, starts a load on the matching child view model. IsLoadedFirstView is state shared by
 * these two members: LoadAsync clears it before selecting a specific sub-menu, and the setter sets
 * it back after starting a load. The manual button opens the link stored for the current sub-menu.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 관리필요 단말기 현황 종합화면 VM
    /// </summary>
    public class ManagementRequiredRmUnitStatusOverallViewModel : DialogViewModel
    {

        #region [ Properties ]

        /// <summary>
        /// 메인 VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 유저정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 단말기(재)설치 요청 및 철회VM
        /// </summary>
        private InstallCancelAndRecallRmUnitManagementViewModel _installCancelAndRecallRmUnitManagementVM;
        /// <summary>
        /// Each child view model property raises change notification through SetProperty, so
        /// replacing one after construction updates bound views. A null child is skipped by the
        /// selection logic.
        /// </summary>
        public InstallCancelAndRecallRmUnitManagementViewModel InstallCancelAndRecallRmUnitManagementVM
        {
            get { return _installCancelAndRecallRmUnitManagementVM; }
            set { SetProperty(ref _installCancelAndRecallRmUnitManagementVM, value); }
        }

        /// <summary>
        /// 폐기 및 통신종료 요청 단말기 관리VM
        /// </summary>
        private DisposeAndCommunicationCloseRmUnitManagementViewModel _disposeAndCommunicationCloseRmUnitManagementVM;
        public DisposeAndCommunicationCloseRmUnitManagementViewModel DisposeAndCommunicationCloseRmUnitManagementVM
        {
            get { return _disposeAndCommunicationCloseRmUnitManagementVM; }
            set { SetProperty(ref _disposeAndCommunicationCloseRmUnitManagementVM, value); }
        }

        /// <summary>
        /// 재계약 요청 단말기 관리VM
        /// </summary>
        private ReContractRmUnitManagementViewModel _reContractRmUnitManagementVM;
        public ReContractRmUnitManagementViewModel ReContractRmUnitManagementVM
        {
            get { return _reContractRmUnitManagementVM; }
            set { SetProperty(ref _reContractRmUnitManagementVM, value); }
        }

        /// <summary>
        /// 수신즉시 미검침 단말기 단말기 VM
        /// </summary>
        private UnverifiableServerReceivedRmUnitManagentViewModel _unverifiableServerReceivedRmUnitManagentVM;
        public UnverifiableServerReceivedRmUnitManagentViewModel UnverifiableServerReceivedRmUnitManagentVM
        {
            get { return _unverifiableServerReceivedRmUnitManagentVM; }
            set { SetProperty(ref _unverifiableServerReceivedRmUnitManagentVM, value); }
        }

        /// <summary>
        /// 과도한 재전송 발생 단말기 VM
        /// </summary>
        private ExcessiveRetransmissionRmUnitManagementViewModel _excessiveRetransmissionRmUnitManagementVM;
        public ExcessiveRetransmissionRmUnitManagementViewModel ExcessiveRetransmissionRmUnitManagementVM
        {
            get { return _excessiveRetransmissionRmUnitManagementVM; }
            set { SetProperty(ref _excessiveRetransmissionRmUnitManagementVM, value); }
        }

        /// <summary>
        /// 첫 View 호출 여부
        /// </summary>
        private bool _isLoadedFirstView = true;
        /// <summary>
        /// Starts true, so a selection change that LoadAsync did not prepare by clearing it starts
        /// no child load. A false value works as a one-shot request that the next selection change
        /// consumes.
        /// </summary>
        public bool IsLoadedFirstView
        {
            get { return _isLoadedFirstView; }
            set { SetProperty(ref _isLoadedFirstView, value); }
        }

        /// <summary>
        /// 선택한 메뉴 타입
        /// </summary>
        private MenuType _selectedMenuType;
        public MenuType SelectedMenuType
        {
            get { return _selectedMenuType; }
            set
            {
                // SetProperty returns false when the value is unchanged, which sends a repeated
                // selection to the else branch instead.
                if( SetProperty(ref _selectedMenuType, value) )
                {
                    // A menu type missing from MainVM's dictionary falls back to a new
                    // ManualConfigInfo, so the manual link fields take its defaults rather than
                    // keeping the previous sub-menu's values.
                    var findensConfig = this.MainVM.MenuTypeManualConfigDict.GetValueOrDefault(this._selectedMenuType) ?? new ManualConfigInfo();
                    this.IsManualLinkEnabled = findensConfig.IsManualLinkEnabled;
                    this.ManualLinkUrl = findensConfig.ManualLinkUrl;
                    // Each case below follows the same pattern: load the matching child only when
                    // it exists and a load was requested, then set the flag back to true so a
                    // later change does not reload.
                    switch( _selectedMenuType )
                    {
                        case MenuType.관리필요단말기현황_설치취소_회수_단말관리:
                            if( InstallCancelAndRecallRmUnitManagementVM != null && this.IsLoadedFirstView == false )
                            {
                                // LoadAsync is started without being awaited, so the setter
                                // returns before the child's load finishes, and any exception
                                // stays in the returned task.
                                this.InstallCancelAndRecallRmUnitManagementVM?.LoadAsync();
                                this.IsLoadedFirstView = true;
                            }
                            break;
                        case MenuType.관리필요단말기현황_재약정필요_단말관리:
                            if( ReContractRmUnitManagementVM != null && this.IsLoadedFirstView == false )
                            {
                                this.ReContractRmUnitManagementVM?.LoadAsync();
                                this.IsLoadedFirstView = true;
                            }
                            break;
                        case MenuType.관리필요단말기현황_재전송_과다_단말관리:
                            if( ExcessiveRetransmissionRmUnitManagementVM != null && this.IsLoadedFirstView == false )
                            {
                                this.ExcessiveRetransmissionRmUnitManagementVM?.LoadAsync();
                                this.IsLoadedFirstView = true;
                            }
                            break;
                        case MenuType.관리필요단말기현황_폐기처리_통신해지_단말관리:
                            if( DisposeAndCommunicationCloseRmUnitManagementVM != null && this.IsLoadedFirstView == false )
                            {
                                this.DisposeAndCommunicationCloseRmUnitManagementVM?.LoadAsync();
                                this.IsLoadedFirstView = true;
                            }
                            break;
                        case MenuType.관리필요단말기현황_확인불가_서버수신_단말관리:
                            if( UnverifiableServerReceivedRmUnitManagentVM != null && this.IsLoadedFirstView == false )
                            {
                                this.UnverifiableServerReceivedRmUnitManagentVM?.LoadAsync();
                                this.IsLoadedFirstView = true;
                            }
                            break;
                        // Menu types without a child view model, such as the parent menu type,
                        // only update the manual link settings.
                        default:
                            break;
                    }
                }
                else
                {
                    // 재검색이 발생하지 않았다면 이곳으로 유입된 Menu Type이 첫번째로 표시되는 View에 대한 동작이 없는 경우, 검색 기능의 호출을 처리
                    if( this._selectedMenuType == MenuType.관리필요단말기현황_설치취소_회수_단말관리 && this.IsLoadedFirstView )
                    {
                        // Reached when the install-cancel sub-menu is selected again while the
                        // flag is true, for example by a second LoadAsync with the parent menu
                        // type. It re-runs the install-cancel load, again without awaiting it.
                        this.InstallCancelAndRecallRmUnitManagementVM?.LoadAsync();
                        this.IsLoadedFirstView = true;
                    }
                }

            }
        }

        /// <summary>
        /// 권한 대상 버튼 활성화 조건
        /// </summary>
        public bool IsUseAuthorityTargetButton => MainVM.AppConfig.AuthorityTarget == AuthorityTarget.개발사 ? false : true;

        #endregion [ Properties ]


        #region [ Constructor ]

        /// <summary>
        /// The parent view model goes to the base class, and this instance is in turn passed as
        /// parent to each child created below.
        /// </summary>
        public ManagementRequiredRmUnitStatusOverallViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "관리필요 단말기 현황 종합화면 VM";
            // The dialog title is the display name of the parent menu type, not of whichever
            // sub-menu is selected.
            this.TitleText = ((MenuType.관리필요단말기현황).GetDisplayAttributeInfo(DisplayAttrType.NAME));
            // MainVM must be assigned before the SelectedMenuType setter runs, because the setter
            // reads its manual config dictionary. UserInfo takes the user held by the app config
            // at construction time.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;

            // All five children are created here, so the setter's null checks only matter if a
            // property is later set to null.
            this.InstallCancelAndRecallRmUnitManagementVM = new InstallCancelAndRecallRmUnitManagementViewModel(this);
            this.DisposeAndCommunicationCloseRmUnitManagementVM = new DisposeAndCommunicationCloseRmUnitManagementViewModel(this);
            this.ReContractRmUnitManagementVM = new ReContractRmUnitManagementViewModel(this);
            this.UnverifiableServerReceivedRmUnitManagentVM = new UnverifiableServerReceivedRmUnitManagentViewModel(this);
            this.ExcessiveRetransmissionRmUnitManagementVM = new ExcessiveRetransmissionRmUnitManagementViewModel(this);
        }

        #endregion [ Constructor ]


        #region [ Methods ]

        /// <summary>
        /// 매뉴얼보기 클릭 검증 함수
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CanManualView(object obj) => base.CanManualView(obj);

        /// <summary>
        /// 매뉴얼보기 클릭 이벤트 함수
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Opens the manual web menu with ManualLinkUrl, which holds the value last set by the
            // SelectedMenuType setter.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: this.ManualLinkUrl);
        }

        /// <summary>
        /// 뷰 모델 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 신규 검색
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs and completes before the parameter is examined.
            await base.LoadAsync(loadParam, caller);

            if( loadParam is MenuType menuType )
            {
                // Opening the parent menu selects the install-cancel sub-menu without clearing the
                // flag. On a change, the setter only refreshes the manual link. When that sub-menu
                // is already selected, the setter's else branch loads it.
                if( menuType == MenuType.관리필요단말기현황 )
                {
                    SelectedMenuType = MenuType.관리필요단말기현황_설치취소_회수_단말관리;
                    return;
                }
                else
                {
                    // Clearing the flag first makes the setter load the chosen child. For example,
                    // moving from the install-cancel sub-menu to the re-contract one calls the
                    // re-contract child's LoadAsync and restores the flag to true. If the same
                    // sub-menu is already selected, no load runs and the flag stays false until
                    // the next change.
                    this.IsLoadedFirstView = false;
                    SelectedMenuType = menuType;
                }
            }
            else if( loadParam is Tuple<MenuType, IspCommType> loadTuple )
            {
                // The flag is not cleared here, so whether the setter loads the selected child
                // depends on the flag left by earlier calls. The tuple itself goes to the dispose
                // and communication-close child, whose load is started without being awaited.
                this.SelectedMenuType = loadTuple.Item1;
                this.DisposeAndCommunicationCloseRmUnitManagementVM?.LoadAsync(loadTuple);
            }
        }

        /// <summary>
        /// 재 검색
        /// </summary>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Forwards LoadParam, rather than the loadParam argument, to the base reload together
            // with the caller name.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Initiaize Messaging
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Assigned after the base call, so this singleton replaces any messaging service the
            // base may have set.
            this.MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// 메모리 해제
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
        }

        /// <summary>
        /// Close request
        /// </summary>
        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        #endregion [ Methods ]
    }
}
