/*
 * Backs the side panel shared by several screens. It holds visibility switches for the panel and
 * its sections, a category filter list with the current selection, and commands that toggle the
 * panel, choose a category, open the Suyongga overview menu and open a chat bot URL. The
 * constructor binds to the ViewModelMain singleton and copies its notification flag and mini-view
 * alarm view model. The overview command later asks that same main view model to open a menu. Each
 * command handler catches any exception and logs its type, message and stack trace instead of
 * letting it reach the caller.
 */
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 사이드패널 공용  VM 클래스
    /// </summary>
    public class SidePanelViewModel : ViewModelBase
    {
        private bool _isSidePanelOn = true;
        /// <summary>
        /// 사이드패널 표시 여부
        /// </summary>
        public bool IsSidePanelOn
        {
            get => _isSidePanelOn;
            set => SetProperty(ref _isSidePanelOn, value);
        }

        private bool _isSidePaneToggleVisible = true;
        /// <summary>
        /// 토글 버튼 표시 여부
        /// </summary>
        public bool IsSidePaneToggleVisible
        {
            get => _isSidePaneToggleVisible;
            set => SetProperty(ref _isSidePaneToggleVisible, value);
        }

        private bool _isSidePanelFilterAreaSectionVisible = true;
        /// <summary>
        /// 필터 및 구간 설정 영영 표시 여부
        /// </summary>
        public bool IsSidePanelFilterAreaSectionVisible
        {
            get => _isSidePanelFilterAreaSectionVisible;
            set => SetProperty(ref _isSidePanelFilterAreaSectionVisible, value);
        }

        private bool _isSidePanelAlarmSectionVisible = true;
        /// <summary>
        /// 알람 영영 표시 여부
        /// </summary>
        public bool IsSidePanelAlarmSectionVisible
        {
            get => _isSidePanelAlarmSectionVisible;
            set => SetProperty(ref _isSidePanelAlarmSectionVisible, value);
        }
        /// <summary>
        /// The extra function section is the only visibility switch that starts hidden; the panel,
        /// toggle, filter area and alarm sections start visible.
        /// </summary>
        private bool _isSidePanelExtraFuncVisible = false;
        /// <summary>
        /// 추가기능 영영 표시 여부
        /// </summary>
        public bool IsSidePanelExtraFuncVisible
        {
            get => _isSidePanelExtraFuncVisible;
            set => SetProperty(ref _isSidePanelExtraFuncVisible, value);
        }

        private ObservableCollection<ManagementCategoryFilterViewModel> _categoryFilterItems;
        /// <summary>
        /// 카테고리 필터 리스트
        /// </summary>
        public ObservableCollection<ManagementCategoryFilterViewModel> CategoryFilterItems
        {
            get => _categoryFilterItems;
            // Only this class or a derived one can replace the list, while the view can still
            // observe changes to the collection's contents.
            protected set => SetProperty(ref _categoryFilterItems, value);
        }

        private ManagementCategoryFilterViewModel _selectedCategoryFilter;
        /// <summary>
        /// 선택된 카테고리 필터
        /// </summary>
        public ManagementCategoryFilterViewModel SelectedCategoryFilter
        {
            get => _selectedCategoryFilter;
            set => SetProperty(ref _selectedCategoryFilter, value);
        }


        /// <summary>
        /// Seeded from the main view model in the constructor. As a copied bool, it does not follow
        /// later changes there unless it is reassigned.
        /// </summary>
        private bool _hasNewStatNoti;
        /// <summary>
        /// 새 상태 알림 여부
        /// </summary>
        public bool HasNewStatNoti
        {
            get => _hasNewStatNoti;
            set => SetProperty(ref _hasNewStatNoti, value);
        }

        private CommonMiniViewAlarmDtoViewModel _commonMiniViewAlarmVM;
        /// <summary>
        /// 미니뷰알람 공용  VM
        /// </summary>
        public CommonMiniViewAlarmDtoViewModel CommonMiniViewAlarmVM
        {
            get => _commonMiniViewAlarmVM;
            set => SetProperty(ref _commonMiniViewAlarmVM, value);
        }
        /// <summary>
        /// Init-only, so after construction it can be set only in an object initializer, whose
        /// value would override the singleton the constructor assigns.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사이드패널  토글
        /// </summary>
        public ICommand SidePanelToggleCommand => _sidePanelToggleCommand ?? (_sidePanelToggleCommand = new RelayCommand<object>(OnExcuteSidePanelToggleCommand, CanExcuteSidePanelToggleCommand));
        /// <summary>
        /// Created on the first read of SidePanelToggleCommand and cached here, so every binding
        /// gets the same RelayCommand instance.
        /// </summary>
        private ICommand _sidePanelToggleCommand;
        protected virtual bool CanExcuteSidePanelToggleCommand(object obj)
        {
            return true;
        }
        protected virtual void OnExcuteSidePanelToggleCommand(object obj)
        {
            try
            {
                // The handler checks the can-execute method itself, so a direct call or an
                // override that skips the command's own check still respects it.
                if (!CanExcuteSidePanelToggleCommand(obj)) { return; }
                LogUtil.AddLog($"사이드패널  토글");
                // Flipping the flag notifies the view through SetProperty. Logging after the
                // change records the new value, so true becomes false in the log line.
                IsSidePanelOn = !IsSidePanelOn;
                LogUtil.AddLog($"사이드패널상태={IsSidePanelOn}");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 카테고리 필터 선택
        /// </summary>
        public ICommand CategoryFilterSelectedCommand => _categoryFilterSelectedCommand ?? (_categoryFilterSelectedCommand = new RelayCommand<object>(OnCategoryFilterSelected, CanCategoryFilterSelected));
        private RelayCommand<object> _categoryFilterSelectedCommand;
        protected virtual bool CanCategoryFilterSelected(object obj) { return true; }
        protected virtual void OnCategoryFilterSelected(object obj)
        {
            try
            {
                if (!CanCategoryFilterSelected(obj)) { return; }
                LogUtil.AddLog($"카테고리필터 선택: obj={obj}");
                // Any argument that is not a ManagementCategoryFilterViewModel, including null, is
                // only logged, and the current selection stays unchanged.
                if (obj is ManagementCategoryFilterViewModel mcf)
                {
                    SelectedCategoryFilter = mcf;
                    // The target list names a single menu type, which travels with the key string
                    // and the new selection in the message.
                    var targetViewModels = new List<MenuType>()
                    {
                        MenuType.사업관리종합정보,
                    };
                    // Sends the backing field that was set just above, so the message carries the
                    // same object that SelectedCategoryFilter now returns.
                    MessagingService.SendMessage(new DeliveredItemWithTarget<ManagementCategoryFilterViewModel, MenuType>("선택카테고리", _selectedCategoryFilter, targetViewModels));
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }
        /// <summary>
        /// 수용가별 종합정보 화면 호출
        /// </summary>
        public ICommand OverallBySuyonggaCommand => _overallBySuyonggaCommand ?? (_overallBySuyonggaCommand = new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga));
        private ICommand _overallBySuyonggaCommand;
        protected virtual bool CanOverallBySuyongga(object obj) { return true; }
        /// <summary>
        /// An async void handler gives the caller no task to observe, so this try block is where
        /// any failure from RequestMenu is caught and logged.
        /// </summary>
        protected virtual async void OnOverallBySuyongga(object obj)
        {
            try
            {
                if (!CanOverallBySuyongga(obj)) { return; }
                LogUtil.AddLog($"수용가별 종합정보화면 호출: obj={obj}");
                // A new query parameter object with a null parent is built on every call instead
                // of being reused.
                var queryParameter = new OverallBySuyonggaQueryParameterDtoViewModel(null);
                // The command argument is passed on as a MenuType only when it already is one; any
                // other value, including null, becomes default(MenuType).
                await MainVM.RequestMenu(MenuType.수용가별종합정보, null, false, null, obj is MenuType ? (MenuType)obj : default(MenuType), queryParameter);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 챗봇 호출  CTD버튼으로
        /// </summary>
        public ICommand OpenAiChatBotCommand => _openAiChatBotCommand ?? (_openAiChatBotCommand = new RelayCommand<object>(OnOpenAiChatBot, CanOpenAiChatBot));

        private ICommand _openAiChatBotCommand;
        protected virtual bool CanOpenAiChatBot(object obj) { return true; }
        protected virtual async void OnOpenAiChatBot(object obj)
        {
            try
            {
                if (!CanOpenAiChatBot(obj)) { return; }
                LogUtil.AddLog($"AI 챗봇 호출: obj={obj}");
                Util.OpenUrl("http://chatbot.example:8501");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public SidePanelViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사이드 패널 공용 VM";
            // MainVM must be set before the next two lines, which read from it. They copy the
            // notification flag by value and share the main view model's alarm view model object.
            MainVM = ViewModelMain.Instance;
            //필요한 프로퍼티 초기화
            HasNewStatNoti = MainVM.HasNewStatNoti;
            CommonMiniViewAlarmVM = MainVM.CommonMiniViewAlarmVM;
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }
    }
}
