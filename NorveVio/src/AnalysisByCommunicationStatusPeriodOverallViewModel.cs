/*
 * A dialog view model that hosts three child view models, one per period-based
 * communication-status tab, and routes loading to whichever tab is selected. The constructor sets
 * the title and the shared MainVM, picks the starting tab and then creates the three children.
 * Changing SelectedMenuType refreshes the manual-link state from MainVM's per-menu configuration
 * and starts loading the matching child. OnManualView opens the manual through the overlay using
 * the URL stored by the last tab change.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System.Threading.Tasks;

namespace NorveVio
{
    public class AnalysisByCommunicationStatusPeriodOverallViewModel : DialogViewModel
    {
        public AnalysisByCommunicationStatusPeriodOverallViewModel(MenuType menu, ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신현황기간별분석  VM";
            TitleText = MenuType.통신현황기간별분석.GetDisplayAttributeInfo();
            // MainVM must be assigned before SelectedMenuType below, because the SelectedMenuType
            // setter reads MainVM.MenuTypeManualConfigDict.
            MainVM = ViewModelMain.Instance; UserInfo = MainVM.AppConfig.UserInfo;

            #region 탭메뉴 초기화 설정
            // The parent menu value maps to the communication-type tab as the first screen. Any
            // other value, such as a specific sub-tab, is selected as given.
            if (menu == MenuType.통신현황기간별분석)
            {
                SelectedMenuType = MenuType.통신현황기간별분석_통신타입별;//최초화면
            }
            else
            {
                SelectedMenuType = menu;
            }
            #endregion

            // The children are created only after SelectedMenuType has been set. The setter's
            // null-conditional calls therefore find null during construction, so no child load
            // starts here and loading waits for LoadAsync.
            AnalysisByCommunicationStatusPeriodByIspTypeVM = new(this);
            AnalysisByCommunicationStatusPeriodByCompanyVM = new(this);
            AnalysisByCommunicationStatusPeriodByProjectAndCompanyVM = new(this);
        }

        #region 기본프로퍼티
        public ViewModelMain MainVM { get; set; }
        public UserItemInfo UserInfo { get; set; }
        #endregion

        #region 자식뷰
        private AnalysisByCommunicationStatusPeriodByCompanyViewModel _analysisByCommunicationStatusPeriodByCompanyVM;
        public AnalysisByCommunicationStatusPeriodByCompanyViewModel AnalysisByCommunicationStatusPeriodByCompanyVM { get => _analysisByCommunicationStatusPeriodByCompanyVM; set => SetProperty(ref _analysisByCommunicationStatusPeriodByCompanyVM, value); }

        private AnalysisByCommunicationStatusPeriodByProjectAndCompanyViewModel _analysisByCommunicationStatusPeriodByProjectAndCompanyVM;
        public AnalysisByCommunicationStatusPeriodByProjectAndCompanyViewModel AnalysisByCommunicationStatusPeriodByProjectAndCompanyVM { get => _analysisByCommunicationStatusPeriodByProjectAndCompanyVM; set => SetProperty(ref _analysisByCommunicationStatusPeriodByProjectAndCompanyVM, value); }

        private AnalysisByCommunicationStatusPeriodByIspTypeViewModel _analysisByCommunicationStatusPeriodByIspTypeVM;
        public AnalysisByCommunicationStatusPeriodByIspTypeViewModel AnalysisByCommunicationStatusPeriodByIspTypeVM { get => _analysisByCommunicationStatusPeriodByIspTypeVM; set => SetProperty(ref _analysisByCommunicationStatusPeriodByIspTypeVM, value); }
        #endregion

        #region 선택메뉴
        private MenuType _selectedMenuType;
        public MenuType SelectedMenuType { get => _selectedMenuType; set {
                // SetProperty reports whether the value changed. Re-selecting the current tab
                // returns early, so the manual link is not refreshed and no child reload starts.
                var isChanged = SetProperty(ref _selectedMenuType, value);
                if (!isChanged) { return; }

                // A menu with no configuration entry falls back to a fresh ManualConfigInfo, so
                // the manual fields take its default values instead of failing on null.
                var metaData = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(_selectedMenuType) ?? new ManualConfigInfo();
                IsManualLinkEnabled = metaData.IsManualLinkEnabled;
                ManualLinkUrl = metaData.ManualLinkUrl;
                switch (_selectedMenuType)
                {
                    case MenuType.통신현황기간별분석_통신타입별:
                        // The child's LoadAsync is not awaited because a property setter cannot
                        // await. The setter returns while the child is still loading.
                        AnalysisByCommunicationStatusPeriodByIspTypeVM?.LoadAsync(_selectedMenuType, nameof(SelectedMenuType));
                        break;

                    case MenuType.통신현황기간별분석_단말기업체제조사별:
                        AnalysisByCommunicationStatusPeriodByCompanyVM?.LoadAsync(_selectedMenuType, nameof(SelectedMenuType));
                        break;

                    case MenuType.통신현황기간별분석_사업_단말기업체제조사별:
                        AnalysisByCommunicationStatusPeriodByProjectAndCompanyVM?.LoadAsync(_selectedMenuType, nameof(SelectedMenuType));
                        break;

                    // Other menu types only update the manual-link fields above.
                    default:
                        break;
                }
            }
        }
        #endregion


        #region 매뉴얼
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // The overlay opens the web manual page, passing the ManualLinkUrl that was set during
            // the most recent tab change.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        #endregion

        #region 초기화 && 로드 && 리셋
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The base load runs first and the menu state is logged before any child is loaded.
            // These child calls use plain member access, so they rely on the constructor having
            // created the children.
            await base.LoadAsync(loadParam, caller);
            LogUtil.AddLog($"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem} / LastAccessMenuItem = {MainVM.LastAccessMenuItem}");

            // Only the child for the current tab is awaited. For example, with the manufacturer
            // tab selected, only the company child loads.
            if (SelectedMenuType == MenuType.통신현황기간별분석_단말기업체제조사별)
                await AnalysisByCommunicationStatusPeriodByCompanyVM.LoadAsync(loadParam, nameof(LoadAsync));

            if (SelectedMenuType == MenuType.통신현황기간별분석_통신타입별)
                await AnalysisByCommunicationStatusPeriodByIspTypeVM.LoadAsync(loadParam, nameof(LoadAsync));
        }


        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }

        public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The base reload receives the LoadParam property, not the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }


        #endregion

        #region 메세징 && 디스트로이드
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The base setup runs first, then MessagingService is set to the shared
            // MessagingManager instance.
            MessagingService = MessagingManager.Instance;
        }


        public override void Destroyed()
        {
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            // No close-button handling is added beyond the base class.
            base.OnCloseRequested();
            //창닫기버튼 클릭 시 이벤트
        }
        #endregion
    }
}
