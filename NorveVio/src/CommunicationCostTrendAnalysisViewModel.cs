/*
 * Hosts a dialog that shows one of three communication-cost trend views, each held by its own
 * child view model that is created once in the constructor with this dialog as its parent. Setting
 * SelectedMenuType first copies the value into CurrentTotalMenuItem.MenuID, and then, only if the
 * value actually changed, calls LoadAsync on the one child that matches. The lifecycle overrides
 * pass through to DialogViewModel. The only extra steps are the manual-view request, the LoadParam
 * fallback on reload, and the assignment of MessagingService.
 */
using System.Windows;
using LanvoRix;
using FensaTia;
using DorleZo;
using System.Threading.Tasks;


namespace NorveVio
{
    /// <summary>
    /// IoT 통신비 트렌드 분석
    /// </summary>
    public class CommunicationCostTrendAnalysisViewModel : DialogViewModel
    {
        public CommunicationCostTrendAnalysisViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신비트렌드분석  VM";
            TitleText = $"{MenuType.통신비트렌드분석.GetDisplayAttributeInfo()}";

            // The `as` cast leaves MainVM null when the parent is missing or is not a
            // ViewModelMain, so users of MainVM must allow for null.
            MainVM = parentViewModel as ViewModelMain;
            // All three children exist before any menu selection, so the switch below always finds
            // its target unless a setter later replaces one with null.
            CommunicationCostTrendAnalysisByTypeVM = new CommunicationCostTrendAnalysisByTypeViewModel(this);
            CommunicationCostTrendAnalysisByUnitCostItemVM = new CommunicationCostTrendAnalysisByUnitCostItemViewModel(this);
            CommunicationCostTrendAnalysisByDeivceStatusVM = new CommunicationCostTrendAnalysisByDeivceStatusViewModel(this);
        }

        public ViewModelMain MainVM { get; init; }


        #region ========== Field ==========

        private CommunicationCostTrendAnalysisByTypeViewModel _communicationCostTrendAnalysisByTypeVM;
        public CommunicationCostTrendAnalysisByTypeViewModel CommunicationCostTrendAnalysisByTypeVM
        {
            get => _communicationCostTrendAnalysisByTypeVM;
            set => SetProperty(ref _communicationCostTrendAnalysisByTypeVM, value);
        }

        private CommunicationCostTrendAnalysisByUnitCostItemViewModel _communicationCostTrendAnalysisByUnitCostItemVM;
        public CommunicationCostTrendAnalysisByUnitCostItemViewModel CommunicationCostTrendAnalysisByUnitCostItemVM
        {
            get => _communicationCostTrendAnalysisByUnitCostItemVM;
            set => SetProperty(ref _communicationCostTrendAnalysisByUnitCostItemVM, value);
        }

        private CommunicationCostTrendAnalysisByDeivceStatusViewModel _communicationCostTrendAnalysisByDeivceStatusVM;
        public CommunicationCostTrendAnalysisByDeivceStatusViewModel CommunicationCostTrendAnalysisByDeivceStatusVM
        {
            get => _communicationCostTrendAnalysisByDeivceStatusVM;
            set => SetProperty(ref _communicationCostTrendAnalysisByDeivceStatusVM, value);
        }

        private MenuType _selectedMenuType;
        public MenuType SelectedMenuType
        {
            get { return _selectedMenuType; }
            set
            {
                // This runs before SetProperty and writes the new selection into MenuID.
                // It is written on every set, even when the value does not
                // change.
                CurrentTotalMenuItem.MenuID = value;
                // SetProperty returns false when the value is unchanged, so choosing the same menu
                // twice does not load it again. It also skips the load when MenuType.NONE or any
                // value without a case is chosen.
                if (SetProperty(ref _selectedMenuType, value))
                {
                    switch (_selectedMenuType)
                    {
                        case MenuType.통신비트렌드분석_통신타입별:
                            {
                                // The returned task is not awaited, so the setter returns while
                                // the child is still loading.
                                CommunicationCostTrendAnalysisByTypeVM?.LoadAsync(_selectedMenuType);
                            }
                            break;
                        case MenuType.통신비트렌드분석_단기품목별:
                            {
                                CommunicationCostTrendAnalysisByUnitCostItemVM?.LoadAsync(_selectedMenuType);
                            }
                            break;
                        case MenuType.통신비트렌드분석_기기상태별:
                            {
                                CommunicationCostTrendAnalysisByDeivceStatusVM?.LoadAsync(_selectedMenuType);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// This starts at MenuType.NONE and must stay non-null, because the SelectedMenuType setter
        /// reads it without a null check.
        /// </summary>
        private BaseFunctionMenuItemViewModel<MenuType> _currentTotalMenuItem = new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE);
        public BaseFunctionMenuItemViewModel<MenuType> CurrentTotalMenuItem
        {
            get { return _currentTotalMenuItem; }
            set { SetProperty(ref _currentTotalMenuItem, value); }
        }

        #endregion



        #region =========== 메뉴얼 ===========
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // The base handling runs first, then the overlay is asked to open MANUAL_WEB with
            // ManualLinkUrl as its final argument.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }

        #endregion

        #region =========== LifeCycle ===========

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // A null argument falls back to the stored LoadParam, so a plain reload repeats the
            // last load with the same parameter.
            await base.ReLoadAsync(loadParam ?? LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // This is assigned after the base call, so MessagingManager.Instance is the
            // MessagingService in place when the method returns.
            MessagingService = MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            base.Destroyed();
        }

        #endregion


    }
}
