/*
 * Shared view model for the smart-metering sub panels. It holds bindable flags for panel
 * visibility, open state and tab strip placement, thirteen localized column titles, and four
 * summary view models. The constructor takes MainVM from ViewModelMain.Instance and then sets
 * CustomerSite, whose setter refreshes the site name and copies seven titles from the main VM. The
 * toggle command flips IsSubPanelOn and moves the tab strip to the top whenever the panel opens.
 * Destroyed disposes this instance before base teardown, and Dispose clears the four summary
 * references.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    //스마트미터링시스템 서브패널 공용 VM 클래스
    public class SubPanelViewModel : DialogViewModel
    {
        //스마트미터링시스템 정보를 가진 메인 VM
        public ViewModelMain MainVM { get; set; }

        #region Binding Properties

        /// <summary>
        /// 서브 패널 Visibility 설정 여부 (고객사 설정화면 등에서는 공백임 - 공백이면 서브 패널을 Collapsed로 처리)
        /// </summary>
        private bool _isSubPanelVisible = true;
        /// <summary>
        /// Starts true, so the panel is visible until a caller sets it false.
        /// </summary>
        public bool IsSubPanelVisible
        {
            get => _isSubPanelVisible;
            set => SetProperty(ref _isSubPanelVisible, value);
        }

        /// <summary>
        /// 서브 패널 토글 버튼 visibility 여부
        /// </summary>
        private bool _isSubPanelToggleVisible = true;
        public bool IsSubPanelToggleVisible
        {
            get => _isSubPanelToggleVisible;
            set => SetProperty(ref _isSubPanelToggleVisible, value);
        }

        //서브 패널 On/Off 여부
        private bool _isSubPanelOn;
        /// <summary>
        /// Starts false, so the first toggle opens the panel.
        /// </summary>
        public bool IsSubPanelOn
        {
            get => _isSubPanelOn;
            set => SetProperty(ref _isSubPanelOn, value);
        }

        //서브 패널에 Tab Strip 존재 여부
        private bool _isTabStripPlacementTop;
        /// <summary>
        /// Within this class it is only ever set to true, by the toggle when the panel opens;
        /// nothing here sets it back to false.
        /// </summary>
        public bool IsTabStripPlacementTop
        {
            get => _isTabStripPlacementTop;
            set => SetProperty(ref _isTabStripPlacementTop, value);
        }

        //서브 패널 TabControl에서 TabItem이 그려지는 ScrollViewer 영역 높이
        private int _subPanelTabItemScrollableAreaHeight = 860;
        /// <summary>
        /// Height of the scroll area for tab items. It starts at 860, and nothing in this class
        /// changes it.
        /// </summary>
        public int SubPanelTabItemScrollableAreaHeight
        {
            get => _subPanelTabItemScrollableAreaHeight;
            set => SetProperty(ref _subPanelTabItemScrollableAreaHeight, value);
        }

        //고객사 사이트 
        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // The refresh runs only when SetProperty reports a change. Assigning the same site
                // again leaves the name and titles as they are. If the constructor argument equals
                // the field's initial value, the name stays null.
                if (SetProperty(ref _customerSite, value))
                {
                    // The display name comes from the NAME display attribute of the site value.
                    CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);

                    // Without a main VM, the titles keep their Res defaults. Only seven titles are
                    // copied. SiGunGu, MeterMan, CaliberType, BusinessSector, FaucetNumber and
                    // Memo always keep the values they already hold.
                    if (MainVM != null)
                    {
                        CustomerNumberTitle = MainVM.CustomerNumberTitle;
                        SuyonggaManagementNumberTitle = MainVM.SuyonggaManagementNumberTitle;
                        SuyonggaThingNumberTitle = MainVM.SuyonggaThingNumberTitle;
                        MeterUnitNumberTitle = MainVM.MeterUnitNumberTitle;
                        MeterUnitTypeTitle = MainVM.MeterUnitTypeTitle;
                        MeterCategoryTitle = MainVM.MeterCategoryTitle;
                        FaucetStatusTitle = MainVM.FaucetStatusTitle;
                    }
                }
            }
        }

        //고객사 사이트명 
        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        #region 다국어 처리

        /// <summary>
        /// Title defaults are read from Res when the instance is created. A site change overwrites
        /// this one with the main VM's value.
        /// </summary>
        private string _customerNumberTitle = Res.common_CustomerNumber;
        public string CustomerNumberTitle
        {
            get => _customerNumberTitle;
            set => SetProperty(ref _customerNumberTitle, value);
        }

        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set => SetProperty(ref _suyonggaManagementNumberTitle, value);
        }

        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;
        public string SuyonggaThingNumberTitle
        {
            get => _suyonggaThingNumberTitle;
            set => SetProperty(ref _suyonggaThingNumberTitle, value);
        }

        private string _siGunGuTitle = Res.common_SiGunGu;
        public string SiGunGuTitle
        {
            get => _siGunGuTitle;
            set => SetProperty(ref _siGunGuTitle, value);
        }

        private string _meterManTitle = Res.common_MeterMan;
        public string MeterManTitle
        {
            get => _meterManTitle;
            set => SetProperty(ref _meterManTitle, value);
        }

        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value);
        }

        private string _meterCategoryTitle = Res.common_MeterUnitCategory;
        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle;
            set => SetProperty(ref _meterCategoryTitle, value);
        }

        private string _caliberTypeTitle = Res.common_Caliber;
        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle;
            set => SetProperty(ref _caliberTypeTitle, value);
        }

        private string _businessSectorTitle = Res.common_BusinessSector;
        public string BusinessSectorTitle
        {
            get => _businessSectorTitle;
            set => SetProperty(ref _businessSectorTitle, value);
        }

        /// <summary>
        /// The default comes from the common_ControlCode resource, not a faucet-named one. A site
        /// change replaces it with MainVM.FaucetStatusTitle.
        /// </summary>
        private string _faucetStatusTitle = Res.common_ControlCode;
        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set => SetProperty(ref _faucetStatusTitle, value);
        }

        private string _faucetNumberTitle = Res.common_FaucetNumber;
        public string FaucetNumberTitle
        {
            get => _faucetNumberTitle;
            set => SetProperty(ref _faucetNumberTitle, value);
        }

        private string _meterUnitTypeTitle = Res.common_MeterUnitType;
        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set => SetProperty(ref _meterUnitTypeTitle, value);
        }

        private string _memoTitle = Res.common_Memo;
        public string MemoTitle
        {
            get => _memoTitle;
            set => SetProperty(ref _memoTitle, value);
        }

        #endregion

        /// <summary>
        /// 수용가별 총괄현황 (설치공사 관리화면 - 전체 개소)
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;
        /// <summary>
        /// The four summary view models start null, and this class assigns them only in Dispose,
        /// where it clears them. Callers must fill them and must expect null.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
        {
            get => _suyonggaTotalInfo;
            set => SetProperty(ref _suyonggaTotalInfo, value);
        }

        /// <summary>
        /// 수용가는 있으나 이력은 없는 개소 현황 (설치공사 관리화면 - 현황이력 미입력)
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _suyonggaManagementHistoryInfo;
        public SuyonggaTotalInfoDtoViewModel SuyonggaManagementHistoryInfo
        {
            get => _suyonggaManagementHistoryInfo;
            set => SetProperty(ref _suyonggaManagementHistoryInfo, value);
        }

        /// <summary>
        /// 공사 프로젝트별 총괄 현황 (설치공사 관리화면 - 전체 공사 프로젝트)
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _projectTotalInfo;
        public SuyonggaTotalInfoDtoViewModel ProjectTotalInfo
        {
            get => _projectTotalInfo;
            set => SetProperty(ref _projectTotalInfo, value);
        }
        
        /// <summary>
        /// 수용가는 있으나 이력은 없는 공사항목 프로젝트 현황 (설치공사 관리화면 - 현황이력 미입력)
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _projectManagementHistoryInfo;
        public SuyonggaTotalInfoDtoViewModel ProjectManagementHistoryInfo
        {
            get => _projectManagementHistoryInfo;
            set => SetProperty(ref _projectManagementHistoryInfo, value);
        }
        #endregion

        #region Binding Command


        /// <summary>
        /// 서브 패널 토글 버튼 명령 (아이콘 그릴 때 사용)
        /// </summary>
        private ICommand _subPanelToggleCommand;
        /// <summary>
        /// The command is created on first read and cached, so every binding shares one instance.
        /// Its can-execute check uses the virtual method, so a subclass override also controls
        /// whether the button is enabled.
        /// </summary>
        public ICommand SubPanelToggleCommand => _subPanelToggleCommand ?? (_subPanelToggleCommand = new RelayCommand<object>(OnExcuteSubPanelToggleCommand, CanExcuteSubPanelToggleCommand));

        /// <summary>
        /// 서브 패널 토글 버튼 명령 수행 가능 여부를 판단 하는 명령
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected virtual bool CanExcuteSubPanelToggleCommand(object obj)
        {
            return true;
        }

        /// <summary>
        /// 서브 패널 토글 버튼 명령 수행 명령
        /// </summary>
        /// <param name="obj"></param>
        protected virtual void OnExcuteSubPanelToggleCommand(object obj)
        {
            try
            {
                // The check is repeated here because Execute can be called directly without a
                // CanExecute query. An override that returns false then makes the toggle do
                // nothing.
                if (CanExcuteSubPanelToggleCommand(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog("서브패널  토글", LogType.INFO);

                // Example: when the panel is off, a toggle opens it and sets
                // IsTabStripPlacementTop to true. When the panel is on, a toggle closes it and
                // leaves the tab strip placement unchanged.
                IsSubPanelOn = !IsSubPanelOn;

                if (IsSubPanelOn == true)
                {
                    IsTabStripPlacementTop = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its type, message and stack trace, then swallowed,
                // so a failed toggle never reaches the UI.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        #endregion



        #region Constructor

        /// <summary>
        /// parentViewModel is passed to the base class and may be null.
        /// </summary>
        public SubPanelViewModel(ServerCode customerSite, ViewModelBase parentViewModel = null)
                    : base(parentViewModel)
        {
            WhoAmI = "서브 패널 공용 VM";

            // This must stay ahead of the CustomerSite assignment, because the CustomerSite setter
            // reads MainVM to copy titles. If the two lines were swapped, the titles would keep
            // their Res defaults.
            MainVM = ViewModelMain.Instance;
            CustomerSite = customerSite;
        }

        #endregion

        /// <summary>
        /// This method and the LoadAsync and ResetVM overrides below only forward to the base. They
        /// pass along the caller name captured by CallerMemberName, so the base sees the original
        /// caller rather than this override.
        /// </summary>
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

        #region IDisposable Support

        public override void Destroyed()
        {
            // This instance releases its references before the base teardown runs, so the
            // summaries are cleared before the base's Destroyed runs.
            Dispose();

            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // References are cleared only while disposedValue is false and only when disposing is
            // true. base.Dispose is called in every case, including repeated calls.
            if (disposedValue == false)
            {
                if (disposing)
                {
                    // Setting the references through the properties, not the fields, raises change
                    // notifications, so bound views see null summaries.
                    SuyonggaTotalInfo = null;
                    SuyonggaManagementHistoryInfo = null;
                    ProjectTotalInfo = null;
                    ProjectManagementHistoryInfo = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
